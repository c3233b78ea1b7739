// A Google Reader account: the reading list, or one label of it, up to MaxItems entries.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;

namespace GmailNotifierPro
{
    [Serializable]
    public class ReaderAccount : PasswordAccount, IDataProvider
    {
        public ReaderAccount()
        {
            AccountType = AccountType.GReader;
            MaxItems = 30;
            ReaderData = new AccountItems(this);
            NotifiedReaderList = new List<string>();
        }

        public ReaderAccount(ReaderAccount copy) : base(copy)
        {
            ReaderData = new AccountItems(this);
            NotifiedReaderList = new List<string>();
            Copy(copy, this);
        }

        public bool UseCustomLabel { get; set; }
        public string Label { get; set; }
        public int MaxItems { get; set; }
        public List<string> NotifiedReaderList { get; set; }
        [XmlIgnore]
        public AccountItems ReaderData { get; set; }

        private static void Copy(ReaderAccount from, ReaderAccount to)
        {
            to.UseCustomLabel = from.UseCustomLabel;
            to.Label = from.Label;
            to.MaxItems = from.MaxItems;
        }

        public override Account Clone()
        {
            return new ReaderAccount(this);
        }

        public override void CopyFromClone(Account clone)
        {
            base.CopyFromClone(clone);
            Copy((ReaderAccount)clone, this);
        }

        #region IDataProvider

        public AccountItems GetProviderData()
        {
            return ReaderData;
        }

        public void SetProviderData(AccountItems pData)
        {
            ReaderData = pData;
        }

        public bool IsNotified(ItemInfo itemInfo)
        {
            return NotifiedReaderList.Contains(itemInfo.ItemID);
        }

        public void SetNotified(ItemInfo itemInfo)
        {
            NotifiedReaderList.Add(itemInfo.ItemID);
        }

        public void ClearNotifiedList()
        {
            NotifiedReaderList.Clear();
        }

        public void CleanupNotifiedList()
        {
            NotifiedReaderList.RemoveAll(id => ReaderData.items.Find(item => item.ItemID == id) == null);
        }

        public bool SupportPopup()
        {
            return true;
        }

        #endregion

        public override Features GetEnabledFeatures()
        {
            Features features = base.GetEnabledFeatures();
            if (ReaderData.GetViewableItems().Count > 0)
                features |= Features.MarkReadAll;
            return features;
        }

        public override bool HasTwoColumnItems()
        {
            return true;
        }

        public override string GetLaunchURL()
        {
            return "https://www.google.com/reader/";
        }

        public override string GetTypeName()
        {
            return "Google Reader";
        }

        public override string GetTypeAndLabel()
        {
            string text = base.GetTypeAndLabel();
            return UseCustomLabel ? text + " / " + Label : text;
        }

        public override Bitmap GetSmallImage()
        {
            return Enabled ? IconCache2.GetIcon08() : IconCache2.GetIcon09();
        }

        public override Bitmap GetLargeImage()
        {
            return IconCache2.GetIcon06();
        }

        public override Bitmap GetLargeTypeImage()
        {
            return Enabled ? IconCache2.GetIcon06() : IconCache2.GetIcon07();
        }

        public override string AccountRecheckSettings()
        {
            return base.AccountRecheckSettings() + UseCustomLabel + Label + MaxItems;
        }
    }
}
