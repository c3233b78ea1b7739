// The accounts of the config: lookup, the edit session of the options (BeginEdit ... CommitEdits), check results coming in (items, unread counts, new items to the popup) and the change events.
using System;
using System.Collections.Generic;
using BelroRia;
using GmailNotifierPro;

// An account's check progress (done of total; -1 when not counting) or that the account changed.
internal sealed class CellEventArgs : EventArgs
{
    private readonly int accountId;
    private readonly int done;
    private readonly int total;

    public CellEventArgs(int accountId, int done, int total)
    {
        this.accountId = accountId;
        this.done = done;
        this.total = total;
    }

    public int GetAccountId()
    {
        return accountId;
    }
}

internal sealed class AccountManager
{
    private readonly object sync = new object();
    // copies being edited by the options, null outside an edit session
    private List<Account> editAccounts;

    public event EventHandler<CellEventArgs> AccountChanged;
    public event EventHandler<CellEventArgs> StatusChanged;

    private static List<Account> LiveAccounts
    {
        get { return GNconfig.Data.AccountList; }
    }

    public int DefaultAccountId
    {
        get { return GNconfig.Data.DefaultAccount; }
        set { GNconfig.Data.DefaultAccount = value; }
    }

    private static List<Account> Sorted(List<Account> accounts, bool alphabetic)
    {
        List<Account> result = new List<Account>(accounts);
        if (alphabetic)
        {
            result.Sort((a, b) => string.Compare(a.Description, b.Description, StringComparison.CurrentCultureIgnoreCase));
        }
        else
        {
            result.Sort((a, b) => a.Order.CompareTo(b.Order));
        }
        return result;
    }

    public List<Account> GetAccountsSorted()
    {
        lock (sync)
        {
            return Sorted(LiveAccounts, GNconfig.Data.SortAccountsAlphabetically);
        }
    }

    public Account GetAccount(int id)
    {
        lock (sync)
        {
            return LiveAccounts.Find(a => a.ID == id);
        }
    }

    public MailAccount GetDefaultMailAccount()
    {
        List<Account> accounts = GetAccountsSorted();
        return (accounts.Find(a => a.ID == DefaultAccountId) as MailAccount) ?? (accounts.Find(a => a is MailAccount && a.Enabled) as MailAccount);
    }

    public void EnableAccount(Account account)
    {
        SetEnabled(account, true);
    }

    public void DisableAccount(Account account)
    {
        SetEnabled(account, false);
    }

    private void SetEnabled(Account account, bool enabled)
    {
        account.Enabled = enabled;
        GNconfig.Save();
        if (enabled)
        {
            MainApplicationContext.GetInstance().GetPopupNotifier().QueueCheck(account, false);
        }
        RaiseAccountChanged(account.ID);
        GNconfig.TriggerChangeHint();
    }

    #region Edit session

    // Starts editing: the options work on copies until CommitEdits.
    public void BeginEdit()
    {
        lock (sync)
        {
            editAccounts = LiveAccounts.ConvertAll(a => a.Clone());
        }
    }

    private List<Account> EditList()
    {
        return editAccounts ?? LiveAccounts;
    }

    public List<Account> GetEditableAccounts(bool alphabetic)
    {
        lock (sync)
        {
            return Sorted(EditList(), alphabetic);
        }
    }

    public Account GetEditableAccount(int id)
    {
        lock (sync)
        {
            return EditList().Find(a => a.ID == id);
        }
    }

    public Account GetFirstEditableMailAccount()
    {
        return GetEditableAccounts(false).Find(a => a is MailAccount);
    }

    public bool IsDescriptionUnique(string description, int exceptId)
    {
        lock (sync)
        {
            return EditList().Find(a => a.ID != exceptId && string.Equals(a.Description, description, StringComparison.CurrentCultureIgnoreCase)) == null;
        }
    }

    // Gives the account a new id (one above every id in use) and puts it last.
    public void AddAccount(Account account)
    {
        lock (sync)
        {
            int id = 0;
            foreach (Account a in LiveAccounts)
            {
                id = Math.Max(id, a.ID);
            }
            foreach (Account a in EditList())
            {
                id = Math.Max(id, a.ID);
                account.Order = Math.Max(account.Order, a.Order + 1);
            }
            account.ID = id + 1;
            EditList().Add(account);
        }
    }

    public void UpdateAccount(Account account)
    {
        lock (sync)
        {
            List<Account> list = EditList();
            int index = list.FindIndex(a => a.ID == account.ID);
            if (index >= 0)
            {
                list[index] = account;
            }
        }
    }

    public void RemoveAccount(int id)
    {
        lock (sync)
        {
            EditList().RemoveAll(a => a.ID == id);
        }
    }

