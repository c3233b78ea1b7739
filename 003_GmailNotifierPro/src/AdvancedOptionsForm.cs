/*
 * Provides the advanced settings page: password protection of the settings, log level, log viewing
 * and sending, and backup, restore and reset of the configuration. PasswordGuard controls access
 * by showing a password dialog when GNconfig.Data.ProtectSettings is on, and stores the password
 * in GNconfig.Data.ProtectPassword through PasswordProtector. AdvancedOptionsForm fills its
 * controls from GNconfig in InitControls, checks them in IsPresentable and writes them back in
 * PrepareDisplay, which hands the password to PasswordGuard.SetPassword. The CheckedChanged
 * handlers of both protection checkboxes re-run UpdateControlStates, so the password fields follow
 * those options.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GmailNotifierPro;
using GmailNotifierPro.Properties;
using BelroRia;

/// <summary>
/// Checks, stores and prompts for the settings password, keeping all state in GNconfig.Data and in
/// the static dialog below.
/// </summary>
internal sealed class PasswordGuard
{
	/// <summary>
	/// Static, so all instances share one pending prompt; it is non-null only while a dialog
	/// created by RequestAccess is showing.
	/// </summary>
	private static BrowserPanel passwordForm;

	public PasswordGuard()
	{
	}

	/// <summary>
	/// Guards every read and write of passwordForm.
	/// </summary>
	private static object passwordFormLock = new object();

	/// <summary>
	/// Returns true without a prompt when ProtectSettings is off. With protection on, TAB always
	/// prompts, while WINDOW prompts only if ProtectAll is set. Example: ProtectSettings true,
	/// ProtectAll false, area WINDOW gives true with no dialog.
	/// </summary>
	public bool RequestAccess(ConfigArea area)
	{
		bool retVal = true;

		if (GNconfig.Data.ProtectSettings)
		{
			if ((area == ConfigArea.TAB) ||
				(area == ConfigArea.WINDOW && GNconfig.Data.ProtectAll))
			{
				if ((area == ConfigArea.WINDOW) && (GNconfig.Data.ProtectAll))
				{
					Form mainForm = MainApplicationContext.GetInstance().MainForm;
					// A visible main window in Normal state counts as already unlocked, so no
					// prompt is shown.
					if (((mainForm != null) && (mainForm.Visible)) && (mainForm.WindowState == FormWindowState.Normal))
					{
						return true;
					}
				}
				// From here the result stays false unless the dialog returns OK and the password
				// matches.
				retVal = false;

				bool isPromptDialogOpen = false;
				lock (passwordFormLock)
				{
					// Only the first caller creates the dialog. A second caller finds it open,
					// brings it to the front and returns false at once, without waiting for it.
					if (passwordForm == null)
					{
						passwordForm = new BrowserPanel(false);
					}
					else
					{
						passwordForm.Activate();
						isPromptDialogOpen = true;
					}
				}
				if (!isPromptDialogOpen)
				{
					// ShowDialog blocks until the user closes the prompt. A cancel leaves retVal
					// false.
					if (passwordForm.ShowDialog(MainApplicationContext.GetInstance().GetActiveForm()) == DialogResult.OK)
					{
						retVal = MatchesPassword(passwordForm.GetPassword());
					}

					// Clearing the field lets the next request create a fresh dialog.
					lock (passwordFormLock)
					{
						passwordForm = null;
					}
				}
			}
		}
		return retVal;
	}

	public bool MatchesPassword(string test)
	{
		/* Check whether Protect Password is identical with what is written
		* in configuration file. */

		string retry = GetStoredPassword();
		// The stored value is empty when none is set or decryption fails, so in that case only an
		// empty test string matches; a null test gives false.
		if (retry.Equals(test))
		{
			return true;
		}
		return false;
	}

	public string GetStoredPassword()
	{
		string retVal = string.Empty;

		// An empty ProtectPassword skips decryption and yields the empty string.
		if (GNconfig.Data.ProtectPassword.Length > 0)
		{
			try
			{
				// Any exception from Decrypt is swallowed, and the empty string is returned.
				retVal = PasswordProtector.Decrypt(GNconfig.Data.ProtectPassword);
			}
			catch (Exception)
			{
			}
		}
		return retVal;
	}

	public void SetPassword(string password)
	{
		// The complexity check runs before anything is stored.
		PasswordProtector.CheckPasswordComplexity(password, true);

		string obfuscated = string.Empty;
		// An empty password is stored as the empty string, which GetStoredPassword reads back as
		// empty. If Encrypt throws, the empty string is stored as well.
		if (password.Length > 0)
		{
			try
			{
				obfuscated = PasswordProtector.Encrypt(password);
			}
			catch (Exception)
			{
			}
		}
		GNconfig.Data.ProtectPassword = obfuscated;
	}

	public bool PromptNewPassword()
	{
		// user cancelled  (!IsOK) or password is wrong
		BrowserPanel frmPass = new BrowserPanel(true);
		// Only the dialog's OK result is reported; the entered password is not read here.
		bool retVal = ((frmPass.ShowDialog()) == DialogResult.OK);
		return retVal;
	}
}

