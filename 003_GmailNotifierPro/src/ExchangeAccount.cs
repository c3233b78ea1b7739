/*
 * Holds an account that talks to an Exchange server. Each account owns its own
 * ExchangeServerSettings object, which it creates on construction and copies value by value when
 * cloned or when an edited clone is written back, so a clone never shares the original's settings
 * instance. The settings drive the derived EWS and OWA addresses. Mail actions are not run here:
 * AsyncCommand hands them to the application's ActionQueue for background processing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using BelroRia;

namespace GmailNotifierPro
{
    [Serializable]
    public class ExchangeAccount : AdvMailAccount, IDataProvider
    {
        /// <summary>
        /// Init runs after the base constructor, so a new account starts with a non-null settings
        /// object.
        /// </summary>
        public ExchangeAccount() : base()
        {
            Init();
        }

        /// <summary>
        /// Init gives this copy its own settings object before Copy fills it, so editing the copy's
        /// settings leaves the source's untouched.
        /// </summary>
        public ExchangeAccount(ExchangeAccount copy)
            : base(copy)
        {
            Init();
            Copy(copy, this);
        }

        public ExchangeServerSettings ExchangeServerSettings { get; set; }

        private void Init()
        {
            ExchangeServerSettings = new ExchangeServerSettings();
        }

        /// <summary>
        /// Only the Exchange settings are copied here; other account values are left to the base
        /// constructor or base.CopyFromClone. The from argument must not be null, because its
        /// settings are read directly.
        /// </summary>
        private void Copy(ExchangeAccount from, ExchangeAccount to)
        {
            ExchangeServerSettings.CopyFrom(from.ExchangeServerSettings);
        }

        public override Account Clone()
        {
            return new ExchangeAccount(this);
        }

        /// <summary>
        /// The clone must be an ExchangeAccount, since any other type reaches Copy as null.
        /// </summary>
        public override void CopyFromClone(Account clone)
        {
            base.CopyFromClone(clone);
            Copy(clone as ExchangeAccount, this);
        }

        public override Bitmap GetSmallImage()
        {
            return Enabled ? IconCache2.GetIcon30() : IconCache2.GetIcon31();
        }

        public override Bitmap GetLargeTypeImage()
        {
            return Enabled ? IconCache2.GetIcon32() : IconCache2.GetIcon33();
        }

        public override Bitmap GetLargeImage()
        {
            return IconCache2.GetIcon32();
        }

        /// <summary>
        /// The launch address is the OWA page, rebuilt from the current settings on each call.
        /// </summary>
        public override string GetLaunchURL()
        {
            return GetEffectiveOwaUrl();
        }

        public override string GetLaunchLoginURL()
        {
            return null;
        }

        public override string GetTypeName()
        {
            return ResourceStrings.GetText35();
        }

        public override MailServerType GetMailServerType()
        {
            return MailServerType.Exchange;
        }

        public string GetEffectiveEwsUrl()
        {
            string res = string.Empty;
            if (ExchangeServerSettings.CustomEws)
            {
                res = ExchangeServerSettings.EwsAddress;
                if (!res.EndsWith(@"/EWS/Exchange.asmx"))
                    res = string.Concat(res, @"/EWS/Exchange.asmx");
                if (!res.StartsWith(@"https://", StringComparison.OrdinalIgnoreCase))
                    res = string.Concat(@"https://", res);
            }
            else
            {
                res = string.Format(@"https://{0}/EWS/Exchange.asmx", ExchangeServerSettings.ServerAddress);
            }
            return res;
        }

        /// <summary>
        /// Uses the same scheme completion as GetEffectiveEwsUrl, but no path is appended to a
        /// custom OWA address.
        /// </summary>
        public string GetEffectiveOwaUrl()
        {
            string res = string.Empty;
            if (ExchangeServerSettings.CustomOwa)
            {
                res = ExchangeServerSettings.OwaAddress;
                if (!res.StartsWith(@"https://", StringComparison.OrdinalIgnoreCase))
                    res = string.Concat(@"https://", res);
            }
            else
            {
                res = string.Format(@"https://{0}/owa", ExchangeServerSettings.ServerAddress);
            }
            return res;
        }

        /// <summary>
        /// Returns false and queues nothing for a null or empty list. Otherwise it returns true
        /// once the command is queued, so true means accepted for background work, not finished.
        /// </summary>
        public override bool AsyncCommand(List<MailInfo> miList, MailAction commandType, string targetFolder = null, MailInfo uploadMessage = null, IItemHandler statusCallback = null)
        {
            bool res = false;
            if (miList != null && miList.Count > 0)
            {
                AccountUpdateScheduler scheduler = MainApplicationContext.GetInstance().GetPopupNotifier();
                scheduler.GetChecker(this);
                List<string> itemIDs = new List<string>();
                foreach (MailInfo mi in miList)
                    itemIDs.Add(mi.ItemID);

                Logger.LogMessage(string.Format("ExchangeAccount::AsyncCommand:\nCommand type: {0}\nMail account: {1}\nEwsItemIDs: {2}", 
                    commandType.ToString(), 
                    ToString(), 
                    AppHelpers.JoinList(itemIDs, true)));

                ActionQueue actionQueue = MainApplicationContext.GetInstance().GetSessionState();
                SyncTarget cmData = new SyncTarget();
                cmData.SetAccount(this);
                cmData.SetLabels(itemIDs);
                cmData.SetSettings(commandType);
                actionQueue.AddBackgroundCommand(cmData);
                res = true;
            }
            return res;
        }
    }
}
