/*
 * Keeps a password account's OAuth access and refresh tokens, its fetched G+ items and the IDs of
 * items already notified. The plaintext token properties are skipped by XML serialization.
 * PrepareSave encrypts them into the serialized Encrypted fields, and PrepareLoad decrypts them
 * back, so tokens are only usable after PrepareLoad has run. The copy constructor and
 * CopyFromClone both use the private Copy helper. The item data feeds the unread count, node
 * description and info pairs, and the notified list is checked against that data.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Drawing;
using System.Linq;
using GmailNotifierPro.Properties;


namespace GmailNotifierPro
{
    using System.Windows.Forms;

    [Serializable]
    public class GPlusAccount : PasswordAccount, IOAuthTokens, IExpiringOAuthTokens, IPopupCapable, IDataProvider
    {
        public GPlusAccount(): base()
        {
            // Item data is not serialized, so every new instance starts with an empty item set
            // owned by this account.
            GPlusData = new AccountItems(this);
            NotifiedGPlusList = new List<string>();
            SubscribeEntities = new List<GPlusEntity>();
            AccountType = AccountType.GPlus;
        }

        /// <summary>
        /// Only tokens, token dates and subscriptions come from the source through Copy; the
        /// notified list starts empty.
        /// </summary>
        public GPlusAccount(GPlusAccount copy): base(copy)
        {
            GPlusData = new AccountItems(this);
            NotifiedGPlusList = new List<string>();
            this.Copy(copy, this);
        }

        /// <summary>
        /// Serialized, so notified IDs survive a save and reload until CleanupNotifiedList or
        /// ClearNotifiedList removes them.
        /// </summary>
        public List<String> NotifiedGPlusList { get; set; }
        public List<GPlusEntity> SubscribeEntities { get; set; }
        
        /// <summary>
        /// Serialized forms of the tokens, written only by PrepareSave and read by PrepareLoad.
        /// </summary>
        public String EncryptedAccessToken { get; set; }
        public String EncryptedRefreshToken { get; set; }

        /// <summary>
        /// Not serialized and not handled by PrepareSave or PrepareLoad, so after a reload this
        /// stays null until something sets it again.
        /// </summary>
        [XmlIgnore]
        public DateTime? AccessTokenExpirationUtc { get; set; }
        [XmlIgnore]
        public DateTime? AccessTokenIssueDateUtc { get; set; }
        [XmlIgnore]
        public String AccessToken { get; set; }
        [XmlIgnore]
        public String RefreshToken { get; set; }
        [XmlIgnore]
        public AccountItems GPlusData
        { get; set; }
        [XmlIgnore]
        public String AuthorizationCode { get; set; }

        public override void PrepareLoad()
        {
            // Deserialization fills only the Encrypted fields, so this rebuilds the plaintext
            // tokens the serializer skipped.
            AccessToken = PasswordProtector.Decrypt(EncryptedAccessToken);
            RefreshToken = PasswordProtector.Decrypt(EncryptedRefreshToken);
            base.PrepareLoad();
        }

        public override void PrepareSave()
        {
            // The check looks for the suffix anywhere in User, so a name that already contains it
            // is saved unchanged; otherwise the suffix is appended before the account is written.
            if (!this.User.Contains(Resources.GetString("StringGmailAtCom", Res.Ids)))
            {
                this.User += Resources.GetString("StringGmailAtCom", Res.Ids);
            }
            // Re-encrypting on every save keeps the serialized fields in step with tokens
            // refreshed since the last load.
            EncryptedAccessToken = PasswordProtector.Encrypt(AccessToken);
            EncryptedRefreshToken = PasswordProtector.Encrypt(RefreshToken);
            base.PrepareSave();
        }        

        private void Copy(GPlusAccount from, GPlusAccount to)
        {
            to.AccessToken = from.AccessToken;
            to.RefreshToken = from.RefreshToken;
            to.EncryptedAccessToken = from.EncryptedAccessToken;
            to.EncryptedRefreshToken = from.EncryptedRefreshToken;
            to.AccessTokenExpirationUtc = from.AccessTokenExpirationUtc;
            to.AccessTokenIssueDateUtc = from.AccessTokenIssueDateUtc;
            // The list reference is assigned, not copied, so both accounts share one subscription
            // list afterwards.
            to.SubscribeEntities = from.SubscribeEntities;
        }

        public override Account Clone()
        {
            return new GPlusAccount(this);
        }

        public override void CopyFromClone(Account clone)
        {
            base.CopyFromClone(clone);
            // A clone that is not a GPlusAccount becomes null here, and Copy then fails reading
            // its tokens.
            this.Copy(clone as GPlusAccount, this);
        }

        #region IDataProvider

        public void SetProviderData(AccountItems pData)
        {
            GPlusData = pData;
        }

        public AccountItems GetProviderData()
        {
            return GPlusData;
        }

        public bool IsNotified(ItemInfo itemInfo)
        {
            return NotifiedGPlusList.Contains(itemInfo.ItemID);
        }

        public void SetNotified(ItemInfo itemInfo)
        {
            // There is no duplicate check, so an ID can be listed twice; IsNotified gives the same
            // answer either way.
            NotifiedGPlusList.Add(itemInfo.ItemID);
        }

        public void ClearNotifiedList()
        {
            NotifiedGPlusList.Clear();
        }

        public void CleanupNotifiedList()
        {
            // Drops notified IDs no longer present in the current items; with notified {a, b} and
            // items {b, c} the list becomes {b}, so it cannot grow without bound.
            NotifiedGPlusList.RemoveAll(notifiedItemID =>
                                GPlusData.items.Find(item => item.ItemID == notifiedItemID) == null
                            );
        }

        public bool SupportPopup()
        {
            return true;
        }

        #endregion

		public override List<KeyValuePair<string, string>> GetInfoPairs()
		{
			List<KeyValuePair<string, string>> retVal = new List<KeyValuePair<string, string>>();
			retVal.Add(new KeyValuePair<string, string>(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.Items, true), GPlusData.UnreadCount().ToString()));
			retVal.Add(new KeyValuePair<string, string>(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.LastUpdate, true), ProviderUpdateInfo.GetLastChecked().ToString()));
			return retVal;
		}

        public override Bitmap GetLargeImage()
        {
            return IconCache2.GetIcon26();
        }

        public override Bitmap GetLargeTypeImage()
        {
            return Enabled ? IconCache2.GetIcon26() : IconCache2.GetIcon27();
        }

        public override Features GetEnabledFeatures()
        {
            // Open and CheckNow are always enabled; NotifyAgain is added only when the account is
            // enabled and notifications are not disabled.
            Features retVal = Features.Open | Features.CheckNow;
            if (Enabled && !DisableNotifications)
            {
                retVal |= Features.NotifyAgain;
            }
            return retVal;
        }

        public override Features GetVisibleFeatures()
        {
            // NotifyAgain is always visible, even when GetEnabledFeatures leaves it out.
            Features retVal = this.GetEnabledFeatures() | Features.NotifyAgain;
            return retVal;
        }

        public override Bitmap GetSmallImage()
        {
            return Enabled ? IconCache2.GetIcon28() : IconCache2.GetIcon29();
        }

        public override string GetNodeDescription()
        {
            if (Enabled)
            {
                return String.Format(ResourceStrings.GetText06(), Description, GPlusData.UnreadCount());
            }
            else
            {
                return Description;
            }
        }

        public override String GetLaunchURL()
        {
            return Resources.GetString("StringGPlusURL", Res.Ids);
        }

        public override string GetLaunchLoginURL()
        {
            // The account's User is placed into the localized login URL template.
            return String.Format(Resources.GetString("StringGPlusLoginURL", Res.Ids), this.User);
        }

        public override string GetTypeAndLabel()
        {
            return ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.Type, false) + ": " + ResourceStrings.GetText29();
        }

        public override string GetTypeName()
        {
            return ResourceStrings.GetText29();
        }

        public override int GetUnreadCount()
        {
            return GPlusData.UnreadCount();
        }
    }
}
