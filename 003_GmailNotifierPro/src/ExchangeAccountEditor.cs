/*
 * A Windows Forms control for editing an Exchange account's server settings, monitored label and
 * password. The constructor copies the passed account's values into the controls, then sets which
 * fields are enabled; each checkbox change reruns that same enable logic. ReadSettings builds
 * settings from whatever the controls hold right now, so validation, the test button and the
 * folder lookup all work on unsaved edits. The shown code reads the account only in the
 * constructor, and callers collect results through ReadSettings and the Get methods.
 */
using System;
using Microsoft.Exchange.WebServices.Data;
using GmailNotifierPro.Properties;
using System.Windows.Forms;
using GmailNotifierPro;
using BelroRia;

sealed partial class ExchangeAccountEditor : BaseUserControl
{
    /// <summary>
    /// Pairs each combo entry with an ExchangeVersion so the selection can be set and read as an
    /// enum value rather than as text.
    /// </summary>
    ComboBinder<ExchangeVersion> _versions;

    ExchangeAccount account;

    #region UI
    public ExchangeAccountEditor(ExchangeAccount account)
    {
        // Must run first: every control used below is created here, and the CheckedChanged
        // handlers are attached here too.
        this.InitializeComponent();

        this.account = account;

        initForm();

        // Each entry's display text is a translated prefix followed by a decoded suffix; the
        // values are five fixed ExchangeVersion members.
        _versions = new ComboBinder<ExchangeVersion>(
            cboVersion,
            new ComboItem<ExchangeVersion>(ResourceLocalizer.Translate(ResourceStrings.GetText35(), false) + StringDecoder.Decode(-870421665), ExchangeVersion.Exchange2007_SP1),
            new ComboItem<ExchangeVersion>(ResourceLocalizer.Translate(ResourceStrings.GetText35(), false) + StringDecoder.Decode(-870421681), ExchangeVersion.Exchange2010),
            new ComboItem<ExchangeVersion>(ResourceLocalizer.Translate(ResourceStrings.GetText35(), false) + StringDecoder.Decode(-870421637), ExchangeVersion.Exchange2010_SP1),
            new ComboItem<ExchangeVersion>(ResourceLocalizer.Translate(ResourceStrings.GetText35(), false) + StringDecoder.Decode(-870421653), ExchangeVersion.Exchange2010_SP2),
            new ComboItem<ExchangeVersion>(ResourceLocalizer.Translate(ResourceStrings.GetText35(), false) + StringDecoder.Decode(-870421605), ExchangeVersion.Exchange2013)
            );

        txtUsername.Text = account.ExchangeServerSettings.Username;
        txtPassword.Text = account.ExchangeServerSettings.PlainPassword;
        txtDomain.Text = account.ExchangeServerSettings.Domain;
        AutoDiscoverCheckBox.Checked = account.ExchangeServerSettings.AutoDiscover;
        txtServer.Text = account.ExchangeServerSettings.ServerAddress;
        _versions.SelectValue(account.ExchangeServerSettings.ExchangeVersion);
        CustomEwsCheckBox.Checked = account.ExchangeServerSettings.CustomEws;
        CustomOwaCheckBox.Checked = account.ExchangeServerSettings.CustomOwa;
        txtEWSAddress.Text = account.ExchangeServerSettings.EwsAddress;
        txtOWAAddress.Text = account.ExchangeServerSettings.OwaAddress;
        CustomLabelCheckBox.Checked = account.UseCustomLabel;
        cboCustomLabel.Text = account.Label;

        // Needed even though setting Checked fires the handlers: a checkbox that stays unchecked
        // raises no CheckedChanged event, so without this call the enabled states would never be
        // set.
        initControls();
    }

    void initForm()
    {
        // Runs before the explicit assignments below, so those assignments take precedence for the
        // controls they set.
        ResourceLocalizer.ApplyControlTranslations(this);

        this.Text = ResourceLocalizer.Translate(LStrings.ExchangeServer, false);
        titleLabel.Text = ResourceLocalizer.Translate(LStrings.ExchangeServer, false);
        ServerLabel.Text = ResourceLocalizer.Translate(LStrings.Server, false);
        UsernameLabel.Text = ResourceLocalizer.Translate(LStrings.Username, false);
        PasswordLabel.Text = ResourceLocalizer.Translate(LStrings.Password, false);
        DomainLabel.Text = ResourceLocalizer.Translate(LStrings.Domain, false);
        AutoDiscoverCheckBox.Text = ResourceLocalizer.Translate(LStrings.AutoDiscover, false);
        ServerVersionLabel.Text = ResourceLocalizer.Translate(LStrings.ServerVersion, false);
        CustomEwsCheckBox.Text = ResourceLocalizer.Translate(LStrings.CustomEWSAddress, false);
        CustomOwaCheckBox.Text = ResourceLocalizer.Translate(LStrings.CustomOWAAddress, false);
        CustomLabelCheckBox.Text = ResourceLocalizer.Translate(LStrings.EditAccountMonitorCustomLabel, false);

        TestSettingsButton.Text = ResourceLocalizer.Translate(LStrings.EditAccountTestSettings, false);
    }

