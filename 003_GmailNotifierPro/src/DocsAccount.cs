// A Google Drive (Docs) account signed in by OAuth: notifies of changed documents, except those on its ignore list.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;

namespace GmailNotifierPro
{
    [Serializable]
    public class DocsAccount : PasswordAccount, IOAuthTokens, IExpiringOAuthTokens, IIgnoreList, IDataProvider
    {
        public DocsAccount()
        {
            AccountType = AccountType.GDocs;
            DocsData = new AccountItems(this);
            NotifiedDocsList = new List<string>();
            IgnoreDocsList = new List<string>();
        }

        public DocsAccount(DocsAccount copy) : base(copy)
        {
            DocsData = new AccountItems(this);
            NotifiedDocsList = new List<string>();
            IgnoreDocsList = new List<string>(copy.IgnoreDocsList);
            AccessToken = copy.AccessToken;
            RefreshToken = copy.RefreshToken;
            AccessTokenExpirationUtc = copy.AccessTokenExpirationUtc;
            AccessTokenIssueDateUtc = copy.AccessTokenIssueDateUtc;
        }

        public List<string> NotifiedDocsList { get; set; }
        public List<string> IgnoreDocsList { get; set; }
        public string EncryptedAccessToken { get; set; }
        public string EncryptedRefreshToken { get; set; }
        public DateTime? AccessTokenExpirationUtc { get; set; }
        public DateTime? AccessTokenIssueDateUtc { get; set; }
        [XmlIgnore]
        public string AuthorizationCode { get; set; }
        [XmlIgnore]
        public string AccessToken { get; set; }
        [XmlIgnore]
        public string RefreshToken { get; set; }
        [XmlIgnore]
        public AccountItems DocsData { get; set; }

        public override Account Clone()
        {
            return new DocsAccount(this);
        }

        public override void CopyFromClone(Account clone)
        {
            base.CopyFromClone(clone);
            DocsAccount from = (DocsAccount)clone;
            IgnoreDocsList = new List<string>(from.IgnoreDocsList);
            AccessToken = from.AccessToken;
            RefreshToken = from.RefreshToken;
        }

        public override void PrepareLoad()
        {
            AccessToken = PasswordProtector.Decrypt(EncryptedAccessToken);
            RefreshToken = PasswordProtector.Decrypt(EncryptedRefreshToken);
            base.PrepareLoad();
        }

        public override void PrepareSave()
        {
            EncryptedAccessToken = PasswordProtector.Encrypt(AccessToken);
            EncryptedRefreshToken = PasswordProtector.Encrypt(RefreshToken);
            base.PrepareSave();
        }

        public void ClearIgnoreList()
        {
            IgnoreDocsList.Clear();
        }

        #region IDataProvider

        public AccountItems GetProviderData()
        {
            return DocsData;
        }

        public void SetProviderData(AccountItems pData)
        {
            DocsData = pData;
        }

        public bool IsNotified(ItemInfo itemInfo)
        {
            return NotifiedDocsList.Contains(itemInfo.ItemID);
        }

        public void SetNotified(ItemInfo itemInfo)
        {
            NotifiedDocsList.Add(itemInfo.ItemID);
        }

        public void ClearNotifiedList()
        {
            NotifiedDocsList.Clear();
        }

        public void CleanupNotifiedList()
        {
            NotifiedDocsList.RemoveAll(id => DocsData.items.Find(item => item.ItemID == id) == null);
        }

        public bool SupportPopup()
        {
            return true;
        }

        #endregion

        public override string GetLaunchURL()
        {
            return "https://drive.google.com/";
        }

        public override string GetTypeName()
        {
            return "Google Drive";
        }

        public override Bitmap GetSmallImage()
        {
            return Enabled ? IconCache2.GetIcon35() : IconCache2.GetIcon36();
        }

        public override Bitmap GetLargeImage()
        {
            return IconCache2.GetIcon37();
        }

        public override Bitmap GetLargeTypeImage()
        {
            return Enabled ? IconCache2.GetIcon37() : IconCache2.GetIcon20();
        }

        public override string AccountRecheckSettings()
        {
            return base.AccountRecheckSettings() + AccessToken;
        }
    }
}
