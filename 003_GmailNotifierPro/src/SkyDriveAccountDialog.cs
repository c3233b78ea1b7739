/*
 * Provides the control for editing a SkyDrive account, which holds a description box, an embedded
 * settings panel, and re-authenticate and clear-ignore-list buttons. The constructor loads the
 * account into the panel and passes it CloneAccount and CopyTokensFrom as callbacks, which copy
 * tokens out of and back into the edited account. Callers check IsPresentable before reading
 * GetSettings. A separate component reports a control's screen rectangle and raises tooltip show
 * and hide events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GmailNotifierPro;
using GmailNotifierPro.Images;
using GmailNotifierPro.PluginInterface;
using GmailNotifierPro.Properties;
using GmailNotifierPro.Translations;



#region SkyDriveAccountDialog

internal sealed class SkyDriveAccountDialog : BaseUserControl {
	SkyDriveAccount skyDriveAccount;
	ThemeProvider themeProvider;
	AccountManager accountManager;
	readonly IContainer components;
	AccountSettingsPanel2 authService;
	internal ButtonX reAuthenticateButton;
	internal LabelX titleLabel;
	internal LabelX descriptionLabel;
	TextBoxX tbxDescription;
	ButtonX btnClearIgnoreList;
	#region Constructors

	/// <summary>
	/// The account must not be null, because its Description is read here and later token updates
	/// are written into it.
	/// </summary>
	public SkyDriveAccountDialog(SkyDriveAccount skyDriveAccount) {
		this.InitializeComponent();
		this.InitializeTranslations();
		this.accountManager = MainApplicationContext.GetInstance().GetAlertManager();
		this.themeProvider = MainApplicationContext.GetInstance().GetHotkeyManager();
		this.skyDriveAccount = skyDriveAccount;
		this.tbxDescription.Text = skyDriveAccount.Description;
		this.authService.LoadAccount(skyDriveAccount, new AccountEditControl.AccountProvider(this.CloneAccount), new AccountEditControl.AccountSaveHandler(this.CopyTokensFrom));
	}
	#endregion

	#region Methods

	/// <summary>
	/// The text box overrides the description the panel collected, and the text is not trimmed.
	/// </summary>
	public AccountSettingsData GetSettings() {
		AccountSettingsData settings = this.authService.CollectSettings();
		settings.SetDescription(this.tbxDescription.Text);
		return settings;
	}

	/// <summary>
	/// Only the account type and the three token fields are copied, and the ID and description are
	/// not.
	/// </summary>
	public Account CloneAccount() {
		SkyDriveAccount account = null;
		account = new SkyDriveAccount();
        account.AccountType = this.skyDriveAccount.AccountType;
		account.AccessToken = skyDriveAccount.AccessToken;
		account.RefreshToken = skyDriveAccount.RefreshToken;
		account.AuthorizationCode = skyDriveAccount.AuthorizationCode;
		return account;
	}

	/// <summary>
	/// A null argument or one that is not a SkyDriveAccount is ignored.
	/// </summary>
	public void CopyTokensFrom(Account account) {
		SkyDriveAccount skyDriveAccount = account as SkyDriveAccount;
		if (skyDriveAccount != null) {
            this.skyDriveAccount.AccessToken = skyDriveAccount.AccessToken;
            this.skyDriveAccount.RefreshToken = skyDriveAccount.RefreshToken;
            this.skyDriveAccount.AuthorizationCode = skyDriveAccount.AuthorizationCode;
		}
	}

	#region Private methods

	private void InitializeTranslations() {
		ResourceLocalizer.ApplyControlTranslations(this);
		this.Text = ResourceLocalizer.Translate(LStrings.SkyDriveAccount, false);
		this.titleLabel.Text = ResourceLocalizer.Translate(LStrings.EditAccountSettings, false);
		this.descriptionLabel.Text = ResourceLocalizer.Translate(LStrings.EditAccountDescription, false);
		this.reAuthenticateButton.Text = ResourceLocalizer.Translate(LStrings.ReAuthenticate, false);
		this.btnClearIgnoreList.Text = ResourceLocalizer.Translate(LStrings.ClearIgnoreList, false);
	}
	#endregion

	#region AccountBase overrides
	/// <summary>
	/// Returns false after one information message at the first failing check. A whitespace-only
	/// description such as "  " fails before the uniqueness test runs. The uniqueness test is given
	/// this account's ID, or 0 when no account is held.
	/// </summary>
	public override bool IsPresentable() {
		bool valid = true;
		int accountID = 0;
		if (this.skyDriveAccount != null)
			accountID = skyDriveAccount.ID;

		//Checks
		if (this.tbxDescription.Text.Trim().Length == 0) {
			MessageDialogs.ShowInformation(ResourceLocalizer.Translate(LStrings.ErrorNotAllFields, false), null);
			valid = false;
		}
		else if (!this.accountManager.IsDescriptionUnique(this.tbxDescription.Text, accountID)) {
			MessageDialogs.ShowInformation(ResourceLocalizer.Translate(LStrings.ErrorDescExists, false), null);
			valid = false;
		}
		return valid;
	}

	// Event handlers
	void BtnLogin_Click(object sender, EventArgs e) {
        AccountUpdateScheduler scheduler = MainApplicationContext.GetInstance().GetPopupNotifier();
        // Authentication runs against a throwaway account of the same type, so a failed attempt
        // leaves the edited account untouched.
        SkyDriveAccount skyDriveAccountTest = new SkyDriveAccount();
        skyDriveAccountTest.AccountType = this.skyDriveAccount.AccountType;
        scheduler.GetCheckResult(skyDriveAccountTest);
        // A null or empty access token means no result. Otherwise all three token fields are
        // copied together.
        if (String.IsNullOrEmpty(skyDriveAccountTest.AccessToken))
            return;
        this.skyDriveAccount.AccessToken = skyDriveAccountTest.AccessToken;
        this.skyDriveAccount.RefreshToken = skyDriveAccountTest.RefreshToken;
        this.skyDriveAccount.AuthorizationCode = skyDriveAccountTest.AuthorizationCode;
	}

	void BtnClearIgnoreList_Click(object sender, EventArgs e) {
        AccountManager m = MainApplicationContext.GetInstance().GetAlertManager();
        // Clears the list on the manager's account with this ID, not on this control's object.
        // Nothing happens if no SkyDriveAccount is found.
        SkyDriveAccount gacc = m.GetAccount(skyDriveAccount.ID) as SkyDriveAccount;
        if (gacc != null) {
            gacc.ClearIgnoreList();
        }
	}
	#endregion

	#region Dispose

	protected override void Dispose(Boolean disposing) {
		if (disposing && (this.components != null))
			this.components.Dispose();

		base.Dispose(disposing);
	}

	#endregion
	#endregion
	#region InitializeComponent

	void InitializeComponent() {
        this.authService = new AccountSettingsPanel2();
		this.reAuthenticateButton = new DevComponents.DotNetBar.ButtonX();
		this.titleLabel = new DevComponents.DotNetBar.LabelX();
		this.descriptionLabel = new DevComponents.DotNetBar.LabelX();
		this.tbxDescription = new DevComponents.DotNetBar.Controls.TextBoxX();
		this.btnClearIgnoreList = new DevComponents.DotNetBar.ButtonX();
		this.SuspendLayout();
		this.authService.Location = new System.Drawing.Point(0, 63);
		this.authService.Name = "authService";
		this.authService.Size = new System.Drawing.Size(481, 185);
		this.authService.TabIndex = 1;
		this.reAuthenticateButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		this.reAuthenticateButton.AntiAlias = true;
		this.reAuthenticateButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
		this.reAuthenticateButton.FocusCuesEnabled = false;
		this.reAuthenticateButton.Location = new System.Drawing.Point(154, 254);
		this.reAuthenticateButton.Name = "btnLogin";
		this.reAuthenticateButton.Size = new System.Drawing.Size(150, 23);
		this.reAuthenticateButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		this.reAuthenticateButton.TabIndex = 2;
		this.reAuthenticateButton.Text = "Authenticate";
		this.reAuthenticateButton.Click += new EventHandler(this.BtnLogin_Click);
		this.titleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right)));
		this.titleLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(242)))), ((int)(((byte)(248)))));
		this.titleLabel.BackgroundStyle.Class = "TextBoxBorder";
		this.titleLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.titleLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
		this.titleLabel.ForeColor = System.Drawing.Color.DarkSlateGray;
		this.titleLabel.Location = new System.Drawing.Point(12, 12);
		this.titleLabel.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
		this.titleLabel.Name = "lblSettingsHeader";
		this.titleLabel.PaddingLeft = 6;
		this.titleLabel.Size = new System.Drawing.Size(457, 22);
		this.titleLabel.TabIndex = 116;
		this.titleLabel.Text = "DESCRIPTION";
		this.descriptionLabel.BackgroundStyle.Class = "TextBoxBorder";
		this.descriptionLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.descriptionLabel.Location = new System.Drawing.Point(24, 40);
		this.descriptionLabel.Name = "lblDescriptionHeader";
		this.descriptionLabel.Size = new System.Drawing.Size(219, 20);
		this.descriptionLabel.TabIndex = 115;
		this.descriptionLabel.Text = "Description of account";
		this.tbxDescription.Border.Class = "TextBoxBorder";
		this.tbxDescription.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.tbxDescription.Location = new System.Drawing.Point(252, 41);
		this.tbxDescription.MaxLength = 50;
		this.tbxDescription.Name = "tbxDescription";
		this.tbxDescription.Size = new System.Drawing.Size(212, 20);
		this.tbxDescription.TabIndex = 0;
		this.btnClearIgnoreList.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		this.btnClearIgnoreList.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
		this.btnClearIgnoreList.Location = new System.Drawing.Point(310, 254);
		this.btnClearIgnoreList.Name = "btnClearIgnoreList";
		this.btnClearIgnoreList.Size = new System.Drawing.Size(150, 23);
		this.btnClearIgnoreList.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		this.btnClearIgnoreList.TabIndex = 3;
		this.btnClearIgnoreList.Text = "Clear ignore list";
		this.btnClearIgnoreList.Click += new System.EventHandler(this.BtnClearIgnoreList_Click);
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.Controls.Add(this.btnClearIgnoreList);
        this.Controls.Add(this.authService);
		this.Controls.Add(this.reAuthenticateButton);
		this.Controls.Add(this.titleLabel);
		this.Controls.Add(this.descriptionLabel);
		this.Controls.Add(this.tbxDescription);
		this.Name = "SkyDriveAccountEditControl";
		this.Size = new System.Drawing.Size(484, 290);
		this.ResumeLayout(false);
	}
	#endregion
}
#endregion

/// <summary>
/// Lets the owner raise tooltip show and hide events on demand.
/// </summary>
public sealed class TooltipInfoProvider : Component, ISuperTooltipInfoProvider {
	Control control;
	Control pane;
	EventHandler tooltip;
	EventHandler hideTooltip;

	public TooltipInfoProvider(System.Windows.Forms.Control c, System.Windows.Forms.Control p) {
		this.control = c;
		this.pane = p;
	}
	
	public void RaiseDisplayTooltip() {
		if (this.tooltip != null)
			this.tooltip(this, new EventArgs());
	}
	public void RaiseHideTooltip() {
		if (this.hideTooltip != null)
			this.hideTooltip(this, new EventArgs());
	}
	
	/// <summary>
	/// Keeps the control's Bounds size and runs its location through control.PointToScreen.
	/// </summary>
	public Rectangle ComponentRectangle {
		get { 
			Rectangle r = control.Bounds;
			r.Location = control.PointToScreen(r.Location);
			return r;
		}
	}
	/// <summary>
	/// The add and remove accessors store handlers in the fields that the Raise methods invoke,
	/// with this provider as sender.
	/// </summary>
	public event System.EventHandler DisplayTooltip
	{
		add { tooltip += value; }
		remove { tooltip -= value; }
	}
	public event System.EventHandler HideTooltip
	{
		add { hideTooltip += value; }
		remove { hideTooltip -= value; }
	}
}