    void initControls()
    {
        // Example: with AutoDiscover and Custom EWS both checked, the server and EWS boxes are
        // disabled. The OWA box depends only on its own checkbox.
        txtServer.Enabled = !AutoDiscoverCheckBox.Checked;
        txtEWSAddress.Enabled = CustomEwsCheckBox.Checked && !AutoDiscoverCheckBox.Checked;
        txtOWAAddress.Enabled = CustomOwaCheckBox.Checked;
        cboCustomLabel.Enabled = CustomLabelCheckBox.Checked;
    }

    #region Events
    void OnCheckedChanged(object sender, EventArgs e)
    {
        this.initControls();
    }
    #endregion
    #endregion

    #region IEditAccountStep Members
    /// <summary>
    /// Any one empty required field shows a single error dialog and returns false. Trim makes
    /// whitespace-only input count as empty, and Domain is never required. The EWS test reads the
    /// checkbox directly, so an empty EWS address fails even while AutoDiscover has disabled that
    /// box.
    /// </summary>
    public override bool IsPresentable()
    {
        bool validData = true;

        ExchangeServerSettings settings = this.ReadSettings();
        if ( (settings.ServerAddress.Trim().Length == 0 && !settings.AutoDiscover) ||
                (CustomEwsCheckBox.Checked && settings.EwsAddress.Trim().Length == 0) ||
                (CustomOwaCheckBox.Checked && settings.OwaAddress.Trim().Length == 0) ||
                (settings.Username.Trim().Length == 0) ||
                (settings.PlainPassword.Trim().Length == 0))
        {
            MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.ErrorNotAllFields, false), null);
            validData = false;
        }

        return validData;
    }

    public string GetPassword()
    {
        return txtPassword.Text;
    }

    public string GetLabel()
    {
        return cboCustomLabel.Text;
    }

    public bool GetUseCustomLabel()
    {
        return CustomLabelCheckBox.Checked;
    }

    /// <summary>
    /// Returns a new object on every call, with text copied untrimmed, including text from boxes
    /// that are currently disabled.
    /// </summary>
    public ExchangeServerSettings ReadSettings()
    {
        ExchangeServerSettings exchangeSettings = new ExchangeServerSettings();

        exchangeSettings.Username = txtUsername.Text;
        exchangeSettings.PlainPassword = txtPassword.Text;
        exchangeSettings.Domain = txtDomain.Text;
        exchangeSettings.AutoDiscover = AutoDiscoverCheckBox.Checked;
        exchangeSettings.ServerAddress = txtServer.Text;
        exchangeSettings.ExchangeVersion = _versions.GetSelectedValue();
        exchangeSettings.CustomEws = CustomEwsCheckBox.Checked;
        exchangeSettings.CustomOwa = CustomOwaCheckBox.Checked;
        exchangeSettings.EwsAddress = txtEWSAddress.Text;
        exchangeSettings.OwaAddress = txtOWAAddress.Text;

        return exchangeSettings;
    }

    #endregion

    /// <summary>
    /// Tests the current, unsaved form values through a temporary account. The check runs
    /// synchronously on the UI thread, so the form stays blocked under the wait cursor until the
    /// result arrives.
    /// </summary>
    void btnEWSTest_Click(object sender, EventArgs e)
    {
        ExchangeAccount acc = new ExchangeAccount()
        {
            AccountType = AccountType.Exchange, ExchangeServerSettings = this.ReadSettings()
        };
        AccountUpdateScheduler scheduler = MainApplicationContext.GetInstance().GetPopupNotifier();
        AuthResult res;

        using (new WaitCursor())
        {
            res = scheduler.GetCheckResult(acc);
        }

        if (res == AuthResult.OK)
        {
            MessageDialogs.ShowInformation(ResourceLocalizer.Translate(LStrings.AccountSettingsOK, false), null);
            return;
        }

        // For any result other than OK, the status text for that result is appended to the failure
        // message.
        MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.AccountSettingsNOK, false) + ConnectionStatus2.GetStatusText(res), null);
    }

    /// <summary>
    /// Does the same as OnCheckedChanged, because each checkbox can change which fields are
    /// enabled.
    /// </summary>
    void OnCustomEws_CheckedChanged(object sender, EventArgs e)
    {
        this.initControls();
    }

    void OnCustomOwa_CheckedChanged(object sender, EventArgs e)
    {
        this.initControls();
    }

    /// <summary>
    /// The label combo's DropDown handler calls this each time the list opens. It rebuilds the list
    /// from a fresh server query made with the current form values.
    /// </summary>
    PairList getMailFolders()
    {
        // This empty list is always replaced by the query result below.
        PairList folders = new PairList();

        ExchangeAccount acc = new ExchangeAccount()
        {
            AccountType = AccountType.Exchange,
            ExchangeServerSettings = this.ReadSettings()
        };
        AccountUpdateScheduler scheduler = MainApplicationContext.GetInstance().GetPopupNotifier();

        using (new WaitCursor())
        {
            folders = scheduler.GetCheckDetails(acc);
        }

        return folders;
    }
}
