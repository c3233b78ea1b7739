// A Gmail account, checked through the Atom feed or IMAP; Google Apps accounts use their own domain.
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace GmailNotifierPro
{
    [Serializable]
    public class GAccount : AdvMailAccount
    {
        public GAccount()
        {
            AccountType = AccountType.GmailImap;
        }

        public GAccount(GAccount copy) : base(copy)
        {
            LastContactUpdate = copy.LastContactUpdate;
            LastSignatureUpdate = copy.LastSignatureUpdate;
        }

        public DateTime LastContactUpdate { get; set; }
        public DateTime LastSignatureUpdate { get; set; }

        public override Account Clone()
        {
            return new GAccount(this);
        }

        public override void PrepareSave()
        {
            if (!string.IsNullOrEmpty(User) && !User.Contains("@"))
                User += "@gmail.com";
            base.PrepareSave();
        }

        private string GetDomain()
        {
            int at = (User ?? string.Empty).IndexOf('@');
            return at < 0 ? "gmail.com" : User.Substring(at + 1).ToLowerInvariant();
        }

        // True for an address outside gmail.com / googlemail.com.
        public bool IsGoogleApps()
        {
            string domain = GetDomain();
            return domain != "gmail.com" && domain != "googlemail.com";
        }

        public string GetAppsDomain()
        {
            return GetDomain();
        }

        public string GetAppsUser()
        {
            int at = (User ?? string.Empty).IndexOf('@');
            return at < 0 ? User : User.Substring(0, at);
        }

        public override MailServerType GetMailServerType()
        {
            return AccountType == AccountType.GmailAtom ? MailServerType.Atom : MailServerType.IMAP;
        }

        public override string GetDefaultFolderName(DefaultFolderKind kind)
        {
            return kind == DefaultFolderKind.TrashFolder ? "[Gmail]/Trash" : "[Gmail]/Spam";
        }

        public override string GetLaunchURL()
        {
            return IsGoogleApps() ? "https://mail.google.com/a/" + GetAppsDomain() + "/" : "https://mail.google.com/mail/";
        }

        public override string GetLaunchLoginURL()
        {
            return "https://accounts.google.com/ServiceLogin?service=mail&Email=" + Uri.EscapeDataString(User ?? string.Empty) + "&continue=";
        }

        public override string GetTypeName()
        {
            return GetMailServerType() == MailServerType.Atom ? "Gmail" : "Gmail (IMAP)";
        }

        public override Bitmap GetSmallImage()
        {
            return Enabled ? IconCache2.GetIcon01() : IconCache2.GetIcon02();
        }

        public override Bitmap GetLargeImage()
        {
            return IconCache2.GetIcon03();
        }

        public override Bitmap GetLargeTypeImage()
        {
            return Enabled ? IconCache2.GetIcon03() : IconCache2.GetIcon04();
        }
    }
}
