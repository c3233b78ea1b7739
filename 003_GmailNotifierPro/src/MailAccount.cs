// A mail account: its mails, the notified list, the user's name and mail settings, and the actions it hands to its checker.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Xml.Serialization;

namespace GmailNotifierPro
{
    [Serializable]
    public abstract class MailAccount : PasswordAccount, IDataProvider
    {
        public MailAccount()
        {
            MailData = new AccountItems(this);
            NotifiedMailList = new List<string>();
            AdvMailAccountSettings = new AdvMailAccountSettings();
            ListMailState = ListMailState.Unread;
        }

        public MailAccount(MailAccount copy) : base(copy)
        {
            MailData = new AccountItems(this);
            NotifiedMailList = new List<string>();
            AdvMailAccountSettings = new AdvMailAccountSettings();
            Copy(copy, this);
        }

        [XmlIgnore]
        public AccountItems MailData { get; set; }
        public List<string> NotifiedMailList { get; set; }
        public string MyName { get; set; }
        public string AutoBcc { get; set; }
        public ListMailState ListMailState { get; set; }
        public AdvMailAccountSettings AdvMailAccountSettings { get; set; }

        private static void Copy(MailAccount from, MailAccount to)
        {
            to.MyName = from.MyName;
            to.AutoBcc = from.AutoBcc;
            to.ListMailState = from.ListMailState;
            to.AdvMailAccountSettings.CopyFrom(from.AdvMailAccountSettings);
        }

        public override void CopyFromClone(Account clone)
        {
            base.CopyFromClone(clone);
            Copy((MailAccount)clone, this);
        }

        // One server connection is shared per account and user.
        public string GetConnectionIdentifier()
        {
            return ID + "|" + User;
        }

        public virtual MailServerType GetMailServerType()
        {
            return MailServerType.IMAP;
        }

        // Hands a mail action to the account's checker in the background; false when there is nothing to do.
        public virtual bool AsyncCommand(List<MailInfo> miList, MailAction commandType, string targetFolder = null, MailInfo uploadMessage = null, IItemHandler statusCallback = null)
        {
            return false;
        }

        protected static void RunInBackground(Action work)
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    work();
                }
                catch (Exception ex)
                {
                    BelroRia.Logger.LogException(ex, true, null);
                }
            });
        }

        public MailSignature GetDefaultMailSignature()
        {
            if (AdvMailAccountSettings == null || AdvMailAccountSettings.MailSignatureList == null)
                return null;
            return AdvMailAccountSettings.MailSignatureList.Find(s => s.IsDefault);
        }

        public override Features GetEnabledFeatures()
        {
            Features features = base.GetEnabledFeatures() | Features.NewMail;
            if (MailData.GetAllMails().Count > 0)
                features |= Features.DeleteAll;
            if (MailData.GetUnreadMails(true).Count > 0)
                features |= Features.MarkReadAll;
            return features;
        }

        public override string AccountRecheckSettings()
        {
            return base.AccountRecheckSettings() + ListMailState;
        }

        #region IDataProvider

        public AccountItems GetProviderData()
        {
            return MailData;
        }

        public virtual void SetProviderData(AccountItems pData)
        {
            MailData = pData;
        }

        public bool IsNotified(ItemInfo itemInfo)
        {
            return NotifiedMailList.Contains(itemInfo.ItemID);
        }

        public void SetNotified(ItemInfo itemInfo)
        {
            if (!NotifiedMailList.Contains(itemInfo.ItemID))
                NotifiedMailList.Add(itemInfo.ItemID);
        }

        public void ClearNotifiedList()
        {
            NotifiedMailList.Clear();
        }

        public void CleanupNotifiedList()
        {
            NotifiedMailList.RemoveAll(id => MailData.items.Find(item => item.ItemID == id) == null);
        }

        public bool SupportPopup()
        {
            return true;
        }

        #endregion
    }
}
