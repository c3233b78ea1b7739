/*
 * Describes an Outlook mail account that is read over IMAP and whose mail data is stored in the
 * database. It supplies default trash and spam folder names and adds a domain to the user name on
 * save. It also derives the available menu features and the node text from the counts in MailData,
 * and picks the icons from the Enabled state.
 */
using System;
using System.Xml.Serialization;
using GmailNotifierPro.Properties;
using Rebex.Mail;
using Rebex.Mail.MessageStores;
using System.Drawing;

namespace GmailNotifierPro
{
    [Serializable]
    public class OutlookAccount : AdvMailAccount, IDataProvider
    {
        public OutlookAccount()
        {
            // These defaults are set only here; the copy constructor takes the folder names
            // through the base copy.
            TrashFolder = "Deleted Items";
            SpamFolder = "Junk Mail";
        }

        public OutlookAccount(OutlookAccount copy)
            : base(copy)
        {
            Copy(copy, this);
        }

        public override void PrepareSave()
        {
            if (!User.Contains("@outlook"))
                User += "@outlook.com";

            base.PrepareSave();
        }

        private void Copy(OutlookAccount from, OutlookAccount to)
        {
        }

        public override Account Clone()
        {
            return new OutlookAccount(this);
        }

        public override void CopyFromClone(Account clone)
        {
            base.CopyFromClone(clone);

            Copy(clone as OutlookAccount, this);
        }

        public override Features GetEnabledFeatures()
        {
            // Open, NewMail and CheckNow are always enabled. NotifyAgain needs an enabled account
            // with notifications on, DeleteAll needs at least one stored mail, and MarkReadAll
            // needs at least one unread mail.
            Features features = Features.Open | Features.NewMail | Features.CheckNow;

            if (Enabled && !DisableNotifications)
                features |= Features.NotifyAgain;

            if (MailData.GetAllMails().Count > 0)
                features |= Features.DeleteAll;

            if (MailData.GetUnreadMails(true).Count > 0)
                features |= Features.MarkReadAll;

            return features;
        }

        public override Features GetVisibleFeatures()
        {
            // NotifyAgain is always visible, so it can show while GetEnabledFeatures leaves it
            // off.
            return GetEnabledFeatures() | Features.NotifyAgain;
        }

        public override Bitmap GetSmallImage()
        {
            if (Enabled)
                return IconCache2.GetIcon45();
            else
                return IconCache2.GetIcon46();
        }

        public override Bitmap GetLargeTypeImage()
        {
            if (Enabled)
                return IconCache2.GetIcon47();
            else
                return IconCache2.GetIcon48();
        }

        public override Bitmap GetLargeImage()
        {
            return IconCache2.GetIcon47();
        }

        public override string GetNodeDescription()
        {
            string descFormat = string.Empty;

            if (Enabled)
                descFormat = ResourceStrings.GetText06();
            else
                descFormat = ResourceStrings.GetText03();

            // A disabled account with no unread mail shows only its Description. Otherwise the
            // format string receives the description and the unread count, for example Description
            // and 3.
            if (!Enabled && MailData.UnreadCount() == 0)
                return this.Description;
            else
                return string.Format(descFormat, this.Description, MailData.UnreadCount().ToString());
        }

        public override string GetLaunchURL()
        {
            return "https://outlook.office365.com/owa";
        }

        public override string GetLaunchLoginURL()
        {
            return null;
        }

        #region IDataProvider Members

        /// <summary>
        /// Returning true means this account's mail data is kept in the database.
        /// </summary>
        public override bool StoreDataInDB()
        {
            return true;
        }

        #endregion

        public override string GetTypeName()
        {
            return ResourceStrings.GetText37();
        }

        public override MailServerType GetMailServerType()
        {
            return MailServerType.IMAP;
        }
    }
}
