// A mail message as the program keeps it: headers, body (text and HTML), attachments, flags and its place on the server.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using GmailNotifierPro.Properties;

namespace GmailNotifierPro
{
    [Serializable]
    public class MailInfo : ItemInfo
    {
        private string bodyText;
        private string bodyHtml;

        public MailInfo()
        {
            MailAttachmentList = new List<MailAttachment>();
            LinkedResourceList = new List<MailAttachment>();
        }

        // The message's id on the server (IMAP UID, POP3 UIDL).
        public string UniqueId { get; set; }
        // The Message-ID header.
        public string MailID { get; set; }
        public ContactItem Author { get; set; }
        public List<ContactItem> ToList { get; set; }
        public List<ContactItem> CcList { get; set; }
        public List<ContactItem> BccList { get; set; }
        public List<ContactItem> ReplyToList { get; set; }
        public DateTime UtcDate { get; set; }
        // Gmail's X-GM-MSGID (decimal), from IMAP or from the Atom link.
        public string XGMMsgID { get; set; }
        public bool HasStar { get; set; }
        // -1 low, 0 normal, 1 high
        public int Priority { get; set; }
        public bool HasAttachments { get; set; }
        public bool HasDownloadedAttachments { get; set; }
        public List<MailAttachment> MailAttachmentList { get; set; }
        public List<MailAttachment> LinkedResourceList { get; set; }
        public string OwaItemURL { get; set; }
        public bool KeepUnread { get; set; }

        public string GetBodyText()
        {
            return bodyText;
        }

        public void SetBodyText(string value)
        {
            bodyText = value;
        }

        public string GetBodyHtml()
        {
            return bodyHtml;
        }

        public void SetBodyHtml(string value)
        {
            bodyHtml = value;
        }

        public void GenerateItemID()
        {
            ItemID = string.Format("{0}_{1}_{2}", GetAccountID(), UniqueId, MailID);
        }

        public string GetAuthorString()
        {
            if (Author == null)
                return string.Empty;
            if (string.IsNullOrEmpty(Author.Name))
                return Author.Email ?? string.Empty;
            return string.IsNullOrEmpty(Author.Email) ? Author.Name : Author.Name + " <" + Author.Email + ">";
        }

        public override string GetFromText()
        {
            if (Author == null)
                return string.Empty;
            return string.IsNullOrEmpty(Author.Name) ? Author.Email : Author.Name;
        }

        public override string GetPlainText()
        {
            if (!string.IsNullOrEmpty(bodyText))
                return bodyText;
            if (!string.IsNullOrEmpty(bodyHtml))
                return HtmlMailHelper.GetPlainText(bodyHtml, true);
            return GetSummary() ?? string.Empty;
        }

        public override string GetHtml()
        {
            return !string.IsNullOrEmpty(bodyHtml) ? bodyHtml : base.GetHtml();
        }

        public override List<KeyValuePair<string, string>> GetInfoPairs()
        {
            return GetInfoPairs(false);
        }

        // From, To, Cc and date; with English labels for reply headers when asked.
        public List<KeyValuePair<string, string>> GetInfoPairs(bool english)
        {
            List<KeyValuePair<string, string>> pairs = new List<KeyValuePair<string, string>>();
            pairs.Add(new KeyValuePair<string, string>(Label(LStrings.From, english), GetAuthorString()));
            if (ToList != null && ToList.Count > 0)
                pairs.Add(new KeyValuePair<string, string>(Label(LStrings.To, english), JoinContacts(ToList)));
            if (CcList != null && CcList.Count > 0)
                pairs.Add(new KeyValuePair<string, string>(Label(LStrings.Cc, english), JoinContacts(CcList)));
            pairs.Add(new KeyValuePair<string, string>(Label(LStrings.Received, english), AppHelpers.FormatFullDateTime(Issued)));
            return pairs;
        }

        private static string Label(string key, bool english)
        {
            return english ? key : ResourceLocalizer.Translate(key, false);
        }

        private static string JoinContacts(List<ContactItem> contacts)
        {
            return string.Join(", ", contacts.Select(c => string.IsNullOrEmpty(c.Name) ? c.Email : c.Name + " <" + c.Email + ">"));
        }

        // Points Link at the message in the account's web mail.
        public void UpdateLink(Account account)
        {
            if (account == null)
                return;
            long gmId;
            if (account is GAccount && long.TryParse(XGMMsgID, out gmId))
                Link = "https://mail.google.com/mail/#all/" + gmId.ToString("x");
            else if (!string.IsNullOrEmpty(OwaItemURL) && account is ExchangeAccount)
                Link = ((ExchangeAccount)account).GetEffectiveOwaUrl().TrimEnd('/') + "/" + OwaItemURL.TrimStart('/');
            else if (string.IsNullOrEmpty(Link))
                Link = account.GetLaunchURL();
        }

        public override NotificationInfo GetNodeContent()
        {
            NotificationInfo info = new NotificationInfo();
            info.SetNumber(3);
            info.SetTitle(GetFromText());
            info.SetCaption(Title);
            info.SetSummary(AppHelpers.FormatDateAndTime(Issued));
            info.SetSmallImage(HasStar ? IconCache2.GetIcon25() : GetSmallImage());
            if (State == ItemState.Unread && GNconfig.Data.UnreadBold)
                info.SetEnabled(true);
            return info;
        }

        public override Features GetEnabledFeatures()
        {
            Features features = Features.Open | Features.View | Features.Print | Features.Reply | Features.ReplyAll
                | Features.Forward | Features.Delete | Features.KeepUnread;
            features |= State == ItemState.Read ? Features.MarkUnread : Features.MarkRead;
            if (HasAttachments)
                features |= Features.Attachment;
            if (GetAccount() is AdvMailAccount)
            {
                features |= Features.MarkSpam | Features.Move | Features.Copy | Features.Archive;
                features |= HasStar ? Features.RemoveStar : Features.AddStar;
            }
            return features;
        }

        public override Features GetMultiFeatures()
        {
            return Features.MarkRead | Features.MarkUnread | Features.Delete | Features.MarkSpam | Features.Archive
                | Features.AddStar | Features.RemoveStar | Features.Move | Features.Copy | Features.KeepUnread;
        }

        public override string GetLaunchURL()
        {
            UpdateLink(GetAccount());
            return Link;
        }

        public override bool UseAccountLogin()
        {
            return GetAccount() is GAccount;
        }
    }
}
