/*
 * Runs a background polling loop that checks accounts when they are due, when an immediate check
 * is requested, or when they were queued from another thread, and hands each check to a per-type
 * checker held in the fields. Start launches the loop; RequestImmediateCheck and QueueCheck feed
 * it through the shared isCheckNowPending flag and the lock-guarded pendingAccounts list. After
 * each pass the loop refreshes contacts and signatures for Google accounts on their own timers,
 * sleeps two seconds, then trims memory and saves settings at fixed intervals. CheckAccount wraps
 * every check with Updating flags and status-change events so listeners can follow progress.
 */
using BelroRia;
using GmailNotifierPro;
using GmailNotifierPro.Properties;
using System;
using System.Collections.Generic;
using System.Threading;

internal sealed class AccountUpdateScheduler
{
    /// <summary>
    /// Set by RequestImmediateCheck or at loop start; while set, every account is checked on the
    /// next pass regardless of IsUpdateNeeded or CanAutoCheck, and it is cleared only after a pass
    /// outside the startup delay.
    /// </summary>
    private bool isCheckNowPending;
    private AccountManager accountManager;
    private MainApplicationContext appContext;
    private DateTime startTime;
    /// <summary>
    /// One shared checker instance per account family; GetChecker hands these out, so each one is
    /// reused for all accounts of its types on every pass.
    /// </summary>
    private GmailProvider gmailProvider = new GmailProvider();
    private ImapMailSyncer imapMailSyncer = new ImapMailSyncer();
    private CalendarSyncProvider calendarSyncProvider = new CalendarSyncProvider();
    private FeedChecker feedChecker = new FeedChecker();
    private FeedUpdater feedUpdater = new FeedUpdater();
    private PopMailChecker popMailChecker = new PopMailChecker();
    private GPlusAccountUpdater gplusAccountUpdater = new GPlusAccountUpdater();
    private FacebookAccountChecker facebookAccountChecker = new FacebookAccountChecker();
    private TwitterAccountHandler twitterAccountHandler = new TwitterAccountHandler();
    private DocsAccountUpdater docsAccountUpdater = new DocsAccountUpdater();
    private ExchangeMailSync exchangeMailSync = new ExchangeMailSync();
    private SkyDriveSyncer skyDriveSyncer = new SkyDriveSyncer();
    private FeedlySyncProvider feedlySyncProvider = new FeedlySyncProvider();
    private MicrosoftCalendarSyncer microsoftCalendarSyncer = new MicrosoftCalendarSyncer();
    /// <summary>
    /// Accounts queued by QueueCheck from other threads, always read or changed under pendingLock;
    /// duplicates may collect here and are merged when the loop drains the list.
    /// </summary>
    private List<Account> pendingAccounts = new List<Account>();
    private object pendingLock = new object();
    /// <summary>
    /// Gate how often the contact and signature passes run at all; the per-account 24 and 12 hour
    /// limits are applied separately inside those passes.
    /// </summary>
    private IntervalTimer contactUpdateTimer = new IntervalTimer(5, 0);
    private IntervalTimer signatureUpdateTimer = new IntervalTimer(5, 0);
    /// <summary>
    /// MinValue makes the first trim due on the first maintenance call when CleanupMemory is on;
    /// CheckLoop resets it to now when cleanup is off, so the first trim then waits an hour.
    /// </summary>
    private DateTime lastMemoryCleanup = DateTime.MinValue;
    /// <summary>
    /// Starts at construction time, so the first periodic save happens about 30 minutes after
    /// creation.
    /// </summary>
    private DateTime lastSave = DateTime.Now;

    /// <summary>
    /// Takes the account manager from the application singleton, so that context must exist before
    /// the scheduler is built.
    /// </summary>
    public AccountUpdateScheduler()
    {
        appContext = MainApplicationContext.GetInstance();
        accountManager = appContext.GetAlertManager();
    }

    public void Start()
    {
        startTime = DateTime.UtcNow;
        // A background thread, so this endless loop does not keep the process alive on exit.
        System.Threading.Thread thread = new System.Threading.Thread(CheckLoop);
        thread.IsBackground = true;
        thread.Start();
    }

