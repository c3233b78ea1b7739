// A Yahoo! Mail account, checked over IMAP at imap.mail.yahoo.com.
using System;
using System.Drawing;

namespace GmailNotifierPro
{
    [Serializable]
    public class YahooAccount : AdvMailAccount
    {
        public YahooAccount()
        {
            AccountType = AccountType.YahooMail;
        }

        public YahooAccount(YahooAccount copy) : base(copy)
        {
        }

        public override Account Clone()
        {
            return new YahooAccount(this);
        }

        public override void PrepareSave()
        {
            if (!string.IsNullOrEmpty(User) && !User.Contains("@"))
                User += "@yahoo.com";
            base.PrepareSave();
        }

        public override string GetDefaultFolderName(DefaultFolderKind kind)
        {
            return kind == DefaultFolderKind.TrashFolder ? "Trash" : "Bulk Mail";
        }

        public override string GetLaunchURL()
        {
            return "https://mail.yahoo.com/";
        }

        public override string GetTypeName()
        {
            return "Yahoo! Mail";
        }

        public override Bitmap GetSmallImage()
        {
            return Enabled ? IconCache2.GetIcon54() : IconCache2.GetIcon55();
        }

        public override Bitmap GetLargeImage()
        {
            return IconCache2.GetIcon56();
        }

        public override Bitmap GetLargeTypeImage()
        {
            return Enabled ? IconCache2.GetIcon56() : IconCache2.GetIcon57();
        }
    }
}
