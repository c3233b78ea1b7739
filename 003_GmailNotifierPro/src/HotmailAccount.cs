// An Outlook.com (Hotmail) account checked over POP3 at pop3.live.com.
using System;
using System.Drawing;

namespace GmailNotifierPro
{
    [Serializable]
    public class HotmailAccount : PopAccount
    {
        public HotmailAccount()
        {
            AccountType = AccountType.Hotmail;
        }

        public HotmailAccount(HotmailAccount copy) : base(copy)
        {
        }

        public override Account Clone()
        {
            return new HotmailAccount(this);
        }

        public override void PrepareSave()
        {
            if (!string.IsNullOrEmpty(User) && !User.Contains("@"))
                User += "@hotmail.com";
            base.PrepareSave();
        }

        public override string GetLaunchURL()
        {
            return "https://outlook.live.com/mail/";
        }

        public override string GetTypeName()
        {
            return "Outlook.com (POP3)";
        }

        public override Bitmap GetSmallImage()
        {
            return Enabled ? IconCache2.GetIcon45() : IconCache2.GetIcon46();
        }

        public override Bitmap GetLargeImage()
        {
            return IconCache2.GetIcon47();
        }

        public override Bitmap GetLargeTypeImage()
        {
            return Enabled ? IconCache2.GetIcon47() : IconCache2.GetIcon48();
        }
    }
}
