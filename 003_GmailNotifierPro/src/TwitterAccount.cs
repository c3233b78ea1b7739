using System;
using System.Collections.Generic;
using System.Drawing;
using GmailNotifierPro.Properties;
using BelroRia;

namespace GmailNotifierPro
{
    /// <summary>
    /// Represents a Twitter account.
    /// </summary>
    [Serializable]
    public class TwitterAccount : Account, IDataProvider
    {
        /// <summary>
        /// Stores all notified items ids, to avoid showing them twice.
        /// </summary>
        public List<String> NotifiedItemList { get; set; }

        /// <summary>
        /// Access token (obtained with OAuth API).
        /// This token is user per account, not per application.
        /// </summary>
        public string AccessToken { get; set; }

        /// <summary>
        /// Access token secret.
        /// </summary>
        public string AccessTokenSecret { get; set; }

        /// <summary>
        /// ItemIDs of already read items. This list is used after provider was disconnected
        /// and reconnected again.
        /// </summary>
        public List<String> ReadItemList { get; set; }

        /// <summary>
        /// Keeps the maximum number of tweets which will be downloaded
        /// from Twitter. Default value 40 is supposed to work for most
        /// situations.
        /// </summary>
        public int MaxItems { get; set; }


        /// <summary>
        /// Stores the latest download.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public AccountItems TwitterData { get; set; }

        public TwitterAccount()
        {
            // The lists are created up front, so deserialization fills existing lists and callers
            // never see null.
            this.NotifiedItemList = new List<string>();
            this.ReadItemList = new List<string>();

            // TwitterData is XmlIgnore, so after loading it is this empty container until
            // SetProviderData replaces it.
            TwitterData = new AccountItems(this);
            // Default download limit. CleanupNotifiedList acts only when a download holds exactly
            // this many items.
            MaxItems = 40;
        }

        /// <summary>
        /// Cloning constructor.
        /// </summary>
        public TwitterAccount(TwitterAccount copy)
            : base(copy)
        {
            // Notified IDs are not carried over, so the clone starts empty. Read IDs are copied
            // into a new list, so editing the clone's list leaves the source's list unchanged.
            this.NotifiedItemList = new List<string>();
            this.ReadItemList = new List<string>(copy.ReadItemList);
            TwitterData = new AccountItems(this);
            // Copies the token, the secret and MaxItems. The lists are handled above.
            Copy(copy, this);
        }

        #region Copy & Clone

        /// <summary>
        /// Copies all members from one instance to another. Caller needs to ensure that from != to.
        /// </summary>
        /// <param name="from">Source instance.</param>
        /// <param name="to">Destination instance.</param>
        private void Copy(TwitterAccount from, TwitterAccount to)
        {
            to.AccessToken = from.AccessToken;
            to.AccessTokenSecret = from.AccessTokenSecret;
            to.MaxItems = from.MaxItems;
        }


        /// <summary>
        /// Clones *this* instance.
        /// </summary>
        /// <returns>Newly created cloned *Account* instance.</returns>
        public override Account Clone()
        {
            return new TwitterAccount(this);
        }


        /// <summary>
        /// Copies only provider specific members.
        /// </summary>
        /// <param name="clone">Clone that should be used as a source.</param>
        public override void CopyFromClone(Account clone)
        {
            base.CopyFromClone(clone);  // copy members from base class
            // The clone must be a TwitterAccount; for any other type the cast yields null and Copy
            // throws NullReferenceException.
            Copy(clone as TwitterAccount, this); // copy members from derived class
        }

        #endregion //Copy & Clone

        #region IDataProvider Members

        public AccountItems GetProviderData()
        {
            return TwitterData;
        }

        public void SetProviderData(AccountItems pData)
        {
            // Replaces the whole item set. Items whose IDs are in ReadItemList are marked Read,
            // and all others keep their incoming state.
            TwitterData = pData;

            // fill in the status of items
            foreach (ItemInfo item in TwitterData.items)
            {
                if (ReadItemList.Contains(item.ItemID))
                    item.State = ItemState.Read;
            }
        }
        public bool IsNotified(ItemInfo itemInfo)
        {
            return NotifiedItemList.Contains(itemInfo.ItemID);
        }


        public void SetNotified(ItemInfo itemInfo)
        {
            // Add does not check for duplicates, but IsNotified only tests membership, so
            // duplicates do not change its answer.
            NotifiedItemList.Add(itemInfo.ItemID);
        }


