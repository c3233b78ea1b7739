/*
 * Builds a dialog that edits one mail account as a set of pages. Which pages it creates depends on
 * the account type and server type. Getters then read the edited values back from whichever pages
 * were created. Most getters read from one page field that exists only for some kinds of account,
 * so a caller must match the getter to the account. A value passed to SetName is stored and
 * announced to the handlers registered with AddNameChanged. The order of AddPage calls in the
 * constructor is the order in which the pages appear, and the page at index 0 gets focus when the
 * dialog is shown.
 */
using System;
using System.Windows.Forms;
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using GmailNotifierPro;
using GmailNotifierPro.Properties;
using BelroRia;

internal sealed class AccountEditForm : NotifierPageDialog {
    #region Fields

    /// <summary>
    /// Delegate list for the name-changed notification; in this class only the compare-exchange
    /// loops in AddNameChanged and RemoveNameChanged write it.
    /// </summary>
    private EventHandler name_changed;
    MailAccount account;
    private SplashView general_tab;
    private ExchangeAccountPanel exchange_tab;
    private ExchangeAccountEditor exchange_server_tab;
    private MailSettingsForm advanced_settings_tab;
    private PopSettingsPanel advanced_settings_pop_tab;
    private AutoBccSettingsPanel gmail_scopes_tab;
    private IncomingServerPanel2 incoming_server_tab;
    private SmtpSettingsForm outgoing_server_tab;
    private SignatureListPanel outgoing_server_mail_signatures_tab;
    private SenderIdentitiesForm outgoing_server_sender_identities_tab;
    /// <summary>
    /// The first page created: the general page for non-Exchange accounts, the Exchange panel
    /// otherwise. GetAccountData and GetDisplayName read from it.
    /// </summary>
    private IKeyedInfoSource selected_tab;
    /// <summary>
    /// Holds the value written by StoreName and returned by GetName.
    /// </summary>
    private string last_error;

    #endregion Fields

    #region Constructors

    public AccountEditForm(System.Windows.Forms.Form owner, MailAccount mail_account) : base(owner, (System.Type)null, 0) {
        this.InitializeComponent();
        // Runs after InitializeComponent so that the translated title replaces the title
        // InitializeComponent applies from resources.
        this.LocalizeTexts();
        this.account = mail_account;

        // Worked example: an IMAP account that implements IServerEndpoint gets general, incoming,
        // SMTP, MailSettingsForm, signatures and sender identities, six pages in all. An Exchange
        // account gets the Exchange panel, the Exchange server editor, MailSettingsForm, then the
        // incoming page if it is an IServerEndpoint, then signatures.
        if (mail_account.AccountType != AccountType.Exchange) {
            this.general_tab = new SplashView(mail_account, this);
            this.selected_tab = this.general_tab;
            this.AddPage(this.general_tab);
        }
        else {
            this.exchange_tab = new ExchangeAccountPanel(mail_account, this);
            this.selected_tab = this.exchange_tab;
            this.AddPage(this.exchange_tab);
            this.exchange_server_tab = new ExchangeAccountEditor(mail_account as ExchangeAccount);
            this.AddPage(this.exchange_server_tab);
            this.advanced_settings_tab = new MailSettingsForm(mail_account as AdvMailAccount);
            this.AddPage(this.advanced_settings_tab);
        }

        if (mail_account is IServerEndpoint) {
            this.incoming_server_tab = new IncomingServerPanel2(mail_account, this);
            this.AddPage(this.incoming_server_tab);
        }

        if (mail_account.AccountType != AccountType.Exchange) {
            this.outgoing_server_tab = new SmtpSettingsForm(mail_account, this);
            this.AddPage(this.outgoing_server_tab);
            // At most one of the three server-type pages is created. For any other server type
            // none is, so GetListState falls back to Unread and GetServerName returns null.
            if (mail_account.GetMailServerType() == MailServerType.IMAP) {
                this.advanced_settings_tab = new MailSettingsForm(mail_account as AdvMailAccount);
                this.AddPage(this.advanced_settings_tab);
            }
            else if (mail_account.GetMailServerType() == MailServerType.POP) {
                this.advanced_settings_pop_tab = new PopSettingsPanel(mail_account as PopAccount);
                this.AddPage(this.advanced_settings_pop_tab);
            }
            else if (mail_account.GetMailServerType() == MailServerType.GMAIL_API) {
                this.gmail_scopes_tab = new AutoBccSettingsPanel(mail_account as AdvMailAccount);
                this.AddPage(this.gmail_scopes_tab);
            }
        }

        // The signatures page is added for every account type, so BuildAdvancedSettings always
        // fills MailSignatureList.
        this.outgoing_server_mail_signatures_tab = new SignatureListPanel(mail_account);
        this.AddPage(this.outgoing_server_mail_signatures_tab);
        if (mail_account.AccountType != AccountType.Exchange) {
            this.outgoing_server_sender_identities_tab = new SenderIdentitiesForm(mail_account, this);
            this.AddPage(this.outgoing_server_sender_identities_tab);
        }
        this.CenterOnScreen();
    }

    #endregion Constructors

    #region Methods

    public AccountSettingsData GetAccountData()
    {
        return this.selected_tab.GetStatus();
    }

    public string GetDisplayName()
    {
        return this.selected_tab.GetKey();
    }

    /// <summary>
    /// general_tab exists only for non-Exchange accounts, so this getter and the next two expect
    /// such an account.
    /// </summary>
    public bool HasMailFolders()
    {
        return this.general_tab.bxp();
    }

    public System.Collections.Generic.List<MailFolder> GetMailFolders()
    {
        return this.general_tab.bxq();
    }

    public string GetDefaultFolder()
    {
        return this.general_tab.bxs();
    }

