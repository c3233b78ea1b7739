using System;
using System.Collections.Generic;
using System.Drawing;
using GmailNotifierPro.Properties;
using BelroRia;

namespace GmailNotifierPro
{
    /// <summary>
    /// Represents a SkyDrive account.
    /// </summary>
    [Serializable]
    public class SkyDriveAccount : Account, IOAuthTokens, IExpiringOAuthTokens, IIgnoreList, IDataProvider
    {
        #region Initialization

        /// <summary>
        /// Default constructor for XML deserialization.
        /// </summary>
        public SkyDriveAccount()
        {
            DocsData = new AccountItems(this);
            NotifiedDocsList = new List<String>();
            IgnoreDocsList = new List<String>();
            this.AccountType = AccountType.SkyDrive;
        }

        /// <summary>
        /// Cloning constructor.
        /// </summary>
        public SkyDriveAccount(SkyDriveAccount copy)
            : base(copy)
        {
            DocsData = new AccountItems(this);
            NotifiedDocsList = new List<String>();
            Copy(copy, this);
        }
        #endregion //Initialization

        /// <summary>
        /// List of already notified Docs.
        /// </summary>
        public List<string> NotifiedDocsList { get; set; }

        /// <summary>
        /// Docs list that we should not be stored in tray.
        /// </summary>
        public List<string> IgnoreDocsList { get; set; }

        /// <summary>
        /// Gets or sets encrypted OAuth access token.
        /// </summary>
        public string EncryptedAccessToken { get; set; }

        /// <summary>
        /// Gets or sets encrypted OAuth refresh token.
        /// </summary>
        public string EncryptedRefreshToken { get; set; }
        public DateTime? AccessTokenExpirationUtc { get; set; }
        public DateTime? AccessTokenIssueDateUtc { get; set; }
        #region Public Properties (XmlIgnored)

        /// <summary>
        /// Contains associated account items.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public AccountItems DocsData { get; set; }

        /// <summary>
        /// Gets or sets OAuth authorization code.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string AuthorizationCode { get; set; }

        /// <summary>
        /// Gets or sets OAuth access token.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string AccessToken { get; set; }

        /// <summary>
        /// Gets or sets OAuth refresh token.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public string RefreshToken { get; set; }

        #endregion //Public Properties (XmlIgnored)

        #region Public Methods

        /// <summary>
        /// Prepares this instance to be loaded (decrypts stored tokens).
        /// </summary>
        public override void PrepareLoad()
        {
            AccessToken = PasswordProtector.Decrypt(EncryptedAccessToken);
            RefreshToken = PasswordProtector.Decrypt(EncryptedRefreshToken);

            base.PrepareLoad();
        }

        /// <summary>
        /// Prepares to save (encrypts tokens).
        /// </summary>
        public override void PrepareSave()
        {
            EncryptedAccessToken = PasswordProtector.Encrypt(AccessToken);
            EncryptedRefreshToken = PasswordProtector.Encrypt(RefreshToken);

            base.PrepareSave();
        }


        #endregion //PublicMethods

        #region Copy & Clone

        /// <summary>
        /// Copies SkyDrive specific members from one instance to another.
        /// </summary>
        /// <param name="from">Source instance.</param>
        /// <param name="to">Destination instance.</param>
        private void Copy(SkyDriveAccount from, SkyDriveAccount to)
        {
            to.IgnoreDocsList = from.IgnoreDocsList;
            to.AccessToken = from.AccessToken;
            to.RefreshToken = from.RefreshToken;
        }


        /// <summary>
        /// Clones *this* instance.
        /// </summary>
        /// <returns>Newly created cloned *Account* instance.</returns>
        public override Account Clone()
        {
            return new SkyDriveAccount(this);
        }


        /// <summary>
        /// Copies only provider specific members.
        /// </summary>
        /// <param name="clone">Clone that should be used as a source.</param>
        public override void CopyFromClone(Account clone)
        {
            base.CopyFromClone(clone);  // copy members from base class
            Copy(clone as SkyDriveAccount, this); // copy members from derived class
        }
        #endregion //Copy & Clone

