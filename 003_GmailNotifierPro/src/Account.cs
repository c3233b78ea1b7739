// Base of every account: the settings kept in the XML config, the update rule and the account's features.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using GmailNotifierPro.Properties;

namespace GmailNotifierPro
{
    [Serializable]
    [XmlInclude(typeof(GAccount)), XmlInclude(typeof(YahooAccount)), XmlInclude(typeof(HotmailAccount))]
    [XmlInclude(typeof(GenericImapAccount)), XmlInclude(typeof(GenericPopAccount)), XmlInclude(typeof(OutlookAccount))]
    [XmlInclude(typeof(ExchangeAccount)), XmlInclude(typeof(FeedAccount)), XmlInclude(typeof(ReaderAccount))]
    [XmlInclude(typeof(CalAccount)), XmlInclude(typeof(MicrosoftCalendarAccount)), XmlInclude(typeof(DocsAccount))]
    [XmlInclude(typeof(GPlusAccount)), XmlInclude(typeof(FacebookAccount)), XmlInclude(typeof(TwitterAccount))]
    [XmlInclude(typeof(SkyDriveAccount)), XmlInclude(typeof(FeedlyAccount))]
    public abstract class Account : IFeatureProvider
    {
        public Account()
        {
            Enabled = true;
            ShowInNotificationArea = true;
            IncludeInTotalUnreadCount = true;
            UpdateInterval = 300;
            ProviderUpdateInfo = new ConnectionStatus2();
        }

        public Account(Account copy) : this()
        {
            ID = copy.ID;
            AccountType = copy.AccountType;
            Order = copy.Order;
            Copy(copy, this);
        }

        public int ID { get; set; }
        public AccountType AccountType { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; }
        public bool DisableNotifications { get; set; }
        public int ThemeID { get; set; }
        public bool UseCustomUpdateInterval { get; set; }
        // seconds
        public int UpdateInterval { get; set; }
        public bool ShowInNotificationArea { get; set; }
        public bool IncludeInTotalUnreadCount { get; set; }
        public int Order { get; set; }

        [XmlIgnore]
        public bool AlwaysAllowNextCheck { get; set; }
        [XmlIgnore]
        public bool UpdateAfterResume { get; set; }
        [XmlIgnore]
        public bool Updating { get; set; }
        [XmlIgnore]
        public DateTime UpdateTime { get; set; }
        [XmlIgnore]
        public bool IsSuccessfullyUpdatedAfterNotifyAgainReset { get; set; }
        [XmlIgnore]
        public ConnectionStatus2 ProviderUpdateInfo { get; set; }

        private static void Copy(Account from, Account to)
        {
            to.Description = from.Description;
            to.Enabled = from.Enabled;
            to.DisableNotifications = from.DisableNotifications;
            to.ThemeID = from.ThemeID;
            to.UseCustomUpdateInterval = from.UseCustomUpdateInterval;
            to.UpdateInterval = from.UpdateInterval;
            to.ShowInNotificationArea = from.ShowInNotificationArea;
            to.IncludeInTotalUnreadCount = from.IncludeInTotalUnreadCount;
        }

        public abstract Account Clone();

        public virtual void CopyFromClone(Account clone)
        {
            Copy(clone, this);
        }

        // Called after the account was read from the config, and before it is written.
        public virtual void PrepareLoad()
        {
        }

        public virtual void PrepareSave()
        {
        }

        // Due when it never ran, after a resume, or when its interval (own or global) has passed.
        public bool IsUpdateNeeded()
        {
            if (Updating)
                return false;
            int interval = UseCustomUpdateInterval ? UpdateInterval : GNconfig.Data.UpdateInterval;
            return UpdateAfterResume || UpdateTime == DateTime.MinValue || DateTime.Now >= UpdateTime.AddSeconds(interval);
        }

        public virtual Bitmap GetSmallImage()
        {
            return null;
        }

        public virtual Bitmap GetLargeImage()
        {
            return null;
        }

        public virtual Bitmap GetLargeTypeImage()
        {
            return GetLargeImage();
        }

        public virtual string GetLaunchURL()
        {
            return null;
        }

        public virtual string GetLaunchLoginURL()
        {
            return null;
        }

        public virtual string GetTypeName()
        {
            return AccountType.ToString();
        }

        public virtual string GetTypeAndLabel()
        {
            return ResourceLocalizer.Translate(LStrings.Type, false) + ": " + GetTypeName();
        }

        public virtual string GetUserOrInfo()
        {
            return Description;
        }

        public virtual string GetDescription()
        {
            return Description;
        }

        public virtual string GetNodeDescription()
        {
            int unread = GetUnreadCount();
            if (Enabled || unread > 0)
                return string.Format(Enabled ? ResourceStrings.GetText06() : ResourceStrings.GetText03(), Description, unread);
            return Description;
        }

        public virtual List<KeyValuePair<string, string>> GetInfoPairs()
        {
            List<KeyValuePair<string, string>> pairs = new List<KeyValuePair<string, string>>();
            pairs.Add(new KeyValuePair<string, string>(ResourceLocalizer.Translate(LStrings.Items, true), GetUnreadCount().ToString()));
            pairs.Add(new KeyValuePair<string, string>(ResourceLocalizer.Translate(LStrings.LastUpdate, true), ProviderUpdateInfo.GetLastChecked().ToString()));
            return pairs;
        }

        public virtual Features GetEnabledFeatures()
        {
            Features features = Features.Open | Features.CheckNow;
            if (Enabled && !DisableNotifications)
                features |= Features.NotifyAgain;
            return features;
        }

        public virtual Features GetVisibleFeatures()
        {
            return GetEnabledFeatures() | Features.NotifyAgain;
        }

        public virtual Features GetMultiFeatures()
        {
            return Features.None;
        }

        public int GetAccountID()
        {
            return ID;
        }

        public virtual int GetUnreadCount()
        {
            IDataProvider provider = this as IDataProvider;
            if (provider != null && provider.GetProviderData() != null)
                return provider.GetProviderData().UnreadCount();
            return 0;
        }

        // Accounts of limited kinds need the full version to be added more than once.
        public virtual bool IsLimited()
        {
            return false;
        }

        public virtual bool HasTwoColumnItems()
        {
            return false;
        }

        public virtual bool StoreDataInDB()
        {
            return false;
        }

        // The settings that, when changed by an edit, make the account be checked again.
        public virtual string AccountRecheckSettings()
        {
            return string.Concat(Enabled, DisableNotifications, UseCustomUpdateInterval, UpdateInterval);
        }

        public override string ToString()
        {
            return string.Format("{0} #{1} ({2})", AccountType, ID, Description);
        }
    }
}
