/*
 * Represents a calendar account whose OAuth tokens are held in plain form in memory and encrypted
 * form for serialization. PrepareSave encrypts AccessToken and RefreshToken into the Encrypted
 * properties before the base save. PrepareLoad decrypts them again before the base load. Expiry
 * dates and the authorization code are XmlIgnore and are not persisted. Clone and CopyFromClone
 * let edits made on a copy be applied back.
 */
using GmailNotifierPro.Properties;
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace GmailNotifierPro
{
    [Serializable]
    public class MicrosoftCalendarAccount : GenericCalendarAccount, IOAuthTokens, IExpiringOAuthTokens
    {
        public MicrosoftCalendarAccount()
        {
            AccountType = AccountType.MicrosoftCalendar;
        }

        public MicrosoftCalendarAccount(MicrosoftCalendarAccount copy) : base(copy)
        {
            Copy(copy, this);
        }

        /// <summary>
        /// Of the token properties, only these two encrypted strings are serialized; the plain
        /// values below are rebuilt from them in PrepareLoad.
        /// </summary>
        public string EncryptedAccessToken { get; set; }
        public string EncryptedRefreshToken { get; set; }
        [XmlIgnore]
        public DateTime? AccessTokenExpirationUtc { get; set; }
        [XmlIgnore]
        public DateTime? AccessTokenIssueDateUtc { get; set; }
        [XmlIgnore]
        public string AuthorizationCode { get; set; }
        [XmlIgnore]
        public string AccessToken { get; set; }
        [XmlIgnore]
        public string RefreshToken { get; set; }

        /// <summary>
        /// Decrypting first makes the plain tokens available before base.PrepareLoad runs.
        /// </summary>
        public override void PrepareLoad()
        {
            AccessToken = PasswordProtector.Decrypt(EncryptedAccessToken);
            RefreshToken = PasswordProtector.Decrypt(EncryptedRefreshToken);

            base.PrepareLoad();
        }

        /// <summary>
        /// This must run before serialization, or the Encrypted properties keep their older values.
        /// </summary>
        public override void PrepareSave()
        {
            EncryptedAccessToken = PasswordProtector.Encrypt(AccessToken);
            EncryptedRefreshToken = PasswordProtector.Encrypt(RefreshToken);

            base.PrepareSave();
        }

        /// <summary>
        /// This copies only this class's token fields; the base fields come from the base copy
        /// constructor or base.CopyFromClone.
        /// </summary>
        private void Copy(MicrosoftCalendarAccount from, MicrosoftCalendarAccount to)
        {
            to.AccessToken = from.AccessToken;
            to.RefreshToken = from.RefreshToken;
            to.AccessTokenExpirationUtc = from.AccessTokenExpirationUtc;
            to.AccessTokenIssueDateUtc = from.AccessTokenIssueDateUtc;
            to.AuthorizationCode = from.AuthorizationCode;
        }

        public override Account Clone()
        {
            return new MicrosoftCalendarAccount(this);
        }

        public override void CopyFromClone(Account clone)
        {
            base.CopyFromClone(clone);

            // If clone is not a MicrosoftCalendarAccount, the as cast yields null and Copy throws
            // when it reads from it.
            Copy(clone as MicrosoftCalendarAccount, this);
        }

        public override Bitmap GetSmallImage()
        {
            // The small icon changes with Enabled, while GetLargeImage below always returns the
            // same icon.
            if (Enabled)
                return IconCache2.GetIcon68();
            else
                return IconCache2.GetIcon69();
        }

        public override Bitmap GetLargeTypeImage()
        {
            if (Enabled)
                return IconCache2.GetIcon66();
            else
                return IconCache2.GetIcon67();
        }

        public override Bitmap GetLargeImage()
        {
            return IconCache2.GetIcon66();
        }

        public override string GetLaunchURL()
        {
            return "https://mail.outlook.com/mail/deeplink/startcalendar";
        }

        public override string GetLaunchLoginURL()
        {
            // A null result means this account type has no login URL.
            return null;
        }

        public override string GetTypeAndLabel()
        {
            string s = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.Type, false) + ": " + ResourceStrings.GetText36();

            return s;
        }

        public override string GetUserOrInfo()
        {
            return ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.MicrosoftCalendarAccount, false);
        }

        public override string GetTypeName()
        {
            return ResourceStrings.GetText36();
        }

        public override string AccountRecheckSettings()
        {
            // The access token is appended to the base string, so a changed token yields a
            // different result.
            return base.AccountRecheckSettings() + AccessToken;
        }
    }
}
