// An account signed in with a user name and a password; the password is kept encrypted in the config.
using System;
using System.Xml.Serialization;

namespace GmailNotifierPro
{
    [Serializable]
    public abstract class PasswordAccount : Account
    {
        public PasswordAccount()
        {
        }

        public PasswordAccount(PasswordAccount copy) : base(copy)
        {
            Copy(copy, this);
        }

        public string User { get; set; }

        public string EncryptedPassword { get; set; }

        [XmlIgnore]
        public string PlainPassword
        {
            get { return PasswordProtector.Decrypt(EncryptedPassword); }
            set { EncryptedPassword = PasswordProtector.Encrypt(value); }
        }

        private static void Copy(PasswordAccount from, PasswordAccount to)
        {
            to.User = from.User;
            to.EncryptedPassword = from.EncryptedPassword;
        }

        public override void CopyFromClone(Account clone)
        {
            base.CopyFromClone(clone);
            Copy((PasswordAccount)clone, this);
        }

        // Generic mail accounts name a web site instead of a password in the account editor.
        public bool IsGenericMail()
        {
            return this is IServerEndpoint;
        }

        public override string GetUserOrInfo()
        {
            return User;
        }

        public override string GetDescription()
        {
            return Description + " (" + User + ")";
        }

        public override string AccountRecheckSettings()
        {
            return base.AccountRecheckSettings() + User + PlainPassword;
        }

        public override string ToString()
        {
            return base.ToString() + " " + User;
        }
    }
}
