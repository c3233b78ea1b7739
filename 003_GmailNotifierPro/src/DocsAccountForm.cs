/*
 * Hosts an account editor for one docs account that loads, validates and exports its settings.
 * Clearing the ignore list acts on the manager's copy of the account, found by ID;
 * re-authenticating checks a fresh account of the same type and copies its tokens back only if an
 * access token was returned.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

internal sealed class DocsAccountForm : BaseUserControl
{
	private DocsAccount profile;

	private System.ComponentModel.IContainer components = null;
	private AccountEditControl mailProfileControl;
	private DevComponents.DotNetBar.ButtonX btnClearIgnored;
	internal DevComponents.DotNetBar.ButtonX reAuthButton;

	public DocsAccountForm(PasswordAccount profile)
	{
		//This call is required by the Windows Form Designer.
		InitializeComponent();

		// Translation runs after the designer has created the buttons, because it sets their text.
		TranslateControls();
		this.profile = profile as DocsAccount;
		// The editor gets the original account plus a factory that builds new DocsAccount
		// instances.
		mailProfileControl.LoadAccount(profile, new AccountEditControl.AccountProvider(CreateDocsAccount), null);
	}

	public AccountSettingsData GetAccountData()
	{
		return mailProfileControl.ToAccountDraft();
	}

	private void TranslateControls()
	{
		ResourceLocalizer.ApplyControlTranslations(this);
		btnClearIgnored.Text = ResourceLocalizer.Translate(LStrings.ClearIgnoreList, false);
		reAuthButton.Text = ResourceLocalizer.Translate(LStrings.ReAuthenticate, false);
	}

	public override bool IsPresentable()
	{
		return mailProfileControl.Validate();
	}

	public DocsAccount CreateDocsAccount()
	{
		return new DocsAccount();
	}

	private void btnClearIgnored_Click(object sender, EventArgs e)
	{
		AccountManager accman = MainApplicationContext.GetInstance().GetAlertManager();
		// This is null when the ID is unknown or the account is another type, and then nothing is
		// cleared.
		DocsAccount account = accman.GetAccount(profile.ID) as DocsAccount;
		if (account != null)
		{
			account.ClearIgnoreList();
		}
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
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
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DocsAccountForm));
		this.mailProfileControl = new AccountEditControl();
		this.btnClearIgnored = new DevComponents.DotNetBar.ButtonX();
		this.reAuthButton = new DevComponents.DotNetBar.ButtonX();
		this.SuspendLayout();
		// 
		// mailProfileControl
		// 
		resources.ApplyResources(this.mailProfileControl, "mailProfileControl");
		this.mailProfileControl.Name = "mailProfileControl";
		// 
		// btnClearIgnored
		// 
		this.btnClearIgnored.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		this.btnClearIgnored.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
		resources.ApplyResources(this.btnClearIgnored, "btnClearIgnored");
		this.btnClearIgnored.Name = "btnClearIgnored";
		this.btnClearIgnored.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
		this.btnClearIgnored.Click += new System.EventHandler(this.btnClearIgnored_Click);
		// 
		// reAuthButton
		// 
		this.reAuthButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		this.reAuthButton.AntiAlias = true;
		this.reAuthButton.ColorTable = DevComponents.DotNetBar.eButtonColor.Office2007WithBackground;
		this.reAuthButton.FocusCuesEnabled = false;
		resources.ApplyResources(this.reAuthButton, "btnReauth");
		this.reAuthButton.Name = "btnReauth";
		this.reAuthButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
		this.reAuthButton.Click += new EventHandler((object sender, EventArgs e) =>
		{
			AccountUpdateScheduler scheduler = MainApplicationContext.GetInstance().GetPopupNotifier();
			DocsAccount newProfile = new DocsAccount();
			newProfile.AccountType = profile.AccountType;

			scheduler.GetCheckResult(newProfile);
			if (String.IsNullOrEmpty(newProfile.AccessToken))
				return;

			profile.AccessToken = newProfile.AccessToken;
			profile.RefreshToken = newProfile.RefreshToken;
		});
		// 
		// DocsAccountForm
		// 
		resources.ApplyResources(this, "$this");
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.reAuthButton);
		this.Controls.Add(this.btnClearIgnored);
		this.Controls.Add(this.mailProfileControl);
		this.Name = "DocsAccountForm";
		this.ResumeLayout(false);
	}

	#endregion
}
