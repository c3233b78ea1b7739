using System;

namespace GmailNotifierPro
{
    /// <summary>
    ///  Contains fields that represent sender info (e-mail, displayed name).
    /// </summary>
    [Serializable]
    public class SenderIdentity
    {
        /// <summary>
        /// Parameterless constructor for serialization. Both strings start null and CustomFullName
        /// starts false.
        /// </summary>
        public SenderIdentity()
        {
        }

        public string MailAddress { get; set; }

        /// <summary>
        /// Displayed name of the sender.
        /// </summary>
        public string FullName { get; set; }

        public bool CustomFullName { get; set; }
    }
}