internal sealed class AdvancedOptionsForm : BaseUserControl
{
	private ComboBinder<LogLevel> logLevelBinder;
	private System.ComponentModel.IContainer components = null;
	internal DevComponents.DotNetBar.LabelX passwordProtectionLabel;
	internal DevComponents.DotNetBar.LabelX passwordLabel;
	private DevComponents.DotNetBar.Controls.TextBoxX txtPassword;
	internal DevComponents.DotNetBar.Controls.CheckBoxX protectSettingsCheck;
	internal DevComponents.DotNetBar.LabelX verifyPasswordLabel;
	private DevComponents.DotNetBar.Controls.TextBoxX txtVerifyPassword;
	internal DevComponents.DotNetBar.Controls.CheckBoxX protectAllCheck;
	internal DevComponents.DotNetBar.LabelX logLevelCaptionLabel;
	internal DevComponents.DotNetBar.LabelX logLevelLabel;
	private DevComponents.DotNetBar.Controls.ComboBoxEx cmbLogLevel;
	internal DevComponents.DotNetBar.ButtonX openLogButton;
	internal DevComponents.DotNetBar.LabelX backupLabel;
	internal DevComponents.DotNetBar.ButtonX backupButton;
	internal DevComponents.DotNetBar.ButtonX restoreButton;
	internal DevComponents.DotNetBar.ButtonX resetButton;
	private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
	private System.Windows.Forms.OpenFileDialog openFileDialog1;
	internal DevComponents.DotNetBar.ButtonX sendLogButton;
	internal DevComponents.DotNetBar.Controls.CheckBoxX enhancedSecurityCheck;
	/// <summary>
	/// Each page owns its own guard, but the pending prompt inside it is static and shared.
	/// </summary>
	private PasswordGuard passwordGuard = new PasswordGuard();

	public AdvancedOptionsForm()
	{
		InitializeComponent();
		SetActive(true);
		TranslateControls();

		// The four combo entries map translated labels to LogLevel values in this order;
		// SelectValue and GetSelectedValue go through this binder.
		this.logLevelBinder = new ComboBinder<LogLevel>(this.cmbLogLevel, new ComboItem<LogLevel>[]
		{
			new ComboItem<LogLevel>(ResourceLocalizer.Translate(LStrings.None, false), LogLevel.NONE),
			new ComboItem<LogLevel>(ResourceLocalizer.Translate(LStrings.Default, false), LogLevel.MINIMUM),
			new ComboItem<LogLevel>(ResourceLocalizer.Translate(LStrings.Detailed, false), LogLevel.NORMAL),
			new ComboItem<LogLevel>(ResourceLocalizer.Translate(LStrings.Debug, false), LogLevel.DEBUG)
		});
	}

