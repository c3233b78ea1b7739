/*
 * Fetches calendar items for a calendar account over a date window set in configuration, sorts
 * them by start time and hands the result and a connection status to the account manager.
 * TestConnection checks credentials and retries once after refreshing authorization. SaveToAccount
 * limits non-forced refreshes of stale accounts with one IntervalTimer per account, kept in a
 * dictionary for the life of the provider. Failed fetches still reach the manager, carrying an
 * error status and no item list.
 */
using GmailNotifierPro;
using BelroRia;
using System;
using System.Collections.Generic;

internal sealed class CalendarSyncProvider : AccountEditorBase
{
    /// <summary>
    /// Taken once from the application context in the constructor; every completed fetch is
    /// reported to it through ApplyProviderUpdate.
    /// </summary>
    private AccountManager accountManager;
    /// <summary>
    /// Built on first use and then reused for every later sort; it wraps CompareByStart.
    /// </summary>
    private static Comparison<ItemInfo> startComparison;
    /// <summary>
    /// Refresh throttles keyed by GetTimer's key; entries are added but never taken out here.
    /// </summary>
    private Dictionary<string, IntervalTimer> timers = new Dictionary<string, IntervalTimer>();

    public CalendarSyncProvider()
    {
        this.accountManager = MainApplicationContext.GetInstance().GetAlertManager();
    }

    public override AuthResult TestConnection(Account account)
    {
        CalAccount calAccount = account as CalAccount;
        // Stays Error when the account is not a CalAccount, when anything throws, and when the
        // first test returns NeedRenew.
        AuthResult outcome = AuthResult.Error;
        if (calAccount != null)
        {
            try
            {
                CalendarService2 service = new CalendarService2();
                AuthResult result = service.TestConnection(calAccount);
                if (result == AuthResult.Success)
                {
                    outcome = AuthResult.Success;
                }
                else if (result != AuthResult.NeedRenew)
                {
                    // Any result other than Success or NeedRenew gets one forced authorization
                    // refresh, and the second test's result is returned as it stands.
                    service.RefreshAuthorization(calAccount, true);
                    outcome = service.TestConnection(calAccount);
                }
            }
            catch (Exception exception)
            {
                Logger.LogException(exception, true, null);
            }
        }
        return outcome;
    }

    private IntervalTimer GetTimer(CalAccount account)
    {
        // The ID text and the user name are joined with no separator, so ID 12 with user "ab"
        // gives "12ab".
        string key = account.ID.ToString() + account.User;
        if (!this.timers.ContainsKey(key))
        {
            this.timers.Add(key, new IntervalTimer(8, 0));
        }
        return this.timers[key];
    }

    public override void SaveToAccount(Account account, bool force)
    {
        CalAccount calAccount = account as CalAccount;
        if (calAccount != null)
        {
            // A forced call, or an account whose update info is not stale, always fetches;
            // otherwise the account's timer decides.
            if (!force && calAccount.ProviderUpdateInfo.IsStale())
            {
                if (!this.GetTimer(calAccount).IsElapsed())
                {
                    return;
                }
            }
            try
            {
                Logger.LogInfo(StringDecoder.Decode(-870402354) + account.ToString());
                CalendarService2 service = new CalendarService2();
                ConnectionStatus2 updateStatus = new ConnectionStatus2();
                AccountItems accountUpdateInfo = new AccountItems(account);
                try
                {
                    ConnectionStatus status;
                    // DateTime.Today is midnight, so DaysAgo 3 and DaysAhead 14 give a 17-day
                    // window from midnight three days back.
                    DateTime time = DateTime.Today.AddDays((double) -GNconfig.Data.CalendarSettings.DaysAgo);
                    DateTime time2 = DateTime.Today.AddDays((double) GNconfig.Data.CalendarSettings.DaysAhead);
                    accountUpdateInfo.items = service.FetchItems(calAccount, time, time2, out status);
                    if (accountUpdateInfo.items != null)
                    {
                        // The fetched item count is stored as the account's unread count.
                        accountUpdateInfo.SetAtomUnreadCount(accountUpdateInfo.items.Count);
                        object[] o = new object[7];
                        o[0] = StringDecoder.Decode(-870402286);
                        o[1] = accountUpdateInfo.UnreadCount();
                        o[2] = StringDecoder.Decode(-870398344);
                        o[3] = time.ToShortDateString();
                        o[4] = StringDecoder.Decode(-870402253);
                        o[5] = time2.ToShortDateString();
                        o[6] = StringDecoder.Decode(-870399333);
                        Logger.LogInfoI(string.Concat(o));
                        List<ItemInfo> items = accountUpdateInfo.items;
                        if (startComparison == null)
                        {
                            startComparison = new Comparison<ItemInfo>(CompareByStart);
                        }
                        // Every item must be a CalendarItem; otherwise CompareByStart dereferences
                        // null, the sort throws, and the catch below reports an error status.
                        items.Sort(startComparison);
                    }
                    updateStatus.Update(status);
                }
                catch (Exception exception)
                {
                    Logger.LogException(exception, true, null);
                    updateStatus.UpdateStateAndError(AuthResult.Error, exception.Message);
                }
                // Runs on success and after a caught fetch failure, so the manager always receives
                // a status unless the setup above threw.
                this.accountManager.ApplyProviderUpdate(account.ID, updateStatus, accountUpdateInfo);
            }
            catch (Exception exception2)
            {
                Logger.LogException(exception2, true, null);
            }
        }
    }

    /// <summary>
    /// Earlier start times sort first; equal start times compare as 0, and List.Sort does not keep
    /// their original order.
    /// </summary>
    private static int CompareByStart(ItemInfo first, ItemInfo second)
    {
        return (first as CalendarItem).GetAppointmentStartTime().CompareTo((second as CalendarItem).GetAppointmentStartTime());
    }
}
