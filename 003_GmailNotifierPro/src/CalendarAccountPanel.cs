/*
 * A settings panel for a calendar account: an embedded AccountEditControl holds the shared
 * credential fields, and two radio-styled boxes choose between the default calendar and a custom
 * calendar id. The constructor runs InitializeComponent before loading the account, so every
 * control exists when its value is set. BuildCalAccount and CopyTokens are handed to the edit
 * control as its account provider and save handler, and both work on the stored calAccount. The
 * browse and re-authenticate buttons run an authentication check through the scheduler and, on
 * success, copy the resulting tokens into calAccount.
 */
using System;
using System.Windows.Forms;

using GmailNotifierPro;
using GmailNotifierPro.Properties;

internal sealed class CalendarAccountPanel : BaseUserControl {
	/// <summary>
	/// The account passed to the constructor; BuildCalAccount reads its type and tokens, and
	/// CopyTokens overwrites its tokens in place.
	/// </summary>
	private CalAccount calAccount;
	
	private System.ComponentModel.IContainer components;
	
	private DevComponents.DotNetBar.Controls.TextBoxX textBoxCalendarId;
	
	internal DevComponents.DotNetBar.Controls.CheckBoxX DefaultCalendarCheckBox;
	
	internal DevComponents.DotNetBar.Controls.CheckBoxX CustomCalendarCheckBox;
	
	internal DevComponents.DotNetBar.ButtonX BrowseButton;
	
	private AccountEditControl accountEditControl;
	
	internal DevComponents.DotNetBar.ButtonX ReAuthenticateButton;
	
	public CalendarAccountPanel(CalAccount account) {
		InitializeComponent();
		
		this.calAccount = account;
		InitializeLabels();
		
		accountEditControl.LoadAccount(account, new AccountEditControl.AccountProvider(BuildCalAccount), new AccountEditControl.AccountSaveHandler(CopyTokens));
		textBoxCalendarId.Text = account.CalendarId;
		// Both boxes are set from the one flag, and UpdateControlStates then enables the id box
		// and the browse button only when a custom id is chosen.
		DefaultCalendarCheckBox.Checked = !account.UseCustomCalendarId;
		CustomCalendarCheckBox.Checked = account.UseCustomCalendarId;
		UpdateControlStates();
	}
	
	public AccountSettingsData GetAccountSettings() {
		return accountEditControl.ToAccountDraft();
	}
	
	public string GetCalendarId() {
		return textBoxCalendarId.Text;
	}
	
	public bool UsesCustomCalendarId() {
		return CustomCalendarCheckBox.Checked;
	}
	
	private void InitializeLabels() {
		ResourceLocalizer.ApplyControlTranslations(this);
		
		ReAuthenticateButton.Text = ResourceLocalizer.Translate(LStrings.ReAuthenticate, false);
		BrowseButton.Text = ResourceLocalizer.Translate(LStrings.Browse, false) + StringDecoder.Decode(-870389218);
	}
	
