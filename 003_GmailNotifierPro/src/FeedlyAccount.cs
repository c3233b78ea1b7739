/*
 * Represents a Feedly account: it keeps label and item-limit settings, access and refresh tokens,
 * and the current fetched items in FeedlyData. The plain tokens are not serialized. PrepareSave
 * encrypts them into the serialized Encrypted properties, and PrepareLoad decrypts them back, so
 * both hooks must run around saving and loading for the tokens to persist. FeedlyList records IDs
 * of items already notified, and CleanupNotifiedList drops IDs no longer among the current items.
 * The remaining overrides build icons, text, features and counts from Enabled, the label settings
 * and FeedlyData.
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
    [System.Serializable]
    public class FeedlyAccount : PasswordAccount, IDataProvider
    {
        /// <summary>
        /// Defaults are a limit of 30 items, an empty item set and notified list, and the Feedly
        /// account type.
        /// </summary>
        public FeedlyAccount()
        {
            MaxItems = 30;
            FeedlyData = new AccountItems(this);
            FeedlyList = new List<string>();
            AccountType = AccountType.Feedly;
        }

        /// <summary>
        /// The clone starts with its own empty item set and empty notified list. Copy then brings
        /// over the settings and the plain token values.
        /// </summary>
        public FeedlyAccount(FeedlyAccount copy)
            : base(copy)
        {
            FeedlyData = new AccountItems(this);
            FeedlyList = new List<string>();
            Copy(copy, this);
        }

        public List<string> FeedlyList { get; set; }

        public long LastUpdate { get; set; }

        public bool UseCustomLabel { get; set; }

        public string Label { get; set; }

        public int MaxItems { get; set; }

        public long LastItemTimestamp { get; set; }

        /// <summary>
        /// Encrypted form of AccessToken and the only form of it that is serialized. It is written
        /// by PrepareSave and read by PrepareLoad.
        /// </summary>
        public string EncryptedAccessToken { get; set; }

        public string EncryptedRefreshToken { get; set; }

        [XmlIgnore]
        public AccountItems FeedlyData { get; set; }

        /// <summary>
        /// This property and the three after it are excluded from XML and exist only in memory.
        /// </summary>
        [XmlIgnore]
        public string Code { get; set; }

        [XmlIgnore]
        public string AccessToken { get; set; }

        [XmlIgnore]
        public string RefreshToken { get; set; }

        [XmlIgnore]
        public string FeedlyUserID { get; set; }

        /// <summary>
        /// Fills the in-memory tokens from their encrypted forms, then runs the base step.
        /// </summary>
        public override void PrepareLoad()
        {
            AccessToken = PasswordProtector.Decrypt(EncryptedAccessToken);
            RefreshToken = PasswordProtector.Decrypt(EncryptedRefreshToken);
            base.PrepareLoad();
        }

        /// <summary>
        /// Encrypts the current tokens into the serialized properties before the base step. Without
        /// this, a save would write whatever encrypted values were last loaded or set.
        /// </summary>
        public override void PrepareSave()
        {
            EncryptedAccessToken = PasswordProtector.Encrypt(AccessToken);
            EncryptedRefreshToken = PasswordProtector.Encrypt(RefreshToken);
            base.PrepareSave();
        }

        /// <summary>
        /// Copies the plain tokens, Code and FeedlyUserID but not the Encrypted properties. It also
        /// leaves FeedlyList and the item data alone.
        /// </summary>
        private void Copy(FeedlyAccount from, FeedlyAccount to)
        {
            to.LastUpdate = from.LastUpdate;
            to.UseCustomLabel = from.UseCustomLabel;
            to.Label = from.Label;
            to.MaxItems = from.MaxItems;
            to.LastItemTimestamp = from.LastItemTimestamp;
            to.AccessToken = from.AccessToken;
            to.RefreshToken = from.RefreshToken;
            to.Code = from.Code;
            to.FeedlyUserID = from.FeedlyUserID;
        }

        public override Account Clone()
        {
            return new FeedlyAccount(this);
        }

        /// <summary>
        /// The argument must be a FeedlyAccount: for any other type the as-cast yields null and
        /// Copy throws.
        /// </summary>
        public override void CopyFromClone(Account clone)
        {
            base.CopyFromClone(clone);
            Copy(clone as FeedlyAccount, this);
        }

        public void SetProviderData(AccountItems pData)
        {
            FeedlyData = pData;
        }

        public AccountItems GetProviderData()
        {
            return FeedlyData;
        }

        public bool IsNotified(ItemInfo itemInfo)
        {
            return FeedlyList.Contains(itemInfo.ItemID);
        }

        public void SetNotified(ItemInfo itemInfo)
        {
            // No duplicate check; the same ID can be added again and stays until cleanup removes
            // it.
            FeedlyList.Add(itemInfo.ItemID);
        }

        public void ClearNotifiedList()
        {
            FeedlyList.Clear();
        }

        /// <summary>
        /// Removes every notified ID with no matching item in FeedlyData, so the list tracks only
        /// items still present. With an empty item set, the list is emptied.
        /// </summary>
        public void CleanupNotifiedList()
        {
            FeedlyList.RemoveAll((string notifiedItemID) =>
            {
                return FeedlyData.items.Find((a) => { return a.ItemID == notifiedItemID; }) == null;
            });
        }

        public bool SupportPopup()
        {
            return true;
        }

        public override bool HasTwoColumnItems()
        {
            return true;
        }

        public override List<KeyValuePair<string, string>> GetInfoPairs()
        {
            List<KeyValuePair<string, string>> res = new List<KeyValuePair<string, string>>();
            res.Add(new KeyValuePair<string, string>(ResourceLocalizer.Translate(LStrings.Items, true), FeedlyData.UnreadCount().ToString()));
            res.Add(new KeyValuePair<string, string>(ResourceLocalizer.Translate(LStrings.LastUpdate, true), ProviderUpdateInfo.GetLastChecked().ToString()));
            return res;
        }

        public override Bitmap GetLargeImage()
        {
            return IconCache2.GetIcon21();
        }

        public override Bitmap GetLargeTypeImage()
        {
            return Enabled ? IconCache2.GetIcon21() : IconCache2.GetIcon22();
        }

        public override Features GetEnabledFeatures()
        {
            Features res = Features.Open | Features.CheckNow;

            if (Enabled && !DisableNotifications)
                res |= Features.NotifyAgain;

            // MarkReadAll depends on the number of viewable items, not on the unread count used by
            // the other members here.
            if (FeedlyData.GetViewableItems().Count > 0)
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

        public override Bitmap GetSmallImage()
        {
            return Enabled ? IconCache2.GetIcon23() : IconCache2.GetIcon24();
        }

        public override string GetNodeDescription()
        {
            if (Enabled)
                return string.Format(ResourceStrings.GetText06(), Description, FeedlyData.UnreadCount());
            else
                return Description;
        }

        /// <summary>
        /// Returns the item set's title when it is non-empty; otherwise falls back to the fixed
        /// Feedly address.
        /// </summary>
        public override string GetLaunchURL()
        {
            string res;

            if (!string.IsNullOrEmpty(FeedlyData.title))
                res = FeedlyData.title;
            else
                res = @"http://www.feedly.com/";

            return res;
        }

        public override string GetLaunchLoginURL()
        {
            return null;
        }

        /// <summary>
        /// With UseCustomLabel true and Label "News", the type part is followed by " / ", the
        /// translated label word, ": " and "News". With the flag off, only the type part is
        /// returned.
        /// </summary>
        public override string GetTypeAndLabel()
        {
            string res = ResourceLocalizer.Translate(LStrings.Type, false) + ": " + ResourceStrings.GetText21();
            if (UseCustomLabel)
                res = res + " / " + ResourceLocalizer.Translate(LStrings.Label, false) + ": " + Label;

            return res;
        }

        public override string GetTypeName()
        {
            return ResourceStrings.GetText21();
        }

        public override int GetUnreadCount()
        {
            return FeedlyData.UnreadCount();
        }

        public override string GetUserOrInfo()
        {
            return ResourceLocalizer.Translate(LStrings.FeedlyAccount, false);
        }

        public override string GetDescription()
        {
            return Description;
        }

        /// <summary>
        /// Appends the label flag, the label and the item limit to the base string, so changing any
        /// of them changes the result.
        /// </summary>
        public override string AccountRecheckSettings()
        {
            return base.AccountRecheckSettings() + UseCustomLabel + Label + MaxItems;
        }
    }
}