        public void ClearNotifiedList()
        {
            NotifiedItemList.Clear();
        }

        public void CleanupNotifiedList()
        {
            // Runs only when the download is full, meaning the count equals MaxItems. With fewer
            // items nothing is pruned.
            if (TwitterData.items.Count == MaxItems)
            {
                // check to see how many notified items are removed on each update
                foreach (string notifiedItemID in NotifiedItemList)
                {
                    // This loop only logs notified IDs missing from the latest download and
                    // removes nothing.
                    bool exists = false;
                    foreach (ItemInfo item in TwitterData.items)
                    {
                        if (item.ItemID == notifiedItemID)
                        {
                            exists = true;
                            break;
                        }
                    }
                    if (!exists)
                        Logger.LogInfo("TWI REMOVE: " + notifiedItemID);
                }

                // Drops read IDs absent from the latest download, which keeps ReadItemList bounded
                // by it. For example, read {a,b,c} and download {b,c,d} leave {b,c}.
                ReadItemList.RemoveAll(notifiedItemID => TwitterData.items.Find(item => item.ItemID == notifiedItemID) == null);
            }
        }

        #endregion

        public override List<KeyValuePair<string, string>> GetInfoPairs()
        {
            List<KeyValuePair<string, string>> doc = new List<KeyValuePair<string, string>>();
            doc.Add(new KeyValuePair<string, string>(ResourceLocalizer.Translate(LStrings.Items, true), TwitterData.UnreadCount().ToString()));
            doc.Add(new KeyValuePair<string, string>(ResourceLocalizer.Translate(LStrings.LastUpdate, true), ProviderUpdateInfo.GetLastChecked().ToString()));
            return doc;
        }

        public override Bitmap GetLargeImage()
        {
            return IconCache2.GetIcon62();
        }


        public override Features GetEnabledFeatures()
        {
            Features features = Features.Open | Features.CheckNow;
            // NotifyAgain is enabled only for an enabled account with notifications on, yet
            // GetVisibleFeatures always shows it.
            if (this.Enabled && !this.DisableNotifications)
            {
                features |= Features.NotifyAgain;
            }
            if (TwitterData.UnreadCount() > 0)
            {
                features |= Features.MarkReadAll;
            }
            return features;
        }

        public override Features GetVisibleFeatures()
        {
            return GetEnabledFeatures() | Features.NotifyAgain;
        }

        public bool SupportPopup()
        {
            return true;
        }

        public override Bitmap GetSmallImage()
        {
            if (Enabled)
            {
                return IconCache2.GetIcon63();
            }
            return IconCache2.GetIcon64();
        }

        public override Bitmap GetLargeTypeImage()
        {
            if (Enabled)
            {
                return IconCache2.GetIcon62();
            }
            return IconCache2.GetIcon65();
        }

        public override string GetNodeDescription()
        {
            // The format string receives Description and the unread count as its two arguments.
            if (Enabled)
                return string.Format(ResourceStrings.GetText06(), Description, TwitterData.UnreadCount());
            else
                return Description;
        }

        public override string GetLaunchURL()
        {
            return "https://twitter.com/";
        }

        public override string GetLaunchLoginURL()
        {
            return null;
        }

        public override string GetTypeAndLabel()
        {
            return ResourceLocalizer.Translate(LStrings.Type, false) + Constants.SpaceSeparator + ResourceLocalizer.Translate(ResourceStrings.GetText42(), false);
        }

        public override string GetUserOrInfo()
        {
            return ResourceStrings.GetText42();
        }

        public override bool IsLimited()
        {
            return true;
        }

        public override string GetTypeName()
        {
            return ResourceStrings.GetText42();
        }

        public override int GetUnreadCount()
        {
            return TwitterData.UnreadCount();
        }


        /// <summary>
        /// Returns account custom parameters that are used for accessing account (typically login, password...)
        /// </summary>
        /// <remarks>Used for deciding wheter the account requires recheck after saving settings.</remarks>
        /// <returns>Account parameters string.</returns>
        public override string AccountRecheckSettings()
        {
            // A change of token or MaxItems changes this string and so triggers a recheck.
            // AccessTokenSecret is not part of it.
            return base.AccountRecheckSettings() + AccessToken + MaxItems;
        }
    }
}
