/*
 * Stores the connection settings of an Exchange account and keeps the password only in encrypted
 * form. PlainPassword is left out of XML serialization and converts through PasswordProtector on
 * each access, so EncryptedPassword is the value that gets stored. CopyFrom is how ExchangeAccount
 * duplicates these settings between accounts.
 */
using Microsoft.Exchange.WebServices.Data;
using System;
using System.Linq;
using System.Xml.Serialization;
using GmailNotifierPro;
using BelroRia;

namespace GmailNotifierPro
{
    [Serializable]
    public class ExchangeServerSettings
    {
        public ExchangeServerSettings()
        {
            // New settings default to this server version until it is assigned.
            ExchangeVersion = ExchangeVersion.Exchange2010_SP2;
        }

        public ExchangeVersion ExchangeVersion { get; set; }
        public string Username { get; set; }
        public string Domain { get; set; }
        public bool AutoDiscover { get; set; }
        public string ServerAddress { get; set; }

        public bool CustomEws { get; set; }
        public bool CustomOwa { get; set; }

        public string EwsAddress { get; set; }
        public string OwaAddress { get; set; }

        public string EncryptedPassword { get; set; }

        /// <summary>
        /// Left out of XML so the decrypted password is never written to storage.
        /// </summary>
        [XmlIgnore]
        public string PlainPassword
        {
            get
            {
                return PasswordProtector.Decrypt(EncryptedPassword);
            }
            set
            {
                EncryptedPassword = PasswordProtector.Encrypt(value);
            }
        }

        /// <summary>
        /// A null source is ignored, leaving every current value unchanged.
        /// </summary>
        public void CopyFrom(ExchangeServerSettings from)
        {
            if (from == null)
                return;

            ExchangeVersion = from.ExchangeVersion;
            Username = from.Username;
            Domain = from.Domain;
            AutoDiscover = from.AutoDiscover;
            ServerAddress = from.ServerAddress;
            EwsAddress = from.EwsAddress;
            EncryptedPassword = from.EncryptedPassword;
            CustomEws = from.CustomEws;
            CustomOwa = from.CustomOwa;
            EwsAddress = from.EwsAddress;
            OwaAddress = from.OwaAddress;
        }
    }
}
