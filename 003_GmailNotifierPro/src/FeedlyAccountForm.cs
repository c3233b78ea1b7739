using System;
using System.Collections.Generic;

using BelroRia;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

/// <summary>
/// Settings panel of a news-reader account.
/// </summary>
internal sealed partial class FeedlyAccountForm : BaseUserControl
{
	#region Fields and Constants

	private FeedlyAccount account;

	private ThemeProvider themeProvider;

	private AccountManager accountManager;

	#endregion

	#region Constructors and Destructors

	public FeedlyAccountForm(FeedlyAccount account)
	{
		this.InitializeComponent();
		this.TranslateUi();

		this.accountManager = MainApplicationContext.GetInstance().GetAlertManager();
		this.themeProvider = MainApplicationContext.GetInstance().GetHotkeyManager();
		this.account = account;

		this.descriptionTextBox.Text = account.Description;
		this.settingsPanel.LoadAccount(
			account,
			new AccountEditControl.AccountProvider(this.CreateAccountCopy),
			new AccountEditControl.AccountSaveHandler(this.ApplyAccountChanges));
		this.CustomLabelCheckBox.Checked = account.UseCustomLabel;
		this.labelComboBox.Text = account.Label;
		this.labelComboBox.Enabled = this.CustomLabelCheckBox.Checked;
		this.maxItemsInput.Value = account.MaxItems;
	}

	#endregion

	#region Public Methods and Operators

	public AccountSettingsData BuildSettings()
	{
		AccountSettingsData settings = this.settingsPanel.CollectSettings();
		settings.SetDescription(this.descriptionTextBox.Text);
		return settings;
	}

	public bool UseCustomLabel()
	{
		return this.CustomLabelCheckBox.Checked;
	}

	public string GetLabel()
	{
		return this.labelComboBox.Text;
	}

	public int GetMaxItems()
	{
		return this.maxItemsInput.Value;
	}

	/// <summary>
	/// Creates a copy of the account that holds only its credentials.
	/// </summary>
	public Account CreateAccountCopy()
	{
		FeedlyAccount copy = new FeedlyAccount();
		copy.AccountType = this.account.AccountType;
		copy.AccessToken = this.account.AccessToken;
		copy.RefreshToken = this.account.RefreshToken;
		copy.Code = this.account.Code;
		return copy;
	}

	/// <summary>
	/// Takes over the credentials of the given account.
	/// </summary>
	public void ApplyAccountChanges(Account changed)
	{
		FeedlyAccount feedlyAccount = changed as FeedlyAccount;
		if (feedlyAccount != null)
		{
			this.account.AccessToken = feedlyAccount.AccessToken;
			this.account.RefreshToken = feedlyAccount.RefreshToken;
			this.account.Code = feedlyAccount.Code;
		}
	}

	public override bool IsPresentable()
	{
		bool valid = true;
		int accountId = 0;
		if (this.account != null)
		{
			accountId = this.account.ID;
		}

		if (this.descriptionTextBox.Text.Trim().Length == 0)
		{
			MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.ErrorNotAllFields, false), null);
			valid = false;
		}
		else if (!this.accountManager.IsDescriptionUnique(this.descriptionTextBox.Text, accountId))
		{
			MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.ErrorDescExists, false), null);
			valid = false;
		}

		return valid;
	}

	#endregion

	#region Methods

	private void TranslateUi()
	{
		ResourceLocalizer.ApplyControlTranslations(this);
		this.Text = ResourceLocalizer.Translate(LStrings.FeedlyAccount, false);
		this.TitleLabel.Text = ResourceLocalizer.Translate(LStrings.EditAccountSettings, false);
		this.DescriptionLabel.Text = ResourceLocalizer.Translate(LStrings.EditAccountDescription, false);
		this.ReAuthButton.Text = ResourceLocalizer.Translate(LStrings.ReAuthenticate, false);
		this.CustomLabelCheckBox.Text = ResourceLocalizer.Translate(LStrings.EditAccountMonitorCustomLabel, false);
		this.MaxItemsLabel.Text = ResourceLocalizer.Translate(LStrings.MaxMessagesDownload, false);
	}

	private void ReAuthButton_Click(object sender, EventArgs e)
	{
		AccountUpdateScheduler scheduler = MainApplicationContext.GetInstance().GetPopupNotifier();
		FeedlyAccount freshAccount = new FeedlyAccount();
		freshAccount.AccountType = this.account.AccountType;
		scheduler.GetCheckResult(freshAccount);
		if (String.IsNullOrEmpty(freshAccount.AccessToken))
			return;
		this.account.AccessToken = freshAccount.AccessToken;
		this.account.RefreshToken = freshAccount.RefreshToken;
		this.account.Code = freshAccount.Code;
	}

	private void labelComboBox_DropDown(object sender, EventArgs e)
	{
		if (this.labelComboBox.Items.Count == 0)
		{
			List<string> labels;
			using (new WaitCursor())
			{
				labels = MainApplicationContext.GetInstance().GetPopupNotifier()
					.GetCheckDetails(this.CreateAccountCopy() as FeedlyAccount)
					.GetDisplayNames();
			}

			this.labelComboBox.Items.AddRange(labels.ToArray());
		}
	}

	private void CustomLabelCheckBox_CheckedChanged(object sender, EventArgs e)
	{
		this.labelComboBox.Enabled = this.CustomLabelCheckBox.Checked;
	}

	#endregion
}
