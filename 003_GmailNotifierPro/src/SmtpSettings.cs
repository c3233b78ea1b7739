// Outgoing (SMTP) server of a mail account; the password is kept encrypted.
using System;
using System.Xml.Serialization;

namespace GmailNotifierPro
{
    [Serializable]
    public class SmtpSettings
    {
        public SmtpSettings()
        {
            Port = 587;
            UseAuth = true;
        }

        /// <summary>False: the account type's own server is used.</summary>
        public bool UseCustom { get; set; }
        public string Hostname { get; set; }
        public int Port { get; set; }
        public ConnectionSecurity ServerAuthType { get; set; }
        public bool UseAuth { get; set; }
        public string Username { get; set; }
        public string EncryptedPassword { get; set; }

        [XmlIgnore]
        public string PlainPassword
        {
            get { return PasswordProtector.Decrypt(EncryptedPassword); }
            set { EncryptedPassword = PasswordProtector.Encrypt(value); }
        }
    }
}
