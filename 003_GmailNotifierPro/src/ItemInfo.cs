// An item that an account downloaded (mail, feed entry, notification, event): what the lists, popups and rules show.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Net;
using GmailNotifierPro.Properties;

namespace GmailNotifierPro
{
    [Serializable]
    public abstract class ItemInfo : IFeatureProvider
    {
        private int accountId;
        private string summary;

        public string ItemID { get; set; }
        public string Title { get; set; }
        public DateTime Issued { get; set; }
        public string Link { get; set; }
        public ItemState State { get; set; }
        public string Folder { get; set; }
        public Bitmap LargeImageWithArrow { get; set; }
        public Bitmap LargeImageWithArrowHidden { get; set; }

        public int GetAccountID()
        {
            return accountId;
        }

        public void SetAccountId(int value)
        {
            accountId = value;
        }

        public Account GetAccount()
        {
            return MainApplicationContext.GetInstance().GetAlertManager().GetAccount(accountId);
        }

        public string GetSummary()
        {
            return summary;
        }

        public void SetSummary(string value)
        {
            summary = value;
        }

        // The item's text without markup (rules match it, the feed export shows it).
        public virtual string GetPlainText()
        {
            return GetSummary() ?? Title ?? string.Empty;
        }

        // The item as HTML for the reading view.
        public virtual string GetHtml()
        {
            return WebUtility.HtmlEncode(GetPlainText()).Replace("\n", "<br>");
        }

        public virtual NotificationInfo GetNodeContent()
        {
            NotificationInfo info = new NotificationInfo();
            info.SetNumber(2);
            info.SetTitle(Title);
            info.SetCaption(AppHelpers.FormatDateAndTime(Issued));
            info.SetSmallImage(GetSmallImage());
            return info;
        }

        public virtual List<KeyValuePair<string, string>> GetInfoPairs()
        {
            List<KeyValuePair<string, string>> pairs = new List<KeyValuePair<string, string>>();
            pairs.Add(new KeyValuePair<string, string>(ResourceLocalizer.Translate(LStrings.Published, true), AppHelpers.FormatFullDateTime(Issued)));
            return pairs;
        }

        public virtual string GetFromText()
        {
            return string.Empty;
        }

        public virtual Features GetEnabledFeatures()
        {
            return Features.Open;
        }

        public virtual Features GetVisibleFeatures()
        {
            return GetEnabledFeatures();
        }

        public virtual Features GetMultiFeatures()
        {
            return Features.None;
        }

        public virtual string GetLaunchURL()
        {
            return Link;
        }

        // True when opening the item needs the account's web sign-in.
        public virtual bool UseAccountLogin()
        {
            return false;
        }

        public virtual Bitmap GetSmallImage()
        {
            Account account = GetAccount();
            return account != null ? account.GetSmallImage() : null;
        }
    }
}