        #region IDataProvider Members

        /// <summary>
        /// Sets *DataProvider* data.
        /// </summary>
        /// <param name="pData">Data to set.</param>
        public void SetProviderData(AccountItems pData)
        {
            this.DocsData = pData;
        }

        /// <summary>
        /// Gets *DataProvider* data.
        /// </summary>
        /// <returns>DataProvider* data</returns>
        public AccountItems GetProviderData()
        {
            return DocsData;
        }


        /// <summary>
        /// Checks if item is already notified.
        /// </summary>
        /// <param name="itemInfo">Item to check.</param>
        /// <returns>True if item is already notified, false if not.</returns>
        public bool IsNotified(ItemInfo itemInfo)
        {
            return NotifiedDocsList.Contains(itemInfo.ItemID);
        }


        /// <summary>
        /// Adds new item to the notified item list.
        /// </summary>
        /// <param name="itemInfo">Item to add.</param>
        public void SetNotified(ItemInfo itemInfo)
        {
            NotifiedDocsList.Add(itemInfo.ItemID);
        }


        /// <summary>
        /// Clears the notified item list (ie. all items are new).
        /// </summary>
        public void ClearNotifiedList()
        {
            NotifiedDocsList.Clear();
        }


        /// <summary>
        /// Removes from notified list any items that don't exist in the current data
        /// (usually those were deleted)
        /// </summary>
        public void CleanupNotifiedList()
        {
            NotifiedDocsList.RemoveAll(notifiedItemID => DocsData.items.Find(item => item.ItemID == notifiedItemID) == null);
        }
        #endregion

        public bool SupportPopup()
        {
            return true;
        }
        public override List<KeyValuePair<string, string>> GetInfoPairs()
        {
            List<KeyValuePair<string, string>> doc = new List<KeyValuePair<string, string>>();
            doc.Add(new KeyValuePair<string, string>(ResourceLocalizer.Translate(LStrings.Items, true), DocsData.UnreadCount().ToString()));
            doc.Add(new KeyValuePair<string, string>(ResourceLocalizer.Translate(LStrings.LastUpdate, true), ProviderUpdateInfo.GetLastChecked().ToString()));
            return doc;
        }

        public override Bitmap GetLargeImage()
        {
            return IconCache2.GetIcon58();
        }


        public override Bitmap GetLargeTypeImage()
        {
            if (this.Enabled)
            {
                return IconCache2.GetIcon58();
            }
            return IconCache2.GetIcon59();
        }

        public override Features GetEnabledFeatures()
        {
            Features features = Features.Open | Features.CheckNow;
            if (this.Enabled && !this.DisableNotifications)
            {
                features |= Features.NotifyAgain;
            }
            return features;
        }

        public override Features GetVisibleFeatures()
        {
            return GetEnabledFeatures() | Features.NotifyAgain;
        }

        public override Bitmap GetSmallImage()
        {
            if (Enabled)
            {
                return IconCache2.GetIcon60();
            }
            return IconCache2.GetIcon61();
        }

        public override string GetNodeDescription()
        {
            if (this.Enabled)
                return string.Format(ResourceStrings.GetText06(), this.Description, DocsData.UnreadCount());
            else
                return this.Description;
        }

        public override string GetLaunchURL()
        {
            return "https://onedrive.live.com/";
        }

        public override string GetLaunchLoginURL()
        {
            return null;
        }

        public override string GetTypeAndLabel()
        {
            string extendedDescription = ResourceLocalizer.Translate(LStrings.Type, false) + Constants.SpaceSeparator + ResourceStrings.GetText39();
            return extendedDescription;
        }

        public override string GetUserOrInfo()
        {
            return ResourceLocalizer.Translate(LStrings.SkyDriveAccount, false);
        }

        public override string GetTypeName()
        {
            return ResourceStrings.GetText39();
        }

        public override int GetUnreadCount()
        {
            return DocsData.UnreadCount();
        }
        public void ClearIgnoreList()
        {
            IgnoreDocsList.Clear();
        }
    }
}
