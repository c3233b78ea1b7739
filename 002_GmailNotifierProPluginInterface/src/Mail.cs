/*
 * Carries one message between host and plugins: account, subject, link, date, sender, recipients,
 * body and an untyped tag.
 */
using System;
using System.Collections.Generic;

namespace GmailNotifierPro.PluginInterface
{
    public class Mail
    {
        /// <summary>
        /// Recipient lists start empty rather than null; string fields stay null and Date holds
        /// DateTime.MinValue.
        /// </summary>
        public Mail()
        {
            this.ToList = new List<string>();
            this.CcList = new List<string>();
            this.BccList = new List<string>();
        }

        /// <summary>
        /// Tag is not copied, so it stays null here; passing null as mail throws
        /// NullReferenceException.
        /// </summary>
        public Mail(Mail mail)
        {
            this.AccountID = mail.AccountID;
            this.Body = mail.Body;
            this.From = mail.From;
            this.ItemID = mail.ItemID;
            this.Link = mail.Link;
            this.Date = mail.Date;
            this.Subject = mail.Subject;
            // Lists are shared by reference: adding a recipient through either Mail changes both.
            this.ToList = mail.ToList;
            this.CcList = mail.CcList;
            this.BccList = mail.BccList;
        }

        public int AccountID { get; set; }

        public string Subject { get; set; }

        public string Link { get; set; }

        public DateTime Date { get; set; }

        public string ItemID { get; set; }

        public string From { get; set; }

        public List<string> ToList { get; set; }

        public List<string> CcList { get; set; }

        public List<string> BccList { get; set; }

        public string Body { get; set; }

        public object Tag { get; set; }
    }
}
