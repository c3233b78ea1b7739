/*
 * Runs the dialogs that create or change a notifier account, and copies what the user entered back
 * onto the account object. AddAccount first asks for an account type through a picker, builds a
 * new account of the matching class, shows the settings dialog for that type and, on OK, copies
 * the dialog's values into the account and passes it to the shared account manager. ModifyAccount
 * follows the same branches for an existing account but calls UpdateAccount instead. Each type has
 * one private Export method that both paths use. The static EditAccount wraps ModifyAccount
 * between BeginEdit calls and commits only when the user confirmed.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using GmailNotifierPro;

/// <summary>
/// Each instance binds one owner window for the dialogs it opens; EditAccount builds a fresh one
/// per edit.
/// </summary>
internal sealed class AccountEditor
{
    /// <summary>
    /// Account store that AddAccount and ModifyAccount write to and IsLimited reads; it is taken
    /// from the application context's GetAlertManager, the same manager whose edits EditAccount
    /// begins and commits.
    /// </summary>
    private AccountManager accountManager;

    /// <summary>
    /// Passed as owner to every settings dialog so they open modal over this window; the type
    /// picker in AddAccount is shown without it.
    /// </summary>
    private Form ownerForm;

    /// <summary>
    /// Consulted only by IsLimited, to decide whether the type picker is restricted.
    /// </summary>
    private RegistrationManager registrationManager = new RegistrationManager();

    public AccountEditor(Form inF1)
    {
        // Both this manager and the owner are fixed here, so every later call works against the
        // same store.
        this.accountManager = MainApplicationContext.GetInstance().GetAlertManager();
        this.ownerForm = inF1;
    }

    /// <summary>
    /// Edits one existing account over the current active form. The return value of ModifyAccount
    /// decides whether anything is committed: any ID other than -1 counts as confirmed.
    /// </summary>
    public static void EditAccount(Account inA1)
    {
        AccountEditor inA2 = new AccountEditor(MainApplicationContext.GetInstance().GetActiveForm());
        // Both managers enter edit mode before the dialog opens, so that whatever the dialog
        // changes happens inside an open edit.
        MainApplicationContext.GetInstance().GetAlertManager().BeginEdit();
        MainApplicationContext.GetInstance().GetHotkeyManager().BeginEdit();
        // -1 comes back when the user cancelled or the account type matched no branch, and then
        // nothing is committed.
        if (inA2.ModifyAccount(inA1) != -1)
        {
            // Only the alert manager's edits are committed here; the hotkey manager's BeginEdit
            // has no matching call in this method.
            MainApplicationContext.GetInstance().GetAlertManager().CommitEdits();
            // Raised after the commit, so listeners see the stored changes.
            GNconfig.TriggerChangeHint();
        }
    }

    /// <summary>
    /// Shows the type picker and then the settings dialog for the chosen type, and adds the account
    /// only on OK. Returns the new account's ID, or -1 when a dialog was cancelled or the reported
    /// type has no branch below.
    /// </summary>
    public int AddAccount()
    {
        int num = -1;
        AccountTypePickerForm dlgAccountType = new AccountTypePickerForm();
        // The picker is restricted when IsLimited reports that an unregistered copy already holds
        // two or more limited accounts.
        dlgAccountType.SetRestricted(this.IsLimited());
        // The picker is modal; whatever type it reports afterwards drives the branches below, and
        // a type matched by none leaves num at -1.
        dlgAccountType.ShowDialog();
        // These eight mail types share one path: a MailAccount subclass edited in AccountEditForm.
        // All other types have a branch each.
        if (dlgAccountType.GetSelectedAccountType() == AccountType.GmailAtom || dlgAccountType.GetSelectedAccountType() == AccountType.GmailImap || dlgAccountType.GetSelectedAccountType() == AccountType.YahooMail || dlgAccountType.GetSelectedAccountType() == AccountType.Hotmail || dlgAccountType.GetSelectedAccountType() == AccountType.GenericImap || dlgAccountType.GetSelectedAccountType() == AccountType.GenericPop || dlgAccountType.GetSelectedAccountType() == AccountType.Exchange || dlgAccountType.GetSelectedAccountType() == AccountType.Outlook)
        {
            MailAccount mailAccount;
            // GmailAtom and GmailImap are not tested here and fall to the final else, which builds
            // a GAccount.
            if (dlgAccountType.GetSelectedAccountType() == AccountType.YahooMail)
            {
                mailAccount = new YahooAccount();
            }
            else if (dlgAccountType.GetSelectedAccountType() == AccountType.Hotmail)
            {
                mailAccount = new HotmailAccount();
            }
            else if (dlgAccountType.GetSelectedAccountType() == AccountType.GenericImap)
            {
                mailAccount = new GenericImapAccount();
            }
            else if (dlgAccountType.GetSelectedAccountType() == AccountType.GenericPop)
            {
                mailAccount = new GenericPopAccount();
            }
            else if (dlgAccountType.GetSelectedAccountType() == AccountType.Exchange)
            {
                mailAccount = new ExchangeAccount();
            }
            else if (dlgAccountType.GetSelectedAccountType() == AccountType.Outlook)
            {
                mailAccount = new OutlookAccount();
            }
            else
            {
                mailAccount = new GAccount();
            }
            // The class alone does not show the picked type (GAccount serves both Gmail types), so
            // the type is set before the form is built around the account.
            mailAccount.AccountType = dlgAccountType.GetSelectedAccountType();
            AccountEditForm dlgMailSetting = new AccountEditForm(this.ownerForm, mailAccount);
            // Only the mail form is shown with ShowDialog; the other types go through
            // NotifierPageDialog.ShowPageDialog with the same three flags.
            if (dlgMailSetting.ShowDialog(this.ownerForm) == DialogResult.OK)
            {
                // Settings are copied before AddAccount, so the manager receives a fully filled
                // account.
                this.ExportFromDlgMailSettingToMailAccount(ref mailAccount, dlgMailSetting);
                this.accountManager.AddAccount(mailAccount);
                num = mailAccount.ID;
                // If the stored default ID no longer resolves to an account, such as when this is
                // the first mail account, the new one becomes the default. Example:
                // DefaultAccountId names a removed account, GetEditableAccount returns null, and
                // the new ID replaces it. Only the mail branch does this.
                if (this.accountManager.GetEditableAccount(this.accountManager.DefaultAccountId) == null)
                {
                    this.accountManager.DefaultAccountId = mailAccount.ID;
                }
            }
        }
        else if (dlgAccountType.GetSelectedAccountType() == AccountType.GCalendar)
        {
            // Every non-mail branch below has the same shape: new account, type stamped,
            // type-specific dialog, Export, AddAccount, ID returned.
            CalAccount calAccount = new CalAccount();
            calAccount.AccountType = dlgAccountType.GetSelectedAccountType();
            CalendarAccountPanel dlgCalSetting = new CalendarAccountPanel(calAccount);
            if (NotifierPageDialog.ShowPageDialog(this.ownerForm, dlgCalSetting, false, true, true) == DialogResult.OK)
            {
                this.ExportFromDlgCalSettingToCalAccount(ref calAccount, dlgCalSetting);
                this.accountManager.AddAccount(calAccount);
                num = calAccount.ID;
            }
        }
        else if (dlgAccountType.GetSelectedAccountType() == AccountType.Feed)
        {
            FeedAccount feedAccount = new FeedAccount();
            feedAccount.AccountType = dlgAccountType.GetSelectedAccountType();
            EditFeedAccountForm dlgFeedSetting = new EditFeedAccountForm(feedAccount);
            if (NotifierPageDialog.ShowPageDialog(this.ownerForm, dlgFeedSetting, false, true, true) == DialogResult.OK)
            {
                this.ExportFromDlgFeedSettingToFeedAccount(ref feedAccount, dlgFeedSetting);
                this.accountManager.AddAccount(feedAccount);
                num = feedAccount.ID;
            }
        }
        else if (dlgAccountType.GetSelectedAccountType() == AccountType.GReader)
        {
            ReaderAccount readerAccount = new ReaderAccount();
            readerAccount.AccountType = dlgAccountType.GetSelectedAccountType();
            EditAccountForm dlgReaderSetting = new EditAccountForm(readerAccount);
            if (NotifierPageDialog.ShowPageDialog(this.ownerForm, dlgReaderSetting, false, true, true) == DialogResult.OK)
            {
                this.ExportFromDlgReaderSettingToReaderAccount(ref readerAccount, dlgReaderSetting);
                this.accountManager.AddAccount(readerAccount);
                num = readerAccount.ID;
            }
        }
        else if (dlgAccountType.GetSelectedAccountType() == AccountType.GDocs)
        {
            // Held as PasswordAccount because both DocsAccountForm and the docs Export method take
            // that base type.
            PasswordAccount passwordAccount = new DocsAccount();
            passwordAccount.AccountType = dlgAccountType.GetSelectedAccountType();
            DocsAccountForm dlgDocsSetting = new DocsAccountForm(passwordAccount);
            if (NotifierPageDialog.ShowPageDialog(this.ownerForm, dlgDocsSetting, false, true, true) == DialogResult.OK)
            {
                this.ExportFromDlgDocsSettingToDocsAccount(ref passwordAccount, dlgDocsSetting);
                this.accountManager.AddAccount(passwordAccount);
                num = passwordAccount.ID;
            }
        }
        else if (dlgAccountType.GetSelectedAccountType() == AccountType.GPlus)
        {
            GPlusAccount gPlusAccount = new GPlusAccount();
            gPlusAccount.AccountType = dlgAccountType.GetSelectedAccountType();
            // The second argument is true for a new account; ModifyAccount passes false for the
            // same editor.
            GPlusAccountEditor dlgGPlusStreamSetting = new GPlusAccountEditor(gPlusAccount, true);
            if (NotifierPageDialog.ShowPageDialog(this.ownerForm, dlgGPlusStreamSetting, false, true, true) == DialogResult.OK)
            {
                this.ExportFromDlgGPlusStreamSettingToGPlusAccount(ref gPlusAccount, dlgGPlusStreamSetting);
                this.accountManager.AddAccount(gPlusAccount);
                num = gPlusAccount.ID;
            }
        }
        else if (dlgAccountType.GetSelectedAccountType() == AccountType.Facebook)
        {
            FacebookAccount facebookAccount = new FacebookAccount();
            facebookAccount.AccountType = dlgAccountType.GetSelectedAccountType();
            FacebookAccountForm dlgFBSetting = new FacebookAccountForm(facebookAccount);
            if (NotifierPageDialog.ShowPageDialog(this.ownerForm, dlgFBSetting, false, true, true) == DialogResult.OK)
            {
                this.ExportFromDlgFbSettingToFBAccount(ref facebookAccount, dlgFBSetting);
                this.accountManager.AddAccount(facebookAccount);
                num = facebookAccount.ID;
            }
        }
        else if (dlgAccountType.GetSelectedAccountType() == AccountType.Twitter)
        {
            TwitterAccount twitterAccount = new TwitterAccount();
            twitterAccount.AccountType = dlgAccountType.GetSelectedAccountType();
            TwitterAccountEditor dlgTwitterSetting = new TwitterAccountEditor(twitterAccount);
            if (NotifierPageDialog.ShowPageDialog(this.ownerForm, dlgTwitterSetting, false, true, true) == DialogResult.OK)
            {
                this.ExportFromDlgTwitterSettingToTwitterAccount(ref twitterAccount, dlgTwitterSetting);
                this.accountManager.AddAccount(twitterAccount);
                num = twitterAccount.ID;
            }
        }
        else if (dlgAccountType.GetSelectedAccountType() == AccountType.SkyDrive)
        {
            SkyDriveAccount skyDriveAccount = new SkyDriveAccount();
            skyDriveAccount.AccountType = dlgAccountType.GetSelectedAccountType();
            SkyDriveAccountDialog dlgSkyDriveSetting = new SkyDriveAccountDialog(skyDriveAccount);
            if (NotifierPageDialog.ShowPageDialog(this.ownerForm, dlgSkyDriveSetting, false, true, true) == DialogResult.OK)
            {
                this.ExportFromDlgSkyDriveSettingToSkyDriveAccount(ref skyDriveAccount, dlgSkyDriveSetting);
                this.accountManager.AddAccount(skyDriveAccount);
                num = skyDriveAccount.ID;
            }
        }
        else if (dlgAccountType.GetSelectedAccountType() == AccountType.MicrosoftCalendar)
        {
            MicrosoftCalendarAccount microsoftCalendarAccount = new MicrosoftCalendarAccount();
            microsoftCalendarAccount.AccountType = dlgAccountType.GetSelectedAccountType();
            MicrosoftCalendarAccountSettingsForm dlgCalSettingsMSCopy = new MicrosoftCalendarAccountSettingsForm(microsoftCalendarAccount);
            if (NotifierPageDialog.ShowPageDialog(this.ownerForm, dlgCalSettingsMSCopy, false, true, true) == DialogResult.OK)
            {
                this.ExportFromDlgCalSettings_MS_copyToMicrosoftCalendarAccount(ref microsoftCalendarAccount, dlgCalSettingsMSCopy);
                this.accountManager.AddAccount(microsoftCalendarAccount);
                num = microsoftCalendarAccount.ID;
            }
        }
        else if (dlgAccountType.GetSelectedAccountType() == AccountType.Feedly)
        {
            FeedlyAccount feedlyAccount = new FeedlyAccount();
            feedlyAccount.AccountType = dlgAccountType.GetSelectedAccountType();
            FeedlyAccountForm dlgFeedlySetting = new FeedlyAccountForm(feedlyAccount);
            if (NotifierPageDialog.ShowPageDialog(this.ownerForm, dlgFeedlySetting, false, true, true) == DialogResult.OK)
            {
                this.ExportFromDlgFeedlySettingToFeedlyAccount(ref feedlyAccount, dlgFeedlySetting);
                this.accountManager.AddAccount(feedlyAccount);
                num = feedlyAccount.ID;
            }
        }
        return num;
    }

    /// <summary>
    /// Edits an existing account in place: each branch casts the account to its class, hands that
    /// same object to the dialog, and on OK writes the dialog's values into it and calls
    /// UpdateAccount. Returns the account's ID on OK, and -1 otherwise.
    /// </summary>
    public int ModifyAccount(Account inA1)
    {
        int num = -1;
        // Same eight mail types as in AddAccount, all edited with AccountEditForm.
        if (inA1.AccountType == AccountType.GmailAtom || inA1.AccountType == AccountType.GmailImap || inA1.AccountType == AccountType.YahooMail || inA1.AccountType == AccountType.Hotmail || inA1.AccountType == AccountType.GenericImap || inA1.AccountType == AccountType.GenericPop || inA1.AccountType == AccountType.Exchange || inA1.AccountType == AccountType.Outlook)
        {
            // The cast result, not a copy, goes to the form and to UpdateAccount.
            MailAccount mailAccount = inA1 as MailAccount;
            AccountEditForm dlgMailSetting = new AccountEditForm(this.ownerForm, mailAccount);
            if (dlgMailSetting.ShowDialog(this.ownerForm) == DialogResult.OK)
            {
                this.ExportFromDlgMailSettingToMailAccount(ref mailAccount, dlgMailSetting);
                this.accountManager.UpdateAccount(mailAccount);
                num = mailAccount.ID;
            }
        }
        else if (inA1.AccountType == AccountType.GCalendar)
        {
            CalAccount calAccount = inA1 as CalAccount;
            CalendarAccountPanel dlgCalSetting = new CalendarAccountPanel(calAccount);
            if (NotifierPageDialog.ShowPageDialog(this.ownerForm, dlgCalSetting, false, true, true) == DialogResult.OK)
            {
                this.ExportFromDlgCalSettingToCalAccount(ref calAccount, dlgCalSetting);
                this.accountManager.UpdateAccount(calAccount);
                num = calAccount.ID;
            }
        }
        else if (inA1.AccountType == AccountType.Feed)
        {
            FeedAccount feedAccount = inA1 as FeedAccount;
            EditFeedAccountForm dlgFeedSetting = new EditFeedAccountForm(feedAccount);
            if (NotifierPageDialog.ShowPageDialog(this.ownerForm, dlgFeedSetting, false, true, true) == DialogResult.OK)
            {
                this.ExportFromDlgFeedSettingToFeedAccount(ref feedAccount, dlgFeedSetting);
                this.accountManager.UpdateAccount(feedAccount);
                num = feedAccount.ID;
            }
        }
        else if (inA1.AccountType == AccountType.GReader)
        {
            ReaderAccount readerAccount = inA1 as ReaderAccount;
            EditAccountForm dlgReaderSetting = new EditAccountForm(readerAccount);
            if (NotifierPageDialog.ShowPageDialog(this.ownerForm, dlgReaderSetting, false, true, true) == DialogResult.OK)
            {
                this.ExportFromDlgReaderSettingToReaderAccount(ref readerAccount, dlgReaderSetting);
                this.accountManager.UpdateAccount(readerAccount);
                num = readerAccount.ID;
            }
        }
        else if (inA1.AccountType == AccountType.GDocs)
        {
            // Cast to DocsAccount but held as PasswordAccount to match the form and Export
            // signatures.
            PasswordAccount passwordAccount = inA1 as DocsAccount;
            DocsAccountForm dlgDocsSetting = new DocsAccountForm(passwordAccount);
            if (NotifierPageDialog.ShowPageDialog(this.ownerForm, dlgDocsSetting, false, true, true) == DialogResult.OK)
            {
                this.ExportFromDlgDocsSettingToDocsAccount(ref passwordAccount, dlgDocsSetting);
                this.accountManager.UpdateAccount(passwordAccount);
                num = passwordAccount.ID;
            }
        }
        else if (inA1.AccountType == AccountType.GPlus)
        {
            GPlusAccount gPlusAccount = inA1 as GPlusAccount;
            // False here where AddAccount passes true, to tell the editor that the account already
            // exists.
            GPlusAccountEditor dlgGPlusStreamSetting = new GPlusAccountEditor(gPlusAccount, false);
            if (NotifierPageDialog.ShowPageDialog(this.ownerForm, dlgGPlusStreamSetting, false, true, true) == DialogResult.OK)
            {
                this.ExportFromDlgGPlusStreamSettingToGPlusAccount(ref gPlusAccount, dlgGPlusStreamSetting);
                this.accountManager.UpdateAccount(gPlusAccount);
                num = gPlusAccount.ID;
            }
        }
        else if (inA1.AccountType == AccountType.Facebook)
        {
            FacebookAccount facebookAccount = inA1 as FacebookAccount;
            FacebookAccountForm dlgFBSetting = new FacebookAccountForm(facebookAccount);
            if (NotifierPageDialog.ShowPageDialog(this.ownerForm, dlgFBSetting, false, true, true) == DialogResult.OK)
            {
                this.ExportFromDlgFbSettingToFBAccount(ref facebookAccount, dlgFBSetting);
                this.accountManager.UpdateAccount(facebookAccount);
                num = facebookAccount.ID;
            }
        }
        else if (inA1.AccountType == AccountType.Twitter)
        {
            TwitterAccount twitterAccount = inA1 as TwitterAccount;
            TwitterAccountEditor dlgTwitterSetting = new TwitterAccountEditor(twitterAccount);
            if (NotifierPageDialog.ShowPageDialog(this.ownerForm, dlgTwitterSetting, false, true, true) == DialogResult.OK)
            {
                this.ExportFromDlgTwitterSettingToTwitterAccount(ref twitterAccount, dlgTwitterSetting);
                this.accountManager.UpdateAccount(twitterAccount);
                num = twitterAccount.ID;
            }
        }
        else if (inA1.AccountType == AccountType.SkyDrive)
        {
            SkyDriveAccount skyDriveAccount = inA1 as SkyDriveAccount;
            SkyDriveAccountDialog dlgSkyDriveSetting = new SkyDriveAccountDialog(skyDriveAccount);
            if (NotifierPageDialog.ShowPageDialog(this.ownerForm, dlgSkyDriveSetting, false, true, true) == DialogResult.OK)
            {
                this.ExportFromDlgSkyDriveSettingToSkyDriveAccount(ref skyDriveAccount, dlgSkyDriveSetting);
                this.accountManager.UpdateAccount(skyDriveAccount);
                num = skyDriveAccount.ID;
            }
        }
        else if (inA1.AccountType == AccountType.MicrosoftCalendar)
        {
            MicrosoftCalendarAccount microsoftCalendarAccount = inA1 as MicrosoftCalendarAccount;
            MicrosoftCalendarAccountSettingsForm dlgCalSettingsMSCopy = new MicrosoftCalendarAccountSettingsForm(microsoftCalendarAccount);
            if (NotifierPageDialog.ShowPageDialog(this.ownerForm, dlgCalSettingsMSCopy, false, true, true) == DialogResult.OK)
            {
                this.ExportFromDlgCalSettings_MS_copyToMicrosoftCalendarAccount(ref microsoftCalendarAccount, dlgCalSettingsMSCopy);
                this.accountManager.UpdateAccount(microsoftCalendarAccount);
                num = microsoftCalendarAccount.ID;
            }
        }
        else if (inA1.AccountType == AccountType.Feedly)
        {
            FeedlyAccount feedlyAccount = inA1 as FeedlyAccount;
            FeedlyAccountForm dlgFeedlySetting = new FeedlyAccountForm(feedlyAccount);
            if (NotifierPageDialog.ShowPageDialog(this.ownerForm, dlgFeedlySetting, false, true, true) == DialogResult.OK)
            {
                this.ExportFromDlgFeedlySettingToFeedlyAccount(ref feedlyAccount, dlgFeedlySetting);
                this.accountManager.UpdateAccount(feedlyAccount);
                num = feedlyAccount.ID;
            }
        }
        return num;
    }

    /// <summary>
    /// Fills a mail account from AccountEditForm in layers: shared fields first, then fields that
    /// depend on the account's class and on its mail server type. Later assignments can overwrite
    /// earlier ones on the same account.
    /// </summary>
    private void ExportFromDlgMailSettingToMailAccount(ref MailAccount inA1, AccountEditForm inD1)
    {
        // Common account data goes first, so the specific fields below take precedence.
        inD1.GetAccountData().ApplyTo(inA1);
        inA1.MyName = inD1.GetDisplayName();
        inA1.AutoBcc = inD1.GetServerName();
        inA1.AdvMailAccountSettings.CopyFrom(inD1.BuildAdvancedSettings());
        inA1.ListMailState = inD1.GetListState();
        // The AdvMailAccount and PopAccount branches exclude each other; an account that is
        // neither gets only the shared fields from the lines above.
        if (inA1 is AdvMailAccount)
        {
            AdvMailAccount advMailAccount = inA1 as AdvMailAccount;
            // Exchange accounts skip the folder fields; their UseCustomLabel and Label are set in
            // the ExchangeAccount branch below.
            if (!(inA1 is ExchangeAccount))
            {
                advMailAccount.UseCustomLabel = inD1.HasMailFolders();
                advMailAccount.FolderList = inD1.GetMailFolders();
            }
            // Only IMAP and Exchange server types take the two count values, and only Atom takes
            // the default folder; other server types get neither.
            if (advMailAccount.GetMailServerType() == MailServerType.IMAP || advMailAccount.GetMailServerType() == MailServerType.Exchange)
            {
                advMailAccount.KeepReadDays = inD1.GetUnreadCount();
                advMailAccount.KeepUnreadDays = inD1.GetTotalCount();
            }
            else if (advMailAccount.GetMailServerType() == MailServerType.Atom)
            {
                advMailAccount.Label = inD1.GetDefaultFolder();
            }
        }
        else if (inA1 is PopAccount)
        {
            (inA1 as PopAccount).MaxNumberOfMail = inD1.GetPopCount();
        }
        // Because of the else, an account that implements IServerEndpoint never reaches the
        // Exchange branch, so only accounts without that interface get Exchange settings.
        if (inA1 is IServerEndpoint)
        {
            IServerEndpoint serverEndpoint = inA1 as IServerEndpoint;
            serverEndpoint.IncomingServerSettings = inD1.GetIncomingSettings();
        }
        else if (inA1 is ExchangeAccount)
        {
            ExchangeAccount exchangeAccount = inA1 as ExchangeAccount;
            exchangeAccount.ExchangeServerSettings = inD1.GetExchangeSettings();
            exchangeAccount.Label = inD1.GetExchangeUrl();
            exchangeAccount.UseCustomLabel = inD1.IsExchangeSecure();
        }
    }

    /// <summary>
    /// A Google Calendar account takes the shared settings, then its calendar ID and whether a
    /// custom one is used.
    /// </summary>
    private void ExportFromDlgCalSettingToCalAccount(ref CalAccount inA1, CalendarAccountPanel inD1)
    {
        inD1.GetAccountSettings().ApplyTo(inA1);
        inA1.CalendarId = inD1.GetCalendarId();
        inA1.UseCustomCalendarId = inD1.UsesCustomCalendarId();
    }

    /// <summary>
    /// Feed accounts do not use an ApplyTo step; every field, from description to unread-count
    /// inclusion, is copied by hand from the form.
    /// </summary>
    private void ExportFromDlgFeedSettingToFeedAccount(ref FeedAccount inA1, EditFeedAccountForm inD1)
    {
        inA1.Description = inD1.GetDescription();
        inA1.URL = inD1.GetUrl();
        inA1.Enabled = inD1.IsEnabled();
        inA1.DisableNotifications = inD1.AreNotificationsDisabled();
        inA1.ThemeID = inD1.GetThemeId();
        inA1.FeedType = inD1.GetFeedType();
        inA1.NewsLanguage = inD1.GetNewsLanguage();
        inA1.NewsTopic = inD1.GetNewsTopic();
        inA1.UseCustomUpdateInterval = inD1.UsesCustomUpdateInterval();
        inA1.UpdateInterval = inD1.GetUpdateIntervalSeconds();
        inA1.ShowInNotificationArea = inD1.ShowsInNotificationArea();
        inA1.IncludeInTotalUnreadCount = inD1.IncludedInTotalUnreadCount();
    }

    /// <summary>
    /// Shared settings first, then the label choice and item limit specific to this account type.
    /// </summary>
    private void ExportFromDlgReaderSettingToReaderAccount(ref ReaderAccount inA1, EditAccountForm inD1)
    {
        inD1.GetAccountSettings().ApplyTo(inA1);
        inA1.UseCustomLabel = inD1.UseCustomLabel();
        inA1.Label = inD1.GetLabel();
        inA1.MaxItems = inD1.GetMaxItems();
    }

    /// <summary>
    /// Docs accounts take only the form's shared account data.
    /// </summary>
    private void ExportFromDlgDocsSettingToDocsAccount(ref PasswordAccount inA1, DocsAccountForm inD1)
    {
        inD1.GetAccountData().ApplyTo(inA1);
    }

    /// <summary>
    /// After the shared settings, the OAuth token pair and the UTC issue and expiry times are
    /// copied together, so the stored token and its times match.
    /// </summary>
    private void ExportFromDlgGPlusStreamSettingToGPlusAccount(ref GPlusAccount inA1, GPlusAccountEditor inD1)
    {
        inD1.GetSettings().ApplyTo(inA1);
        inA1.AccessToken = inD1.GetAccessToken();
        inA1.RefreshToken = inD1.GetRefreshToken();
        inA1.AccessTokenExpirationUtc = inD1.GetAccessTokenExpiration();
        inA1.AccessTokenIssueDateUtc = inD1.GetAccessTokenIssueDate();
        inA1.SubscribeEntities = inD1.GetSubscribeEntities();
    }

    /// <summary>
    /// Shared settings plus the event types the user ticked.
    /// </summary>
    private void ExportFromDlgFbSettingToFBAccount(ref FacebookAccount inA1, FacebookAccountForm inD1)
    {
        inD1.GetEditedSettings().ApplyTo(inA1);
        inA1.EventTypes = inD1.GetSelectedEventTypes();
    }

    /// <summary>
    /// SkyDrive needs only the dialog's settings object.
    /// </summary>
    private void ExportFromDlgSkyDriveSettingToSkyDriveAccount(ref SkyDriveAccount inA1, SkyDriveAccountDialog inD1)
    {
        inD1.GetSettings().ApplyTo(inA1);
    }

    /// <summary>
    /// The Microsoft calendar form's settings object carries everything the account stores.
    /// </summary>
    private void ExportFromDlgCalSettings_MS_copyToMicrosoftCalendarAccount(ref MicrosoftCalendarAccount inA1, MicrosoftCalendarAccountSettingsForm inD1)
    {
        inD1.GetSettings().ApplyTo(inA1);
    }

    /// <summary>
    /// Same pattern as the reader account: shared settings, then label choice and item limit.
    /// </summary>
    private void ExportFromDlgFeedlySettingToFeedlyAccount(ref FeedlyAccount inA1, FeedlyAccountForm inD1)
    {
        inD1.BuildSettings().ApplyTo(inA1);
        inA1.UseCustomLabel = inD1.UseCustomLabel();
        inA1.Label = inD1.GetLabel();
        inA1.MaxItems = inD1.GetMaxItems();
    }

    /// <summary>
    /// Like the feed method, no ApplyTo step; each field including MaxItems is copied by hand from
    /// the editor.
    /// </summary>
    private void ExportFromDlgTwitterSettingToTwitterAccount(ref TwitterAccount inA1, TwitterAccountEditor inD1)
    {
        inA1.Description = inD1.GetDescription();
        inA1.Enabled = inD1.IsEnabled();
        inA1.DisableNotifications = inD1.GetDisableNotifications();
        inA1.ThemeID = inD1.GetThemeId();
        inA1.UseCustomUpdateInterval = inD1.UseCustomUpdateInterval();
        inA1.UpdateInterval = inD1.GetUpdateInterval();
        inA1.ShowInNotificationArea = inD1.ShowInNotificationArea();
        inA1.IncludeInTotalUnreadCount = inD1.IncludeInTotalUnreadCount();
        inA1.MaxItems = inD1.GetMaxItems();
    }

    /// <summary>
    /// Decides whether the type picker should be restricted by counting the current accounts whose
    /// own IsLimited is true. Registered copies are never restricted. Example: unregistered with
    /// two limited accounts gives true; with one gives false.
    /// </summary>
    private bool IsLimited()
    {
        bool flag = false;
        int num = 0;
        List<Account> accounts = this.accountManager.GetEditableAccounts(true);
        foreach (Account account in accounts)
        {
            if (account.IsLimited())
            {
                num++;
            }
        }
        // Both conditions must hold; the threshold of two is inclusive.
        if (!this.registrationManager.IsRegistered() && num >= 2)
        {
            flag = true;
        }
        return flag;
    }
}