	private void TranslateControls()
	{
		ResourceLocalizer.ApplyControlTranslations(this);
		passwordLabel.Text = ResourceLocalizer.Translate(LStrings.Password, false);
		verifyPasswordLabel.Text = ResourceLocalizer.Translate(LStrings.VerifyPassword, false);
		passwordProtectionLabel.Text = ResourceLocalizer.Translate(LStrings.PasswordProtection, false);
		protectSettingsCheck.Text = ResourceLocalizer.Translate(LStrings.ProtectSettings, false);
		protectAllCheck.Text = ResourceLocalizer.Translate(LStrings.ProtectAll, false);
		openLogButton.Text = ResourceLocalizer.Translate(LStrings.OpenBtn, false);
		sendLogButton.Text = ResourceLocalizer.Translate(LStrings.Send, false) + "...";
		enhancedSecurityCheck.Text = ResourceLocalizer.Translate(LStrings.EnhancedSecurity, false);
	}

	private void UpdateControlStates()
	{
		// Either protection option enables the password fields and ProtectAll; with both unchecked
		// they are disabled.
		bool enabled = (protectSettingsCheck.Checked || enhancedSecurityCheck.Checked);
		protectAllCheck.Enabled = enabled;
		txtPassword.Enabled = enabled;
		txtVerifyPassword.Enabled = enabled;
	}

	public override void InitControls()
	{
		protectSettingsCheck.Checked = GNconfig.Data.ProtectSettings;
		enhancedSecurityCheck.Checked = GNconfig.Data.EnhancedSecurity;
		protectAllCheck.Checked = GNconfig.Data.ProtectAll;
		// The decrypted password goes into both boxes, so an unchanged page passes the match check
		// in IsPresentable.
		txtPassword.Text = passwordGuard.GetStoredPassword();
		txtVerifyPassword.Text = txtPassword.Text;
		UpdateControlStates();
		this.logLevelBinder.SelectValue(GNconfig.Data.LogLevel);
	}

	public override void RefreshPresentation()
	{
		AccountManager accman = MainApplicationContext.GetInstance().GetAlertManager();
		MailAccount account = accman.GetDefaultMailAccount();
		// Sending logs needs a default mail account; without one the button is disabled.
		sendLogButton.Enabled = (account != null);
	}

