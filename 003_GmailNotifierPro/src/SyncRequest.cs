// Server commands on mails: SyncRequest for IMAP accounts (per-folder UIDs, target folder, draft), SyncTarget for Exchange.
using System.Collections.Generic;

namespace GmailNotifierPro
{
    internal sealed class SyncRequest
    {
        private readonly AdvMailAccount account;
        private readonly MailAction action;
        private readonly Dictionary<string, StringStore> folderOperations;
        private readonly string targetFolder;
        private readonly MailInfo draft;
        private readonly IItemHandler progressHandler;

        public SyncRequest(AdvMailAccount account, MailAction action, Dictionary<string, StringStore> folderOperations,
            string targetFolder, MailInfo draft, IItemHandler progressHandler)
        {
            this.account = account;
            this.action = action;
            this.folderOperations = folderOperations;
            this.targetFolder = targetFolder;
            this.draft = draft;
            this.progressHandler = progressHandler;
        }

        public AdvMailAccount GetAccount()
        {
            return account;
        }

        public MailAction GetAction()
        {
            return action;
        }

        // Folder name -> the UIDs of the mails in it to act on.
        public Dictionary<string, StringStore> GetFolderOperations()
        {
            return folderOperations;
        }

        public string GetTargetFolder()
        {
            return targetFolder;
        }

        public MailInfo GetDraft()
        {
            return draft;
        }

        public IItemHandler GetProgressHandler()
        {
            return progressHandler;
        }
    }

    public sealed class SyncTarget
    {
        private ExchangeAccount account;
        private List<string> labels;
        private MailAction settings;

        public ExchangeAccount GetAccount()
        {
            return account;
        }

        public void SetAccount(ExchangeAccount value)
        {
            account = value;
        }

        // The Exchange item ids to act on.
        public List<string> GetLabels()
        {
            return labels;
        }

        public void SetLabels(List<string> value)
        {
            labels = value;
        }

        public MailAction GetSettings()
        {
            return settings;
        }

        public void SetSettings(MailAction value)
        {
            settings = value;
        }
    }
}
