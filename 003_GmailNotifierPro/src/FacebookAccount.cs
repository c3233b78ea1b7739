/*
 * Represents a Facebook account: it holds an access token, the token's expiry and the chosen event
 * types, and keeps the current fetched items in FacebookData, which is not serialized. Two ID
 * lists are serialized: NotifiedItemList records items already announced, and ReadItemList records
 * items marked read. SetProviderData reapplies ReadItemList each time a new item set is supplied,
 * and CleanupNotifiedList prunes both lists against the current items. The other overrides derive
 * icons, text, features and counts from Enabled and the unread count of FacebookData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.ComponentModel;
using System.Xml.Serialization;
using GmailNotifierPro.Properties;
using BelroRia;

namespace GmailNotifierPro
{
    // Provider for Facebook
    [Serializable]
    public class FacebookAccount : Account, IDataProvider
    {
        /// <summary>
        /// Starts with empty ID lists and an empty item set owned by this account. The expiry is
        /// DateTime.MinValue, and all three event types are enabled.
        /// </summary>
        public FacebookAccount() 
            : base()
        {
            NotifiedItemList = new List<string>();
            ReadItemList = new List<string>();
            FacebookData = new AccountItems(this);
            AccessTokenExpires = DateTime.MinValue;
            EventTypes = FacebookEventType.FriendRequest | FacebookEventType.Notification | FacebookEventType.Message;
        }

        /// <summary>
        /// The clone gets its own copy of ReadItemList but starts with an empty NotifiedItemList
        /// and an empty item set, so notified state and items are not shared with the source.
        /// </summary>
        public FacebookAccount(FacebookAccount copy) : base(copy)
        {
            NotifiedItemList = new List<string>();
            ReadItemList = new List<string>(copy.ReadItemList);
            FacebookData = new AccountItems(this);
            Copy(copy, this);
        }

        public List<string> NotifiedItemList { get; set; }

        public string AccessToken { get; set; }
        public DateTime AccessTokenExpires { get; set; }

        public List<string> ReadItemList { get; set; }

        public FacebookEventType EventTypes { get; set; }

        /// <summary>
        /// Excluded from XML, so after deserialization it holds only the empty set made by the
        /// constructor until SetProviderData replaces it.
        /// </summary>
        [XmlIgnore]
        public AccountItems FacebookData { get; set; }

        /// <summary>
        /// Copies only the token, its expiry and the event types; the ID lists and item data are
        /// set up by the constructors instead.
        /// </summary>
        private void Copy(FacebookAccount from, FacebookAccount to)
        {
            to.AccessToken = from.AccessToken;
            to.AccessTokenExpires = from.AccessTokenExpires;
            to.EventTypes = from.EventTypes;
        }

        public override Account Clone()
        {
            return new FacebookAccount(this);
        }

        /// <summary>
        /// The argument must be a FacebookAccount: for any other type the as-cast yields null and
        /// Copy throws.
        /// </summary>
        public override void CopyFromClone(Account clone)
        {
            base.CopyFromClone(clone);
            Copy(clone as FacebookAccount, this);
        }

        public AccountItems GetProviderData()
        {
            return FacebookData;
        }

        /// <summary>
        /// Replaces the item set and marks each item whose ID appears in ReadItemList as Read, so
        /// read state carries over to a newly supplied item set.
        /// </summary>
        public void SetProviderData(AccountItems pData)
        {
            FacebookData = pData;
            foreach (ItemInfo ii in FacebookData.items)
            {
                if (ReadItemList.Contains(ii.ItemID))
                    ii.State = ItemState.Read;
            }
        }

        public bool IsNotified(ItemInfo itemInfo)
        {
            return NotifiedItemList.Contains(itemInfo.ItemID);
        }

        public void SetNotified(ItemInfo itemInfo)
        {
            // No duplicate check; the same ID can be added again and stays until cleanup removes
            // it.
            NotifiedItemList.Add(itemInfo.ItemID);
        }

        public void ClearNotifiedList()
        {
            NotifiedItemList.Clear();
        }

        /// <summary>
        /// Both lists follow one rule. An ID is removed only when Find returns null, which happens
        /// when no item has that ID and no item was issued more than 30 days ago. For example, if
        /// one loaded item is 40 days old, Find matches it for every ID and nothing is removed.
        /// </summary>
        public void CleanupNotifiedList()
        {
            NotifiedItemList.RemoveAll((string notifiedItemID) =>
            {
                return FacebookData.items.Find((a) => { return a.ItemID == notifiedItemID || a.Issued < DateTime.Now.AddDays(-30); }) == null;
            });
            ReadItemList.RemoveAll((string notifiedItemID) =>
            {
                return FacebookData.items.Find((a) => { return a.ItemID == notifiedItemID || a.Issued < DateTime.Now.AddDays(-30); }) == null;
            });
        }

        public override List<KeyValuePair<string, string>> GetInfoPairs()
        {
            List<KeyValuePair<string, string>> res = new List<KeyValuePair<string, string>>();
            res.Add(new KeyValuePair<string, string>(ResourceLocalizer.Translate(LStrings.Items, true), FacebookData.UnreadCount().ToString()));
            res.Add(new KeyValuePair<string, string>(ResourceLocalizer.Translate(LStrings.LastUpdate, true), ProviderUpdateInfo.GetLastChecked().ToString()));
            return res;
        }

        public override Bitmap GetLargeImage()
        {
            return IconCache2.GetIcon11();
        }

        /// <summary>
        /// Open and CheckNow are always offered. NotifyAgain needs the account enabled with
        /// notifications on, and MarkReadAll needs at least one unread item.
        /// </summary>
        public override Features GetEnabledFeatures()
        {
            Features res = Features.Open | Features.CheckNow;

            if (Enabled && !DisableNotifications)
                res |= Features.NotifyAgain;

            if (FacebookData.UnreadCount() > 0)
                res |= Features.MarkReadAll;

            return res;
        }

        /// <summary>
        /// NotifyAgain is always visible, even when GetEnabledFeatures leaves it disabled.
        /// </summary>
        public override Features GetVisibleFeatures()
        {
            return GetEnabledFeatures()
                | Features.NotifyAgain;
        }

        public bool SupportPopup()
        {
            return true;
        }

        public override Bitmap GetSmallImage()
        {
            return Enabled ? IconCache2.GetIcon12() : IconCache2.GetIcon13();
        }

        public override Bitmap GetLargeTypeImage()
        {
            return Enabled ? IconCache2.GetIcon11() : IconCache2.GetIcon14();
        }

        public override string GetNodeDescription()
        {
            if (Enabled)
                return string.Format(ResourceStrings.GetText06(), Description, FacebookData.UnreadCount());
            else
                return Description;
 
        }

        public override string GetLaunchURL()
        {
            return @"http://www.facebook.com/";
        }

        public override string GetLaunchLoginURL()
        {
            return null;
        }

        public override string GetTypeAndLabel()
        {
            return ResourceLocalizer.Translate(LStrings.Type, false) + ": " + ResourceLocalizer.Translate(ResourceStrings.GetText20(), false);
        }

        public override string GetUserOrInfo()
        {
            return ResourceLocalizer.Translate(LStrings.FacebookAccount, false);
        }

        public override bool IsLimited()
        {
            return true;
        }

        public override string GetTypeName()
        {
            return ResourceStrings.GetText20();
        }

        public override int GetUnreadCount()
        {
            return FacebookData.UnreadCount();
        }

        /// <summary>
        /// Appends the event types and token to the base string, so changing either changes the
        /// result.
        /// </summary>
        public override string AccountRecheckSettings()
        {
            return base.AccountRecheckSettings() + EventTypes.ToString() + AccessToken;
        }
    }
}