    /// <summary>
    /// Only sets the flag; the loop acts on it at the start of its next pass, at most one pass plus
    /// the two-second sleep later.
    /// </summary>
    public void RequestImmediateCheck()
    {
        isCheckNowPending = true;
    }

    /// <summary>
    /// Returns only when the application is restarting; each pass walks the sorted accounts, drains
    /// the queue, runs the contact and signature refreshes, sleeps, then runs maintenance.
    /// </summary>
    private void CheckLoop()
    {
        // With AutoCheckAccounts on, the first pass after the startup delay checks every account.
        if (GNconfig.Data.AutoCheckAccounts)
        {
            isCheckNowPending = true;
        }

        if (!GNconfig.Data.CleanupMemory)
        {
            lastMemoryCleanup = DateTime.Now;
        }

        // Holds ImapIdle as it was on the previous pass so that a switch from off to on can be
        // detected.
        bool wasImapIdle = GNconfig.Data.ImapIdle;

        while (true)
        {
            List<Account> accounts = accountManager.GetAccountsSorted();

            bool inStartupDelay = false;
            // Example: with AccountCheckDelay 30, passes in the first 30 seconds after Start check
            // nothing from the sorted walk and keep the pending flag set.
            if (DateTime.UtcNow < startTime.AddSeconds(GNconfig.Data.AccountCheckDelay))
            {
                inStartupDelay = true;
            }

            foreach (Account account in accounts)
            {
                if (MainApplicationContext.IsRestarting())
                {
                    break;
                }

                // Auto-check permission gates only due and IMAP-idle checks; a pending immediate
                // check ignores it.
                bool canCheck = (AppController.CanAutoCheck());

                // True only on the pass right after ImapIdle was turned on, so every IMAP mail
                // account is checked once then even if not yet due.
                bool imapIdleEnabled = GNconfig.Data.ImapIdle
                          && !wasImapIdle
                          && account is MailAccount
                          && ((MailAccount)account).GetMailServerType() == MailServerType.IMAP;

                if (isCheckNowPending || ((account.IsUpdateNeeded() || imapIdleEnabled) && canCheck))
                {
                    if (!inStartupDelay)
                    {
                        CheckAccount(account);

                        // An account just checked is dropped from the queue once, so a single
                        // queued request for it is not repeated in the same pass.
                        lock (pendingLock)
                        {
                            if (pendingAccounts.Contains(account))
                            {
                                pendingAccounts.Remove(account);
                            }
                        }
                    }
                }
            }

            wasImapIdle = GNconfig.Data.ImapIdle;

            // Clearing only outside the startup delay lets a request made during the delay survive
            // until checks can actually run.
            if (!inStartupDelay)
            {
                isCheckNowPending = false;
            }

            if (MainApplicationContext.IsRestarting())
            {
                return;
            }

            // The queue is copied with duplicates merged and cleared under the lock, and the
            // checks run outside it so QueueCheck callers are not held up by slow network calls.
            List<Account> queuedAccounts = new List<Account>();

            lock (pendingLock)
            {
                foreach (Account account in pendingAccounts)
                {
                    if (!queuedAccounts.Contains(account))
                    {
                        queuedAccounts.Add(account);
                    }
                }

                pendingAccounts.Clear();
            }

            foreach (Account account in queuedAccounts)
            {
                CheckAccount(account);
            }

            queuedAccounts.Clear();

            // Contacts are refreshed for enabled Google accounts whose last refresh is more than
            // 24 hours old, authenticating first without forcing.
            if (contactUpdateTimer.IsElapsed())
            {
                foreach (Account account in accounts)
                {
                    if (MainApplicationContext.IsRestarting())
                    {
                        break;
                    }

                    GAccount googleAccount = account as GAccount;

                    if (googleAccount != null && account.Enabled)
                    {
                        DateTime lastUpdate = googleAccount.LastContactUpdate;

                        if (lastUpdate.AddHours(24) < DateTime.Now)
                        {
                            UpdateContacts(googleAccount, true, false);
                        }
                    }
                }
            }

            // Signatures are refreshed only when UseGmailSignature is set, only for enabled Google
            // Apps accounts, and at most every 12 hours each.
            if (GNconfig.Data.UseGmailSignature && signatureUpdateTimer.IsElapsed())
            {
                foreach (Account account in accounts)
                {
                    if (MainApplicationContext.IsRestarting())
                    {
                        break;
                    }

                    GAccount googleAccount = account as GAccount;

                    if (googleAccount != null && account.Enabled && googleAccount.IsGoogleApps())
                    {
                        if (googleAccount.LastSignatureUpdate.AddHours(12) < DateTime.Now)
                        {
                            UpdateSignature(googleAccount);
                        }
                    }
                }
            }

            if (MainApplicationContext.IsRestarting())
            {
                return;
            }

            // The two-second pause between passes bounds how often accounts are polled.
            System.Threading.Thread.Sleep(2000);

            PerformMaintenance();
        }
    }

