// A Google Calendar account signed in by OAuth; its tokens are kept encrypted, the calendar is the user's or a chosen one.
using System;
using System.Drawing;
using System.Xml.Serialization;

namespace GmailNotifierPro
{
    [Serializable]
    public class CalAccount : GenericCalendarAccount, IOAuthTokens, IExpiringOAuthTokens
    {
        public CalAccount()
        {
            AccountType = AccountType.GCalendar;
        }

        public CalAccount(CalAccount copy) : base(copy)
        {
            Copy(copy, this);
        }

        public string CalendarId { get; set; }
        public bool UseCustomCalendarId { get; set; }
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

        private static void Copy(CalAccount from, CalAccount to)
        {
            to.CalendarId = from.CalendarId;
            to.UseCustomCalendarId = from.UseCustomCalendarId;
            to.AccessToken = from.AccessToken;
            to.RefreshToken = from.RefreshToken;
            to.AccessTokenExpirationUtc = from.AccessTokenExpirationUtc;
            to.AccessTokenIssueDateUtc = from.AccessTokenIssueDateUtc;
            to.AuthorizationCode = from.AuthorizationCode;
        }

        public override Account Clone()
        {
            return new CalAccount(this);
        }

        public override void CopyFromClone(Account clone)
        {
            base.CopyFromClone(clone);
            Copy((CalAccount)clone, this);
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

        public override string GetLaunchURL()
        {
            return "https://calendar.google.com/calendar/";
        }

        public override string GetTypeName()
        {
            return "Google Calendar";
        }

        public override Bitmap GetSmallImage()
        {
            return Enabled ? IconCache2.GetIcon38() : IconCache2.GetIcon34();
        }

        public override Bitmap GetLargeImage()
        {
            return IconCache2.GetIcon39();
        }

        public override Bitmap GetLargeTypeImage()
        {
            return Enabled ? IconCache2.GetIcon39() : IconCache2.GetIcon40();
        }

        public override string AccountRecheckSettings()
        {
            return base.AccountRecheckSettings() + AccessToken + UseCustomCalendarId + CalendarId;
        }
    }
}
