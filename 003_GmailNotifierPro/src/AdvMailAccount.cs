// An IMAP-style mail account: monitored folders, special folders, days to keep mails, and actions sent to the server.
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GmailNotifierPro
{
    [Serializable]
    public abstract class AdvMailAccount : MailAccount
    {
        public AdvMailAccount()
        {
            Init();
        }

        public AdvMailAccount(AdvMailAccount copy) : base(copy)
        {
            Init();
            Copy(copy, this);
        }

        private void Init()
        {
            FolderList = new List<MailFolder>();
            AllFolderList = new List<string>();
        }

        public List<MailFolder> FolderList { get; set; }
        [XmlIgnore]
        public List<string> AllFolderList { get; set; }
        public bool UseCustomLabel { get; set; }
        public string Label { get; set; }
        public int KeepReadDays { get; set; }
        public int KeepUnreadDays { get; set; }
        public string TrashFolder { get; set; }
        public string SpamFolder { get; set; }
        public string DraftsFolder { get; set; }
        public string LastOperationTargetFolder { get; set; }
        [XmlIgnore]
        public int ImapFolderCount { get; set; }

        private static void Copy(AdvMailAccount from, AdvMailAccount to)
        {
            to.FolderList = from.FolderList.ConvertAll(f => f.Clone());
            to.UseCustomLabel = from.UseCustomLabel;
            to.Label = from.Label;
            to.KeepReadDays = from.KeepReadDays;
            to.KeepUnreadDays = from.KeepUnreadDays;
            to.TrashFolder = from.TrashFolder;
            to.SpamFolder = from.SpamFolder;
            to.DraftsFolder = from.DraftsFolder;
        }

        public override void CopyFromClone(Account clone)
        {
            base.CopyFromClone(clone);
            Copy((AdvMailAccount)clone, this);
        }

        public bool HasMultiFolders()
        {
            return FolderList.Count > 1;
        }

        // The folder to use when the account names none and the server marks none.
        public virtual string GetDefaultFolderName(DefaultFolderKind kind)
        {
            return kind == DefaultFolderKind.TrashFolder ? "Trash" : "Junk";
        }

        // Groups the mails' UIDs by folder and has the IMAP checker apply the action in the background.
        public override bool AsyncCommand(List<MailInfo> miList, MailAction commandType, string targetFolder = null, MailInfo uploadMessage = null, IItemHandler statusCallback = null)
        {
            Dictionary<string, StringStore> operations = new Dictionary<string, StringStore>();
            if (miList != null)
            {
                foreach (MailInfo mi in miList)
                {
                    string folder = string.IsNullOrEmpty(mi.Folder) ? "INBOX" : mi.Folder;
                    if (!operations.ContainsKey(folder))
                        operations[folder] = new StringStore();
                    operations[folder].AddString(mi.UniqueId);
                }
            }
            if (operations.Count == 0 && commandType != MailAction.StoreDraft)
                return false;
            ImapMailSyncer syncer = MainApplicationContext.GetInstance().GetPopupNotifier().GetChecker(this) as ImapMailSyncer;
            if (syncer == null)
                return false;
            SyncRequest request = new SyncRequest(this, commandType, operations, targetFolder, uploadMessage, statusCallback);
            RunInBackground(() => syncer.ApplyActions(request));
            return true;
        }

        public override string AccountRecheckSettings()
        {
            string folders = string.Join(",", FolderList.ConvertAll(f => f.Name + f.Notify));
            return base.AccountRecheckSettings() + UseCustomLabel + Label + folders + KeepReadDays + KeepUnreadDays;
        }
    }
}