    /// <summary>
    /// exchange_server_tab exists only for Exchange accounts; this getter, IsExchangeSecure and
    /// GetExchangeSettings expect one.
    /// </summary>
    public string GetExchangeUrl()
    {
        return this.exchange_server_tab.GetLabel();
    }

    public bool IsExchangeSecure()
    {
        return this.exchange_server_tab.GetUseCustomLabel();
    }

    /// <summary>
    /// Checks the MailSettingsForm page before the POP page. A Gmail API account has neither page
    /// and gets Unread.
    /// </summary>
    public ListMailState GetListState()
    {
        if (this.advanced_settings_tab != null)
        {
            return this.advanced_settings_tab.GetListMailState();
        }
        else if (this.advanced_settings_pop_tab != null)
        {
            return this.advanced_settings_pop_tab.GetListMailState();
        }
        return ListMailState.Unread;
    }

    /// <summary>
    /// Returns the page's keep-read-days value. It needs advanced_settings_tab, which exists for
    /// Exchange and IMAP accounts.
    /// </summary>
    public int GetUnreadCount()
    {
        return this.advanced_settings_tab.GetKeepReadDays();
    }

    public int GetTotalCount()
    {
        return this.advanced_settings_tab.GetKeepUnreadDays();
    }

    /// <summary>
    /// Needs the POP page, which is created only for non-Exchange accounts with the POP server
    /// type.
    /// </summary>
    public int GetPopCount()
    {
        return this.advanced_settings_pop_tab.GetMaxNumberOfMail();
    }

    /// <summary>
    /// Returns the auto-BCC text from the first of the three settings pages that exists, checked in
    /// this order, and null when none was created.
    /// </summary>
    public string GetServerName()
    {
        if (this.advanced_settings_tab != null)
        {
            return this.advanced_settings_tab.GetAutoBcc();
        }
        else if (this.advanced_settings_pop_tab != null)
        {
            return this.advanced_settings_pop_tab.GetAutoBcc();
        }
        else if (this.gmail_scopes_tab != null)
        {
            return this.gmail_scopes_tab.GetAutoBcc();
        }

        return null;
    }

    public AdvMailAccountSettings BuildAdvancedSettings()
    {
        // Starts from a new settings object and fills only the parts whose pages exist. For an
        // Exchange account, SMTP and sender identities keep the values the new object starts with.
        AdvMailAccountSettings settings = new AdvMailAccountSettings();
        if (this.outgoing_server_mail_signatures_tab != null)
        {
            settings.MailSignatureList = this.outgoing_server_mail_signatures_tab.GetSignatures();                
        }

        if (this.outgoing_server_tab != null)
        {
            settings.SmtpSettings = this.outgoing_server_tab.GetSmtpSettings();
        }

        if (this.outgoing_server_sender_identities_tab != null)
        {
            settings.DefaultSenderIdentity = this.outgoing_server_sender_identities_tab.GetDefaultSenderAddress();
            settings.SenderIdentities = this.outgoing_server_sender_identities_tab.GetSenderIdentities();
        }

        return settings;
    }

    public IncomingServerSettings GetIncomingSettings()
    {
        if (this.incoming_server_tab != null)
        {
            return this.incoming_server_tab.GetIncomingSettings();
        }
        return null;
    }

    public ExchangeServerSettings GetExchangeSettings()
    {
        return this.exchange_server_tab.ReadSettings();
    }

    /// <summary>
    /// Adds a handler without a lock. It combines the handler with a snapshot of the field and
    /// swaps only if the field still holds that snapshot; otherwise it retries with the value
    /// another thread stored.
    /// </summary>
    public void AddNameChanged(EventHandler value)
    {
        EventHandler handler2;
        EventHandler handler = this.name_changed;
        do
        {
            handler2 = handler;
            EventHandler handler3 = (EventHandler)System.Delegate.Combine(handler2, value);
            handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.name_changed, handler3, handler2);
        }
        while (handler != handler2);
    }

    /// <summary>
    /// Uses the same compare-exchange loop as AddNameChanged, but removes the handler; removing a
    /// handler that was never added leaves the list unchanged.
    /// </summary>
    public void RemoveNameChanged(EventHandler value)
    {
        EventHandler handler2;
        EventHandler handler = this.name_changed;
        do
        {
            handler2 = handler;
            EventHandler handler3 = (EventHandler)System.Delegate.Remove(handler2, value);
            handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.name_changed, handler3, handler2);
        }
        while (handler != handler2);
    }

    public string GetName()
    {
        return this.last_error;
    }

    private void StoreName(string value)
    {
        this.last_error = value;
    }

    protected override void OnShown(System.EventArgs e)
    {
        base.OnShown(e);
        // The count check keeps an empty page list from throwing when index 0 is read.
        if (this.Pages.Count > 0)
        {
            this.Pages[0].Focus();
        } 
    }
    private void LocalizeTexts()
    {
        base.Text = ResourceLocalizer.Translate(LStrings.Account, false);
    }

    public void SetName(string name)
    {
        // Stores the value before raising the event so that handlers which call GetName see the
        // new value.
        this.StoreName(name);
        if (this.name_changed != null)
        {
            this.name_changed(this, System.EventArgs.Empty);
        }
    }

    public override void OnApplied() { }

    /// <summary>
    /// Layout is suspended while resources and scaling are applied, then resumed without forcing a
    /// layout pass.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountEditForm));
        this.SuspendLayout();
        resources.ApplyResources(this, StringDecoder.Decode(-870413125));
        this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Name = StringDecoder.Decode(-870420212);
        this.Text = StringDecoder.Decode(-870420188);
        this.ResumeLayout(false);
    }

    #endregion Methods
}