    // Applies the edited copies to the live accounts, drops the stored data of removed ones, saves and re-checks the changed ones.
    public void CommitEdits()
    {
        List<Account> changed = new List<Account>();
        List<Account> removed = new List<Account>();
        lock (sync)
        {
            if (editAccounts == null)
            {
                return;
            }
            foreach (Account edit in editAccounts)
            {
                Account live = LiveAccounts.Find(a => a.ID == edit.ID);
                if (live == null)
                {
                    LiveAccounts.Add(edit);
                    changed.Add(edit);
                }
                else if (live != edit)
                {
                    string before = live.AccountRecheckSettings();
                    live.CopyFromClone(edit);
                    live.Order = edit.Order;
                    if (before != live.AccountRecheckSettings())
                    {
                        changed.Add(live);
                    }
                }
                else
                {
                    changed.Add(live);
                }
            }
            removed = LiveAccounts.FindAll(live => editAccounts.Find(a => a.ID == live.ID) == null);
            LiveAccounts.RemoveAll(live => removed.Contains(live));
            editAccounts = null;
        }
        MainApplicationContext context = MainApplicationContext.GetInstance();
        if (removed.Count > 0)
        {
            context.GetAccountRegistry().DeleteContactsForAccounts(removed);
        }
        GNconfig.Save();
        foreach (Account account in changed)
        {
            IDataProvider provider = account as IDataProvider;
            if (provider != null && provider.GetProviderData() == null)
            {
                provider.SetProviderData(new AccountItems(account));
            }
            context.GetPopupNotifier().QueueCheck(account, false);
            RaiseAccountChanged(account.ID);
        }
        foreach (Account account in removed)
        {
            RaiseAccountChanged(account.ID);
        }
    }

    #endregion

    // A check finished: keeps its status, takes its items when it succeeded and pops up the unread ones not shown before.
    public void ApplyProviderUpdate(int accountId, ConnectionStatus2 status, AccountItems items)
    {
        Account account = GetAccount(accountId);
        if (account == null || status == null)
        {
            return;
        }
        account.ProviderUpdateInfo.CopyFrom(status);
        account.ProviderUpdateInfo.SetLastChecked(DateTime.Now);
        IDataProvider provider = account as IDataProvider;
        List<ItemInfo> newItems = new List<ItemInfo>();
        if (provider != null && items != null && status.IsConnected())
        {
            foreach (ItemInfo item in items.items)
            {
                item.SetAccountId(account.ID);
            }
            provider.SetProviderData(items);
            foreach (ItemInfo item in items.BackList())
            {
                // without popups (calendars) the notified list is the reminder window's, not the check's
                if (item.State == ItemState.Unread && provider.SupportPopup() && !provider.IsNotified(item))
                {
                    provider.SetNotified(item);
                    newItems.Add(item);
                }
            }
            provider.CleanupNotifiedList();
        }
        Logger.LogInfoI(account + ": " + account.GetUnreadCount() + " unread, " + newItems.Count + " new");
        RaiseAccountChanged(account.ID);
        if (newItems.Count > 0 && account.Enabled && !account.DisableNotifications && provider.SupportPopup())
        {
            MainApplicationContext.GetInstance().GetCommandManager().NotifyNewItems(newItems);
        }
    }

    // The newest items of the enabled accounts, at most count (the local RSS server's feed).
    public List<ItemInfo> bnp(int count)
    {
        List<ItemInfo> result = new List<ItemInfo>();
        foreach (Account account in GetAccountsSorted())
        {
            IDataProvider provider = account as IDataProvider;
            if (account.Enabled && provider != null && provider.GetProviderData() != null)
            {
                result.AddRange(provider.GetProviderData().GetViewableItems());
            }
        }
        result.Sort((a, b) => b.Issued.CompareTo(a.Issued));
        if (result.Count > count)
        {
            result.RemoveRange(count, result.Count - count);
        }
        return result;
    }

    #region Events

    public void SubscribeAccountChanged(EventHandler<CellEventArgs> handler)
    {
        AccountChanged += handler;
    }

    public void RaiseAccountChanged(int accountId)
    {
        EventHandler<CellEventArgs> handler = AccountChanged;
        if (handler != null)
        {
            handler(this, new CellEventArgs(accountId, -1, -1));
        }
    }

    public void RaiseStatusChanged(CellEventArgs progress)
    {
        EventHandler<CellEventArgs> handler = StatusChanged;
        if (handler != null)
        {
            handler(this, progress);
        }
    }

    // Items or accounts changed state (read, starred, moved): their accounts changed.
    public void RaiseSummaryChanged(FeatureProviderGroup providers)
    {
        List<int> ids = new List<int>();
        foreach (IFeatureProvider provider in providers)
        {
            if (!ids.Contains(provider.GetAccountID()))
            {
                ids.Add(provider.GetAccountID());
            }
        }
        ids.ForEach(RaiseAccountChanged);
    }

    #endregion
}
