// A news feed account: an RSS/Atom feed URL or a Google News language and topic.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;

namespace GmailNotifierPro
{
    [Serializable]
    public class FeedAccount : Account, IDataProvider
    {
        public FeedAccount()
        {
            AccountType = AccountType.Feed;
            FeedData = new AccountItems(this);
            NotifiedFeedList = new List<string>();
            ReadFeedList = new List<string>();
        }

        public FeedAccount(FeedAccount copy) : base(copy)
        {
            FeedData = new AccountItems(this);
            NotifiedFeedList = new List<string>();
            ReadFeedList = new List<string>(copy.ReadFeedList);
            Copy(copy, this);
        }

        public string URL { get; set; }
        public FeedType FeedType { get; set; }
        public string NewsLanguage { get; set; }
        public string NewsTopic { get; set; }
        public List<string> NotifiedFeedList { get; set; }
        public List<string> ReadFeedList { get; set; }
        [XmlIgnore]
        public AccountItems FeedData { get; set; }

        private static void Copy(FeedAccount from, FeedAccount to)
        {
            to.URL = from.URL;
            to.FeedType = from.FeedType;
            to.NewsLanguage = from.NewsLanguage;
            to.NewsTopic = from.NewsTopic;
        }

        public override Account Clone()
        {
            return new FeedAccount(this);
        }

        public override void CopyFromClone(Account clone)
        {
            base.CopyFromClone(clone);
            Copy((FeedAccount)clone, this);
        }

        #region IDataProvider

        public AccountItems GetProviderData()
        {
            return FeedData;
        }

        public void SetProviderData(AccountItems pData)
        {
            FeedData = pData;
            foreach (ItemInfo item in FeedData.items)
            {
                if (ReadFeedList.Contains(item.ItemID))
                    item.State = ItemState.Read;
            }
        }

        public bool IsNotified(ItemInfo itemInfo)
        {
            return NotifiedFeedList.Contains(itemInfo.ItemID);
        }

        public void SetNotified(ItemInfo itemInfo)
        {
            NotifiedFeedList.Add(itemInfo.ItemID);
        }

        public void ClearNotifiedList()
        {
            NotifiedFeedList.Clear();
        }

        public void CleanupNotifiedList()
        {
            NotifiedFeedList.RemoveAll(id => FeedData.items.Find(item => item.ItemID == id) == null);
            ReadFeedList.RemoveAll(id => FeedData.items.Find(item => item.ItemID == id) == null);
        }

        public bool SupportPopup()
        {
            return true;
        }

        #endregion

        public override Features GetEnabledFeatures()
        {
            Features features = base.GetEnabledFeatures();
            if (FeedData.UnreadCount() > 0)
                features |= Features.MarkReadAll;
            return features;
        }

        public override bool HasTwoColumnItems()
        {
            return true;
        }

        public override string GetLaunchURL()
        {
            return FeedType == FeedType.GoogleNews ? "https://news.google.com/" : URL;
        }

        public override string GetTypeName()
        {
            return FeedType == FeedType.GoogleNews ? "Google News" : "RSS";
        }

        public override string GetUserOrInfo()
        {
            return FeedType == FeedType.GoogleNews ? NewsTopic : URL;
        }

        public override Bitmap GetSmallImage()
        {
            return Enabled ? IconCache2.GetIcon17() : IconCache2.GetIcon18();
        }

        public override Bitmap GetLargeImage()
        {
            return IconCache2.GetIcon16();
        }

        public override Bitmap GetLargeTypeImage()
        {
            return Enabled ? IconCache2.GetIcon16() : IconCache2.GetIcon19();
        }

        public override string AccountRecheckSettings()
        {
            return base.AccountRecheckSettings() + FeedType + URL + NewsLanguage + NewsTopic;
        }
    }
}