    /// <summary>
    /// Saves fetched contacts to the account registry and stamps LastContactUpdate; if requested
    /// authentication does not succeed it logs and leaves the stamp, so the 24-hour pass tries
    /// again. Exceptions are logged, not thrown.
    /// </summary>
    public void UpdateContacts(GAccount account, bool authenticate, bool force)
    {
        try
        {
            GmailApiClient client = new GmailApiClient(account);
            bool canLoad = true;

            if (authenticate || force)
            {
                AuthResult result = client.CheckAccount(account, force);
                canLoad = (result == AuthResult.Success);
            }

            if (canLoad)
            {
                List<ContactItem> contacts = client.GetContacts();
                appContext.GetAccountRegistry().SaveContacts(account, contacts);
                account.LastContactUpdate = DateTime.Now;
            }
            else
            {
                Logger.LogInfo(StringDecoder.Decode(-870413509) + account.ToString());
            }
        }
        catch (Exception e)
        {
            Logger.LogException(e, true, null);
        }
    }

    /// <summary>
    /// Replaces the account's signatures with one default signature whose HTML comes from the token
    /// service; if that request throws, the list and LastSignatureUpdate stay unchanged and the
    /// error is logged.
    /// </summary>
    public void UpdateSignature(GAccount account)
    {
        try
        {
            GoogleAppsTokenService tokenService = new GoogleAppsTokenService();
            string html = tokenService.RequestAppsToken(account);

            MailSignature signature = new MailSignature();
            signature.IsDefault = true;
            signature.Description = ResourceLocalizer.Translate(LStrings.Default, false);

            signature.HtmlBody = html;

            // Clearing first leaves exactly one signature, the default.
            account.AdvMailAccountSettings.MailSignatureList.Clear();
            account.AdvMailAccountSettings.MailSignatureList.Add(signature);

            account.LastSignatureUpdate = DateTime.Now;
        }
        catch (Exception e)
        {
            Logger.LogException(e, true, null);
        }
    }

    /// <summary>
    /// Maps each account type to its shared checker; a type not listed yields null.
    /// </summary>
    public AccountEditorBase GetChecker(Account account)
    {
        AccountEditorBase checker = null;

        if (account.AccountType == AccountType.GmailAtom)
        {
            checker = gmailProvider;
        }
        else if (
                account.AccountType == AccountType.GmailImap ||
                account.AccountType == AccountType.YahooMail ||
                account.AccountType == AccountType.Outlook ||
                account.AccountType == AccountType.GenericImap)
        {
            checker = imapMailSyncer;
        }
        else if (account.AccountType == AccountType.GCalendar)
        {
            checker = calendarSyncProvider;
        }
        else if (account.AccountType == AccountType.Feed)
        {
            checker = feedChecker;
        }
        else if (account.AccountType == AccountType.GReader)
        {
            checker = feedUpdater;
        }
        else if (account.AccountType == AccountType.Hotmail || account.AccountType == AccountType.GenericPop)
        {
            checker = popMailChecker;
        }
        else if (account.AccountType == AccountType.GDocs)
        {
            checker = docsAccountUpdater;
        }
        else if (account.AccountType == AccountType.GPlus)
        {
            checker = gplusAccountUpdater;
        }
        else if (account.AccountType == AccountType.Facebook)
        {
            checker = facebookAccountChecker;
        }
        else if (account.AccountType == AccountType.Twitter)
        {
            checker = twitterAccountHandler;
        }
        else if (account.AccountType == AccountType.Exchange)
        {
            checker = exchangeMailSync;
        }
        else if (account.AccountType == AccountType.SkyDrive)
        {
            checker = skyDriveSyncer;
        }
        else if (account.AccountType == AccountType.Feedly)
        {
            checker = feedlySyncProvider;
        }
        else if (account.AccountType == AccountType.MicrosoftCalendar)
        {
            checker = microsoftCalendarSyncer;
        }

        return checker;
    }