	/// <summary>
	/// The edit control's validation runs first, so its own checks happen even when the custom id
	/// also fails; a custom id such as "  " trims to length 0 and is rejected.
	/// </summary>
	public override bool IsPresentable() {
		bool valid = accountEditControl.Validate();
		if(CustomCalendarCheckBox.Checked && textBoxCalendarId.Text.Trim().Length == 0) {
			MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.ErrorCalUrlEmpty, false), null);
			valid = false;
		}
		return valid;
	}
	
	/// <summary>
	/// Builds a fresh account from the stored type and tokens plus the current calendar fields;
	/// description, user and password stay unset here, so BrowseButton_Click fills them from the
	/// draft.
	/// </summary>
	public CalAccount BuildCalAccount() {
		CalAccount account = new CalAccount();
		account.AccountType = calAccount.AccountType;
		account.AccessToken = calAccount.AccessToken;
		account.RefreshToken = calAccount.RefreshToken;
		account.AccessTokenExpirationUtc = calAccount.AccessTokenExpirationUtc;
		account.AccessTokenIssueDateUtc = calAccount.AccessTokenIssueDateUtc;
		account.CalendarId = textBoxCalendarId.Text;
		account.UseCustomCalendarId = CustomCalendarCheckBox.Checked;
		return account;
	}
	
	/// <summary>
	/// Only a CalAccount source has its tokens copied; any other Account type leaves calAccount
	/// unchanged.
	/// </summary>
	public void CopyTokens(Account account) {
		CalAccount source = account as CalAccount;
		if(source != null) {
			calAccount.AccessToken = source.AccessToken;
			calAccount.RefreshToken = source.RefreshToken;
			calAccount.AccessTokenExpirationUtc = source.AccessTokenExpirationUtc;
			calAccount.AccessTokenIssueDateUtc = source.AccessTokenIssueDateUtc;
		}
	}
	
	private void UpdateControlStates() {
		BrowseButton.Enabled = CustomCalendarCheckBox.Checked;
		textBoxCalendarId.Enabled = CustomCalendarCheckBox.Checked;
	}
	
	/// <summary>
	/// Only the default box's CheckedChanged is wired to this handler.
	/// </summary>
	private void DefaultCalendarCheckBox_CheckedChanged(object sender, EventArgs e) {
		UpdateControlStates();
	}
	
	private void BrowseButton_Click(object sender, EventArgs e) {
		AccountSettingsData settings = accountEditControl.ToAccountDraft();
		// Both user and password must be non-blank after trimming before any check is attempted.
		if(settings.GetUser().Trim().Length == 0 || settings.GetPassword().Trim().Length == 0) {
			MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.ErrorMissingEmailPassword, false), null);
			return;
		}
		
		AccountUpdateScheduler scheduler = MainApplicationContext.GetInstance().GetPopupNotifier();
		CalAccount account = BuildCalAccount();
		account.Description = settings.GetDescription();
		account.User = settings.GetUser();
		account.PlainPassword = settings.GetPassword();
		
		// After a successful check, CopyTokens stores the account's tokens in calAccount before
		// the picker opens, so they are kept even if the pick is cancelled.
		AuthResult result = scheduler.GetCheckResult(account);
		if(result != AuthResult.Success) {
			MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.AccountSettingsNOK, false) + ConnectionStatus2.GetStatusText(result), null);
			return;
		}
		
		CopyTokens(account);
		
		CalendarPickerForm picker = new CalendarPickerForm(account);
		// The calendar id text changes only when the dialog returns OK.
		if(NotifierPageDialog.ShowPageDialog(GetAttachedContext(), picker, true, true, true) == DialogResult.OK) {
			textBoxCalendarId.Text = picker.GetSelectedCalendarId();
		}
	}
	
	private void ReAuthenticateButton_Click(object sender, EventArgs e) {
		AccountUpdateScheduler scheduler = MainApplicationContext.GetInstance().GetPopupNotifier();
		
		// Starts from the account type alone, so the check runs without the stored tokens, and
		// CopyTokens then replaces them with the new account's tokens.
		CalAccount account = new CalAccount();
		account.AccountType = calAccount.AccountType;
		
		AccountSettingsData settings = accountEditControl.ToAccountDraft();
		if(settings.GetUser().Trim().Length == 0 || settings.GetPassword().Trim().Length == 0) {
			MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.ErrorMissingEmailPassword, false), null);
			return;
		}
		
		account.Description = settings.GetDescription();
		account.User = settings.GetUser();
		account.PlainPassword = settings.GetPassword();
		
		AuthResult result = scheduler.GetCheckResult(account);
		if(result != AuthResult.Success) {
			MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.AccountSettingsNOK, false) + ConnectionStatus2.GetStatusText(result), null);
			return;
		}
		
		CopyTokens(account);
	}
	
	/// <summary>
	/// Disposes the designer container only on an explicit dispose, then lets the base class
	/// release the rest.
	/// </summary>
	protected override void Dispose(bool disposing) {
		if(disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	
	private void InitializeComponent() {
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalendarAccountPanel));
		this.accountEditControl = new AccountEditControl();
		this.BrowseButton = new DevComponents.DotNetBar.ButtonX();
		this.textBoxCalendarId = new DevComponents.DotNetBar.Controls.TextBoxX();
		this.CustomCalendarCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.DefaultCalendarCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.ReAuthenticateButton = new DevComponents.DotNetBar.ButtonX();
		this.SuspendLayout();
		// 
		// accountEditControl
		// 
		resources.ApplyResources(this.accountEditControl, StringDecoder.Decode(-870409079));
		this.accountEditControl.Name = StringDecoder.Decode(-870409079);
		// 
		// BrowseButton
		// 
		this.BrowseButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		this.BrowseButton.AntiAlias = true;
		this.BrowseButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
		this.BrowseButton.FocusCuesEnabled = false;
		resources.ApplyResources(this.BrowseButton, StringDecoder.Decode(-870415314));
		this.BrowseButton.Name = StringDecoder.Decode(-870415314);
		this.BrowseButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		this.BrowseButton.Click += new System.EventHandler(this.BrowseButton_Click);
		// 
		// textBoxCalendarId
		// 
		this.textBoxCalendarId.Border.Class = StringDecoder.Decode(-870412499);
		this.textBoxCalendarId.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		resources.ApplyResources(this.textBoxCalendarId, StringDecoder.Decode(-870409026));
		this.textBoxCalendarId.Name = StringDecoder.Decode(-870409026);
		// 
		// CustomCalendarCheckBox
		// 
		this.CustomCalendarCheckBox.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
		this.CustomCalendarCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.CustomCalendarCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
		this.CustomCalendarCheckBox.FocusCuesEnabled = false;
		resources.ApplyResources(this.CustomCalendarCheckBox, StringDecoder.Decode(-870409043));
		this.CustomCalendarCheckBox.Name = StringDecoder.Decode(-870409043);
		this.CustomCalendarCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		// 
		// DefaultCalendarCheckBox
		// 
		this.DefaultCalendarCheckBox.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
		this.DefaultCalendarCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.DefaultCalendarCheckBox.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
		this.DefaultCalendarCheckBox.Checked = true;
		this.DefaultCalendarCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
		this.DefaultCalendarCheckBox.CheckValue = StringDecoder.Decode(-870413010);
		this.DefaultCalendarCheckBox.FocusCuesEnabled = false;
		resources.ApplyResources(this.DefaultCalendarCheckBox, StringDecoder.Decode(-870408993));
		this.DefaultCalendarCheckBox.Name = StringDecoder.Decode(-870408993);
		this.DefaultCalendarCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		this.DefaultCalendarCheckBox.CheckedChanged += new System.EventHandler(this.DefaultCalendarCheckBox_CheckedChanged);
		// 
		// ReAuthenticateButton
		// 
		this.ReAuthenticateButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		this.ReAuthenticateButton.AntiAlias = true;
		this.ReAuthenticateButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
		this.ReAuthenticateButton.FocusCuesEnabled = false;
		resources.ApplyResources(this.ReAuthenticateButton, StringDecoder.Decode(-870412639));
		this.ReAuthenticateButton.Name = StringDecoder.Decode(-870412639);
		this.ReAuthenticateButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		this.ReAuthenticateButton.Click += new System.EventHandler(this.ReAuthenticateButton_Click);
		// 
		// CalendarAccountPanel
		// 
		resources.ApplyResources(this, StringDecoder.Decode(-870413125));
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.ReAuthenticateButton);
		this.Controls.Add(this.accountEditControl);
		this.Controls.Add(this.BrowseButton);
		this.Controls.Add(this.textBoxCalendarId);
		this.Controls.Add(this.CustomCalendarCheckBox);
		this.Controls.Add(this.DefaultCalendarCheckBox);
		this.Name = StringDecoder.Decode(-870397498);
		this.ResumeLayout(false);
	}
}
