/*
 * A WinForms user control for editing a password-based mail account's description, user, and
 * either its password or its web URL. LoadAccount must run first, because it supplies the account,
 * the provider callback and the account manager that ApplyEdits and Validate rely on. It passes
 * ApplyEdits to the embedded settings panel as that panel's account provider, so the panel always
 * sees the current text-field edits. ToAccountDraft instead builds a detached settings object.
 * Leaving the mail box raises the committed event.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

internal sealed class AccountEditControl : UserControl
{
	private EventHandler committed;
	private PasswordAccount account;
	/// <summary>
	/// Set by LoadAccount. ApplyEdits calls it to fetch the account object it writes the edits
	/// into.
	/// </summary>
	internal AccountProvider accountProvider;
	internal AccountSaveHandler accountSaveHandler;
	private AccountManager accountManager;
	private IContainer components;
	private LabelX infoIconLabel;
	private SuperTooltip superTooltip;
	internal LabelX settingsTitleLabel;
	internal LabelX descriptionLabel;
	private TextBoxX descriptionTextBox;
	internal LabelX passwordLabel;
	internal LabelX mailLabel;
	private TextBoxX passwordTextBox;
	private TextBoxX mailTextBox;
	private AccountSettingsPanel2 accountSettingsPanel;

	public AccountEditControl()
	{
		this.InitializeComponent();
		// Runs after InitializeComponent because it writes to controls created there. It sets the
		// password-mode label and tooltip, which LoadAccount replaces for server-endpoint
		// accounts.
		this.ApplyTranslations();
	}

	public void AddCommitted(EventHandler handler)
	{
		this.committed += handler;
	}

	public void RemoveCommitted(EventHandler handler)
	{
		this.committed -= handler;
	}

	/// <summary>
	/// Starts from the settings panel's values, then adds this control's fields. For generic mail,
	/// the second box is stored as the web URL rather than the password.
	/// </summary>
	public AccountSettingsData ToAccountDraft()
	{
		AccountSettingsData data = this.accountSettingsPanel.CollectSettings();
		data.SetDescription(this.descriptionTextBox.Text);
		data.SetUser(this.mailTextBox.Text);
		if (!this.account.IsGenericMail())
		{
			data.SetPassword(this.passwordTextBox.Text);
		}
		else
		{
			data.SetWebUrl(this.passwordTextBox.Text);
		}
		return data;
	}

	/// <summary>
	/// For an IServerEndpoint account, the password box is repurposed: it is unmasked, shows the
	/// web URL, and gets a matching label and tooltip.
	/// </summary>
	public void LoadAccount(PasswordAccount passwordAccount, AccountProvider provider, AccountSaveHandler saveHandler)
	{
		this.accountManager = MainApplicationContext.GetInstance().GetAlertManager();
		this.account = passwordAccount;
		this.accountProvider = provider;
		this.accountSaveHandler = saveHandler;
		IServerEndpoint endpoint = passwordAccount as IServerEndpoint;
		if (endpoint != null)
		{
			this.passwordLabel.Text = ResourceLocalizer.Translate(LStrings.WebSiteUrl, false);
			this.passwordTextBox.UseSystemPasswordChar = false;
			this.passwordTextBox.Text = endpoint.WebUrl;
			((SuperTooltipInfo)this.superTooltip.SuperTooltipInfoTable[this.infoIconLabel]).HeaderText = ResourceLocalizer.Translate(LStrings.WebSiteUrl, false);
			((SuperTooltipInfo)this.superTooltip.SuperTooltipInfoTable[this.infoIconLabel]).BodyText = ResourceLocalizer.Translate(LStrings.WebSiteUrlDescription, false);
		}
		else
		{
			this.passwordTextBox.Text = passwordAccount.PlainPassword;
		}
		this.descriptionTextBox.Text = passwordAccount.Description;
		this.mailTextBox.Text = passwordAccount.User;
		this.accountSettingsPanel.LoadAccount(passwordAccount, new AccountProvider(this.ApplyEdits), saveHandler);
		this.descriptionTextBox.Focus();
	}

	/// <summary>
	/// Copies the user and the password or URL into the account returned by the provider. It
	/// returns null when that account is not a PasswordAccount. The description is not written
	/// here.
	/// </summary>
	public PasswordAccount ApplyEdits()
	{
		Account current = this.accountProvider();
		PasswordAccount passwordAccount = current as PasswordAccount;
		if (passwordAccount != null)
		{
			passwordAccount.User = this.mailTextBox.Text;
			IServerEndpoint endpoint = passwordAccount as IServerEndpoint;
			if (endpoint != null)
			{
				endpoint.WebUrl = this.passwordTextBox.Text;
			}
			else
			{
				passwordAccount.PlainPassword = this.passwordTextBox.Text;
			}
		}
		return passwordAccount;
	}

	/// <summary>
	/// Forwards the busy flag to the settings panel's TestAccount.
	/// </summary>
	public void SetBusy(bool busy)
	{
		this.accountSettingsPanel.TestAccount(busy);
	}

	/// <summary>
	/// Hides Control.Validate. It shows one error dialog at most: the uniqueness check runs only
	/// once every required field is non-blank after trimming. The password may be blank only for
	/// generic mail.
	/// </summary>
	public new bool Validate()
	{
		bool valid = true;
		int accountId = 0;
		if (this.account != null)
		{
			// Stays 0 when no account is loaded. Otherwise the loaded account's ID goes to the
			// uniqueness check with the description.
			accountId = this.account.ID;
		}
		if (this.descriptionTextBox.Text.Trim().Length == 0 || this.mailTextBox.Text.Trim().Length == 0 || (this.passwordTextBox.Text.Trim().Length == 0 && !this.account.IsGenericMail()))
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

	private void ApplyTranslations()
	{
		ResourceLocalizer.ApplyControlTranslations(this);
		this.settingsTitleLabel.Text = ResourceLocalizer.Translate(LStrings.EditAccountSettings, false);
		this.descriptionLabel.Text = ResourceLocalizer.Translate(LStrings.EditAccountDescription, false);
		this.mailLabel.Text = ResourceLocalizer.Translate(LStrings.EditAccountMail, false);
		this.passwordLabel.Text = ResourceLocalizer.Translate(LStrings.Password, false);
		((SuperTooltipInfo)this.superTooltip.SuperTooltipInfoTable[this.infoIconLabel]).HeaderText = ResourceLocalizer.Translate(LStrings.ToolTipPasswordSecurity, false);
		((SuperTooltipInfo)this.superTooltip.SuperTooltipInfoTable[this.infoIconLabel]).BodyText = ResourceLocalizer.Translate(LStrings.ToolTipPasswordSecurityText, false);
	}

	private void OnMailTextBoxLeave(object sender, EventArgs e)
	{
		if (this.committed != null)
		{
			this.committed(this, EventArgs.Empty);
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds and lays out the child controls. It also wires OnMailTextBoxLeave to the mail box's
	/// Leave event.
	/// </summary>
	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(AccountEditControl));
		this.infoIconLabel = new LabelX();
		this.settingsTitleLabel = new LabelX();
		this.descriptionLabel = new LabelX();
		this.descriptionTextBox = new TextBoxX();
		this.passwordLabel = new LabelX();
		this.mailLabel = new LabelX();
		this.passwordTextBox = new TextBoxX();
		this.mailTextBox = new TextBoxX();
		this.superTooltip = new SuperTooltip();
		this.accountSettingsPanel = new AccountSettingsPanel2();
		this.SuspendLayout();
		// 
		// infoIconLabel
		// 
		this.infoIconLabel.BackgroundStyle.Class = LStrings.To;
		this.infoIconLabel.BackgroundStyle.CornerType = eCornerType.Square;
		this.infoIconLabel.Image = ImageResources.ResourceBitmap089();
		resources.ApplyResources(this.infoIconLabel, StringDecoder.Decode(-870425177));
		this.infoIconLabel.Name = StringDecoder.Decode(-870425177);
		this.superTooltip.SetSuperTooltip(this.infoIconLabel, new SuperTooltipInfo(resources.GetString(StringDecoder.Decode(-870425127)), resources.GetString(StringDecoder.Decode(-870425092)), resources.GetString(StringDecoder.Decode(-870428160)), (Image)resources.GetObject(StringDecoder.Decode(-870428124)), (Image)resources.GetObject(StringDecoder.Decode(-870428088)), (eTooltipColor)resources.GetObject(StringDecoder.Decode(-870428052)), (bool)resources.GetObject(StringDecoder.Decode(-870427984)), (bool)resources.GetObject(StringDecoder.Decode(-870427948)), (Size)resources.GetObject(StringDecoder.Decode(-870427912))));
		// 
		// settingsTitleLabel
		// 
		resources.ApplyResources(this.settingsTitleLabel, StringDecoder.Decode(-870410795));
		this.settingsTitleLabel.BackColor = Color.FromArgb(240, 242, 248);
		this.settingsTitleLabel.BackgroundStyle.Class = LStrings.To;
		this.settingsTitleLabel.BackgroundStyle.CornerType = eCornerType.Square;
		this.settingsTitleLabel.ForeColor = Color.DarkSlateGray;
		this.settingsTitleLabel.Name = StringDecoder.Decode(-870410795);
		this.settingsTitleLabel.PaddingLeft = 6;
		// 
		// descriptionLabel
		// 
		this.descriptionLabel.BackgroundStyle.Class = LStrings.To;
		this.descriptionLabel.BackgroundStyle.CornerType = eCornerType.Square;
		resources.ApplyResources(this.descriptionLabel, StringDecoder.Decode(-870412537));
		this.descriptionLabel.Name = StringDecoder.Decode(-870412537);
		// 
		// descriptionTextBox
		// 
		this.descriptionTextBox.Border.Class = StringDecoder.Decode(-870412499);
		this.descriptionTextBox.Border.CornerType = eCornerType.Square;
		resources.ApplyResources(this.descriptionTextBox, StringDecoder.Decode(-870412479));
		this.descriptionTextBox.Name = StringDecoder.Decode(-870412479);
		// 
		// passwordLabel
		// 
		this.passwordLabel.BackgroundStyle.Class = LStrings.To;
		this.passwordLabel.BackgroundStyle.CornerType = eCornerType.Square;
		resources.ApplyResources(this.passwordLabel, StringDecoder.Decode(-870409591));
		this.passwordLabel.Name = StringDecoder.Decode(-870409591);
		// 
		// mailLabel
		// 
		this.mailLabel.BackgroundStyle.Class = LStrings.To;
		this.mailLabel.BackgroundStyle.CornerType = eCornerType.Square;
		resources.ApplyResources(this.mailLabel, StringDecoder.Decode(-870410766));
		this.mailLabel.Name = StringDecoder.Decode(-870410766);
		// 
		// passwordTextBox
		// 
		this.passwordTextBox.Border.Class = StringDecoder.Decode(-870412499);
		this.passwordTextBox.Border.CornerType = eCornerType.Square;
		resources.ApplyResources(this.passwordTextBox, StringDecoder.Decode(-870409537));
		this.passwordTextBox.Name = StringDecoder.Decode(-870409537);
		this.passwordTextBox.UseSystemPasswordChar = true;
		// 
		// mailTextBox
		// 
		this.mailTextBox.Border.Class = StringDecoder.Decode(-870412499);
		this.mailTextBox.Border.CornerType = eCornerType.Square;
		resources.ApplyResources(this.mailTextBox, StringDecoder.Decode(-870409533));
		this.mailTextBox.Name = StringDecoder.Decode(-870409533);
		this.mailTextBox.Leave += new EventHandler(this.OnMailTextBoxLeave);
		// 
		// superTooltip
		// 
		this.superTooltip.HoverDelayMultiplier = 0;
		this.superTooltip.LicenseKey = StringDecoder.Decode(-870413251);
		// 
		// accountSettingsPanel
		// 
		resources.ApplyResources(this.accountSettingsPanel, StringDecoder.Decode(-870412624));
		this.accountSettingsPanel.Name = StringDecoder.Decode(-870412624);
		// 
		// AccountEditControl
		// 
		resources.ApplyResources(this, StringDecoder.Decode(-870413125));
		this.AutoScaleMode = AutoScaleMode.Font;
		this.Controls.Add(this.accountSettingsPanel);
		this.Controls.Add(this.infoIconLabel);
		this.Controls.Add(this.settingsTitleLabel);
		this.Controls.Add(this.descriptionLabel);
		this.Controls.Add(this.descriptionTextBox);
		this.Controls.Add(this.passwordLabel);
		this.Controls.Add(this.mailLabel);
		this.Controls.Add(this.passwordTextBox);
		this.Controls.Add(this.mailTextBox);
		this.Name = StringDecoder.Decode(-870390543);
		this.ResumeLayout(false);
	}

	/// <summary>
	/// Returns the account that edits are applied to.
	/// </summary>
	public delegate Account AccountProvider();

	public delegate void AccountSaveHandler(Account account);
}
