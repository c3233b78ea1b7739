/*
 * Keeps an incoming mail server's connection details in XML-serializable form. PlainPassword and
 * ServerAuthType are XmlIgnore views computed from stored fields, so only the encrypted password
 * and the two SSL flags are written. CopyFrom overwrites every stored field from another instance.
 */
using System;
using System.Xml.Serialization;

namespace GmailNotifierPro
{
    [Serializable]
    public class IncomingServerSettings
    {
        /// <summary>
        /// This pair of defaults makes ServerAuthType report ImplicitSSL for new settings.
        /// </summary>
        public IncomingServerSettings()
        {
            UseSSL = true;
            UseImplicit = false;
        }

        public MailServerType MailServerType { get; set; }
        public string Server { get; set; }
        public int Port { get; set; }
        public bool UseSSL { get; set; }
        public bool UseImplicit { get; set; }
        public string Username { get; set; }
        public string EncryptedPassword { get; set; }

        [XmlIgnore]
        public string PlainPassword
        {
            get { return PasswordProtector.Decrypt(EncryptedPassword); }
            set { EncryptedPassword = PasswordProtector.Encrypt(value); }
        }

        [XmlIgnore]
        public ConnectionSecurity ServerAuthType
        {
            get
            {
                if (!UseSSL)
                    return ConnectionSecurity.None;
                if (UseImplicit)
                    return ConnectionSecurity.ExplicitSSL;
                return ConnectionSecurity.ImplicitSSL;
            }
            set
            {
                // None clears UseSSL, and UseImplicit is set only for ExplicitSSL, matching the
                // getter so each value round-trips.
                UseSSL = value != ConnectionSecurity.None;
                UseImplicit = value == ConnectionSecurity.ExplicitSSL;
            }
        }

        public void CopyFrom(IncomingServerSettings from)
        {
            // A null source leaves this instance unchanged.
            if (from == null)
                return;

            MailServerType = from.MailServerType;
            Server = from.Server;
            Port = from.Port;
            UseSSL = from.UseSSL;
            UseImplicit = from.UseImplicit;
            Username = from.Username;
            // The ciphertext is copied as is, with no decrypt or encrypt.
            EncryptedPassword = from.EncryptedPassword;
        }
    }
}
