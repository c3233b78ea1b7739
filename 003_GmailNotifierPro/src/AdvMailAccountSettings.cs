// What a mail account uses to send: SMTP server, signatures and sender identities.
using System;
using System.Collections.Generic;

namespace GmailNotifierPro
{
    [Serializable]
    public class AdvMailAccountSettings
    {
        public AdvMailAccountSettings()
        {
            SmtpSettings = new SmtpSettings();
            MailSignatureList = new List<MailSignature>();
            SenderIdentities = new List<SenderIdentity>();
        }

        public SmtpSettings SmtpSettings { get; set; }
        public List<MailSignature> MailSignatureList { get; set; }
        public List<SenderIdentity> SenderIdentities { get; set; }
        /// <summary>Mail address of the identity used by default.</summary>
        public string DefaultSenderIdentity { get; set; }

        /// <summary>Takes over what an account editor built.</summary>
        public void CopyFrom(AdvMailAccountSettings from)
        {
            if (from == null)
            {
                return;
            }
            SmtpSettings = from.SmtpSettings ?? SmtpSettings;
            MailSignatureList = from.MailSignatureList ?? MailSignatureList;
            SenderIdentities = from.SenderIdentities ?? SenderIdentities;
            DefaultSenderIdentity = from.DefaultSenderIdentity;
        }
    }
}