	/// <summary>
	/// Passwords are validated only when a protection option is checked. Trim rejects
	/// whitespace-only input, but the comparison is untrimmed, so "ab " and "ab" do not match.
	/// </summary>
	public override bool IsPresentable()
	{
		bool retVal = true;
		if (protectSettingsCheck.Checked || enhancedSecurityCheck.Checked)
		{
			if (txtPassword.Text.Trim().Length == 0 ||
				txtVerifyPassword.Text.Trim().Length == 0)
			{
				MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.ErrorNotAllFields, false), null);
				retVal = false;
			}
			else if (!txtPassword.Text.Equals(txtVerifyPassword.Text))
			{
				MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.PasswordNotMatch, false), null);
				retVal = false;
			}
		}
		return retVal;
	}

	public override void PrepareDisplay()
	{
		GNconfig.Data.ProtectSettings = protectSettingsCheck.Checked;
		GNconfig.Data.EnhancedSecurity = enhancedSecurityCheck.Checked;
		GNconfig.Data.ProtectAll = protectAllCheck.Checked;
		// The password is saved even when both protection options are unchecked.
		passwordGuard.SetPassword(txtPassword.Text);

		GNconfig.Data.LogLevel = this.logLevelBinder.GetSelectedValue();
		// The new level takes effect in the running logger at once, not only in the configuration.
		Logger.SetLogLevel(GNconfig.Data.LogLevel);
	}

	private void btnViewLogFile_Click(object sender, EventArgs e)
	{
		BrowserLauncher.StartProcess(Logger.GetFullFilename(), null);
	}

	// Pressing browse button.
	private void btnOmvcs_Click(object sender, EventArgs e)
	{
		// Writes the configuration into the chosen folder; ConfigManager's boolean result picks
		// the success or failure message.
		if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
		{
			if (ConfigManager.SaveConfigToFile(folderBrowserDialog1.SelectedPath))
			{
				MessageDialogs.ShowInformation(ResourceLocalizer.Translate(LStrings.OperationSuccessful, false), null);
			}
			else
			{
				MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.OperationFailed, false), null);
			}
		}
	}

	// Resore button.
	private void btnRestore_Click(object sender, EventArgs e)
	{
		try
		{
			Logger.LogMessage("Backup/Restore settings pressed");
			if (openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				Logger.LogMessage("open file ok");
				if (MessageDialogs.ShowQuestion(ResourceLocalizer.Translate(LStrings.ConfirmRestore, false), true, null) == DialogResult.Yes)
				{
					// After the import, the hosting form, obtained by casting GetAttachedContext
					// to Form, is given a Cancel result and closed.
					ConfigManager.ImportConfigFile(openFileDialog1.FileName);
					((Form)GetAttachedContext()).DialogResult = DialogResult.Cancel;
					Logger.LogMessage("Should restore now");
					((Form)GetAttachedContext()).Close();
				}
				else
				{
					Logger.LogMessage("no restore");
				}
			}
			else
			{
				Logger.LogMessage("file not chosen");
			}
		}
		catch (Exception exc)
		{
			// Exceptions from the dialogs or the import are logged here and not passed on to the
			// click handler's caller.
			Logger.LogException(exc, true);
		}
	}

	// Reset button.
	private void btnReset_Click(object sender, EventArgs e)
	{
		if (MessageDialogs.ShowQuestion(ResourceLocalizer.Translate(LStrings.ConfirmReset, false), true, null) == DialogResult.Yes)
		{
			// Handles the host form the same way as a restore, once the reset has run.
			ConfigManager.ResetConfig();
			((Form)GetAttachedContext()).DialogResult = DialogResult.Cancel;
			((Form)GetAttachedContext()).Close();
		}
	}

	private void btnEmailLogs_Click(object sender, EventArgs e)
	{
		try
		{
			// Builds a LogReport mail context with one recipient, the log file's name as title and
			// the log file as an attachment, then opens it in the composer.
			AccountContext context = new AccountContext();

			string logFile = Logger.GetFullFilename();
			context.SetSession(MailPriority.LogReport);

			context.SetInfo(new MailInfo());
			context.GetInfo().ToList = new List<ContactItem>();
			context.GetInfo().ToList.Add(new ContactItem("developer@notifier.example", "developer@notifier.example"));
			context.GetInfo().Title = System.IO.Path.GetFileName(logFile);
			MailAttachment attachment = new MailAttachment();
			attachment.StorageFilename = logFile;
			attachment.Filename = System.IO.Path.GetFileName(logFile);
			context.GetInfo().MailAttachmentList.Add(attachment);

			AttachmentHelper.OpenComposer(context);
		}
		catch (Exception exc)
		{
			// A failure while building the message is logged and the composer is not opened.
			Logger.LogException(exc, true);
			return;
		}
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		// Only the designer container is disposed here; the base class handles the rest.
		if (disposing && (components != null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Windows Form Designer generated code

	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedOptionsForm));
		this.logLevelLabel = new DevComponents.DotNetBar.LabelX();
		this.cmbLogLevel = new DevComponents.DotNetBar.Controls.ComboBoxEx();
		this.logLevelCaptionLabel = new DevComponents.DotNetBar.LabelX();
		this.protectAllCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.verifyPasswordLabel = new DevComponents.DotNetBar.LabelX();
		this.txtVerifyPassword = new DevComponents.DotNetBar.Controls.TextBoxX();
		this.protectSettingsCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.passwordLabel = new DevComponents.DotNetBar.LabelX();
		this.txtPassword = new DevComponents.DotNetBar.Controls.TextBoxX();
		this.passwordProtectionLabel = new DevComponents.DotNetBar.LabelX();
		this.openLogButton = new DevComponents.DotNetBar.ButtonX();
		this.backupLabel = new DevComponents.DotNetBar.LabelX();
		this.backupButton = new DevComponents.DotNetBar.ButtonX();
		this.restoreButton = new DevComponents.DotNetBar.ButtonX();
		this.resetButton = new DevComponents.DotNetBar.ButtonX();
		this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
		this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
		this.sendLogButton = new DevComponents.DotNetBar.ButtonX();
		this.enhancedSecurityCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.SuspendLayout();
		// 
		// logLevelLabel
		// 
		this.logLevelLabel.BackColor = System.Drawing.Color.Transparent;
		// 
		// 
		// 
		this.logLevelLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		resources.ApplyResources(this.logLevelLabel, "lblLogDescription");
		this.logLevelLabel.Name = "lblLogDescription";
		// 
		// cmbLogLevel
		// 
		this.cmbLogLevel.DisplayMember = "Text";
		this.cmbLogLevel.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
		this.cmbLogLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		this.cmbLogLevel.FormattingEnabled = true;
		resources.ApplyResources(this.cmbLogLevel, "cmbLogLevel");
		this.cmbLogLevel.Name = "cmbLogLevel";
		this.cmbLogLevel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
		// 
		// logLevelCaptionLabel
		// 
		resources.ApplyResources(this.logLevelCaptionLabel, "lblLogFile");
		this.logLevelCaptionLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(242)))), ((int)(((byte)(248)))));
		// 
		// 
		// 
		this.logLevelCaptionLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.logLevelCaptionLabel.ForeColor = System.Drawing.Color.DarkSlateGray;
		this.logLevelCaptionLabel.Name = "lblLogFile";
		this.logLevelCaptionLabel.PaddingLeft = 6;
		// 
		// protectAllCheck
		// 
		this.protectAllCheck.BackgroundStyle.Class = "";
		this.protectAllCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.protectAllCheck.Checked = true;
		this.protectAllCheck.CheckState = System.Windows.Forms.CheckState.Checked;
		this.protectAllCheck.CheckValue = this.protectAllCheck.CheckValueChecked;
		this.protectAllCheck.FocusCuesEnabled = false;
		resources.ApplyResources(this.protectAllCheck, "chkProtectAll");
		this.protectAllCheck.Name = "chkProtectAll";
		this.protectAllCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
		// 
		// verifyPasswordLabel
		// 
		this.verifyPasswordLabel.BackgroundStyle.Class = "";
		this.verifyPasswordLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		resources.ApplyResources(this.verifyPasswordLabel, "lblVerifyPassword");
		this.verifyPasswordLabel.Name = "lblVerifyPassword";
		// 
		// txtVerifyPassword
		// 
		// 
		// 
		// 
		this.txtVerifyPassword.Border.Class = "TextBoxBorder";
		this.txtVerifyPassword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		resources.ApplyResources(this.txtVerifyPassword, "txtVerifyPassword");
		this.txtVerifyPassword.Name = "txtVerifyPassword";
		this.txtVerifyPassword.UseSystemPasswordChar = true;
		// 
		// protectSettingsCheck
		// 
		this.protectSettingsCheck.BackgroundStyle.Class = "";
		this.protectSettingsCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.protectSettingsCheck.Checked = true;
		this.protectSettingsCheck.CheckState = System.Windows.Forms.CheckState.Checked;
		this.protectSettingsCheck.CheckValue = this.protectSettingsCheck.CheckValueChecked;
		this.protectSettingsCheck.FocusCuesEnabled = false;
		resources.ApplyResources(this.protectSettingsCheck, "chkSettingsProtection");
		this.protectSettingsCheck.Name = "chkSettingsProtection";
		this.protectSettingsCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
		this.protectSettingsCheck.CheckedChanged += new System.EventHandler(
			(object sender, EventArgs e) => 
			{
				UpdateControlStates();
			}
		);
		// 
		// passwordLabel
		// 
		this.passwordLabel.BackgroundStyle.Class = "";
		this.passwordLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		resources.ApplyResources(this.passwordLabel, "lblPassword");
		this.passwordLabel.Name = "lblPassword";
		// 
		// txtPassword
		// 
		// 
		// 
		// 
		this.txtPassword.Border.Class = "TextBoxBorder";
		this.txtPassword.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		resources.ApplyResources(this.txtPassword, "txtPassword");
		this.txtPassword.Name = "txtPassword";
		this.txtPassword.UseSystemPasswordChar = true;
		// 
		// passwordProtectionLabel
		// 
		resources.ApplyResources(this.passwordProtectionLabel, "lblProtection");
		this.passwordProtectionLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(242)))), ((int)(((byte)(248)))));
		// 
		// 
		// 
		this.passwordProtectionLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.passwordProtectionLabel.ForeColor = System.Drawing.Color.DarkSlateGray;
		this.passwordProtectionLabel.Name = "lblProtection";
		this.passwordProtectionLabel.PaddingLeft = 6;
		// 
		// openLogButton
		// 
		this.openLogButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		this.openLogButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
		resources.ApplyResources(this.openLogButton, "btnViewLogFile");
		this.openLogButton.Name = "btnViewLogFile";
		this.openLogButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
		this.openLogButton.Click += new System.EventHandler(this.btnViewLogFile_Click);
		// 
		// backupLabel
		// 
		resources.ApplyResources(this.backupLabel, "lblConfFolder");
		this.backupLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(242)))), ((int)(((byte)(248)))));
		// 
		// 
		// 
		this.backupLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.backupLabel.ForeColor = System.Drawing.Color.DarkSlateGray;
		this.backupLabel.Name = "lblConfFolder";
		this.backupLabel.PaddingLeft = 6;
		// 
		// backupButton
		// 
		this.backupButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		this.backupButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
		resources.ApplyResources(this.backupButton, "btnOpenLocation");
		this.backupButton.Name = "btnOpenLocation";
		this.backupButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
		this.backupButton.Click += new System.EventHandler(this.btnOmvcs_Click);
		// 
		// restoreButton
		// 
		this.restoreButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		this.restoreButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
		resources.ApplyResources(this.restoreButton, "btnRestoreSettings");
		this.restoreButton.Name = "btnRestoreSettings";
		this.restoreButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
		this.restoreButton.Click += new System.EventHandler(this.btnRestore_Click);
		// 
		// resetButton
		// 
		this.resetButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		this.resetButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
		resources.ApplyResources(this.resetButton, "btnResetSettings");
		this.resetButton.Name = "btnResetSettings";
		this.resetButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
		this.resetButton.Click += new System.EventHandler(this.btnReset_Click);
		// 
		// openFileDialog1
		// 
		this.openFileDialog1.FileName = "snapshot.omvcs";
		resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
		// 
		// sendLogButton
		// 
		this.sendLogButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		this.sendLogButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
		resources.ApplyResources(this.sendLogButton, "btnEmailLogs");
		this.sendLogButton.Name = "btnEmailLogs";
		this.sendLogButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
		this.sendLogButton.Click += new System.EventHandler(this.btnEmailLogs_Click);
		// 
		// enhancedSecurityCheck
		// 
		this.enhancedSecurityCheck.BackgroundStyle.Class = "";
		this.enhancedSecurityCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.enhancedSecurityCheck.Checked = true;
		this.enhancedSecurityCheck.CheckState = System.Windows.Forms.CheckState.Checked;
		this.enhancedSecurityCheck.CheckValue = this.enhancedSecurityCheck.CheckValueChecked;
		this.enhancedSecurityCheck.FocusCuesEnabled = false;
		resources.ApplyResources(this.enhancedSecurityCheck, "chkEnhancedSecurity");
		this.enhancedSecurityCheck.Name = "chkEnhancedSecurity";
		this.enhancedSecurityCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
		this.enhancedSecurityCheck.CheckedChanged += new System.EventHandler(
			(object sender, EventArgs e) => 
			{
				UpdateControlStates();
			}
		);
		// 
		// AdvancedOptionsForm
		// 
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.enhancedSecurityCheck);
		this.Controls.Add(this.sendLogButton);
		this.Controls.Add(this.resetButton);
		this.Controls.Add(this.restoreButton);
		this.Controls.Add(this.backupButton);
		this.Controls.Add(this.backupLabel);
		this.Controls.Add(this.openLogButton);
		this.Controls.Add(this.logLevelLabel);
		this.Controls.Add(this.cmbLogLevel);
		this.Controls.Add(this.logLevelCaptionLabel);
		this.Controls.Add(this.protectAllCheck);
		this.Controls.Add(this.verifyPasswordLabel);
		this.Controls.Add(this.txtVerifyPassword);
		this.Controls.Add(this.protectSettingsCheck);
		this.Controls.Add(this.passwordLabel);
		this.Controls.Add(this.txtPassword);
		this.Controls.Add(this.passwordProtectionLabel);
		this.Name = "AdvancedOptionsForm";
		this.ResumeLayout(false);
	}

	#endregion

}
