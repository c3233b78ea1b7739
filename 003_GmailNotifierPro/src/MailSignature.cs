/*
 * Holds one HTML email signature with a description and a default flag.
 */
using System;

namespace GmailNotifierPro
{
    [Serializable]
    public class MailSignature
    {
        public MailSignature()
        { }

        public string Description { get; set; }
        public string HtmlBody { get; set; }
        public bool IsDefault { get; set; }
    }
}