    /// <summary>
    /// Null accounts are ignored; alwaysAllow sets AlwaysAllowNextCheck under the same lock, which
    /// lets CheckAccount run once even on a disabled account.
    /// </summary>
    public void QueueCheck(Account account, bool alwaysAllow)
    {
        if (account != null)
        {
            lock (pendingLock)
            {
                if (alwaysAllow)
                {
                    account.AlwaysAllowNextCheck = true;
                }

                pendingAccounts.Add(account);
            }
        }
    }

    // Notify again: forgets what was already shown for the account and checks it, so its unread items pop up again.
    public void ShowAccountNotifications(Account account, bool alwaysAllow)
    {
        AppController.ClearNotifiedList(account);
        QueueCheck(account, alwaysAllow);
    }

    /// <summary>
    /// Runs the checker only for enabled accounts or those allowed one check; in every case it
    /// stamps UpdateTime, clears Updating and raises a status change.
    /// </summary>
    private void CheckAccount(Account account)
    {
        account.UpdateAfterResume = false;
        account.Updating = true;

        if (account.Enabled || account.AlwaysAllowNextCheck)
        {
            accountManager.RaiseStatusChanged(new CellEventArgs(account.ID, -1, -1));

            // The one-shot flag is read and then cleared before the check, so it covers only this
            // check.
            bool alwaysAllow = account.AlwaysAllowNextCheck;
            account.AlwaysAllowNextCheck = false;

            Logger.LogInfo(StringDecoder.Decode(-870413500) + account.ToString());
            GetChecker(account).SaveToAccount(account, alwaysAllow);
            Logger.LogInfoI(StringDecoder.Decode(-870413470) + account.ToString());
        }
        else
        {
            Logger.LogInfoI(StringDecoder.Decode(-870413416) + account.ToString());
        }

        account.UpdateTime = DateTime.Now;
        account.Updating = false;

        // Marks a successful check after a notify-again reset only when the provider reports
        // itself connected.
        if (account.ProviderUpdateInfo != null && account.ProviderUpdateInfo.IsConnected())
        {
            account.IsSuccessfullyUpdatedAfterNotifyAgainReset = true;
        }

        accountManager.RaiseStatusChanged(new CellEventArgs(account.ID, -1, -1));
    }

    public AuthResult GetCheckResult(Account account)
    {
        return GetChecker(account).TestConnection(account);
    }

    public PairList GetCheckDetails(Account account)
    {
        return GetChecker(account).CreateAccountOptions(account);
    }

    /// <summary>
    /// Trims process memory every 15 minutes with CleanupMemory on and every 60 with it off, and
    /// saves config and mail data every 30 minutes; errors are logged so the loop keeps running.
    /// </summary>
    private void PerformMaintenance()
    {
        try
        {
            if (GNconfig.Data.CleanupMemory)
            {
                // Example: with the last trim at 10:00, the next one runs on the first call after
                // 10:15.
                if (lastMemoryCleanup.AddMinutes(15).CompareTo(DateTime.Now) < 0)
                {
                    lastMemoryCleanup = DateTime.Now;
                    AppHelpers.TrimProcessMemory();
                }
            }

            if (!GNconfig.Data.CleanupMemory)
            {
                if (lastMemoryCleanup.AddMinutes(60).CompareTo(DateTime.Now) < 0)
                {
                    lastMemoryCleanup = DateTime.Now;

                    AppHelpers.TrimProcessMemory();
                }
            }

            if (lastSave.AddMinutes(30).CompareTo(DateTime.Now) < 0)
            {
                lastSave = DateTime.Now;

                GNconfig.Save();
                GNmailData.Save();
            }
        }
        catch (Exception e)
        {
            Logger.LogException(e, true, null);
        }
    }
}
