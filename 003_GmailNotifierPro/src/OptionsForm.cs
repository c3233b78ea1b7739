/*
 * A modal options dialog assembled from a fixed sequence of settings pages. ShowOptions opens it
 * only after the password guard grants access. Afterwards, whether or not the dialog opened, it
 * restarts the application if the configuration was imported or reset. OnApplied saves the
 * configuration and always raises the change hint. Closing the form reloads the tray form's
 * appearance.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

internal sealed class OptionsForm : NotifierPageDialog
{
	/// <summary>
	/// Pages are added in the order they are listed. The optional pageType is handed to the base
	/// dialog together with 420.
	/// </summary>
	private OptionsForm(Form owner, Type pageType = null) : base(owner, pageType, 420)
	{
		this.InitializeComponent();
		this.ApplyTranslations();
		this.AddPage(new GeneralOptionsPanel());
		this.AddPage(new AccountsSettingsPanel());
		this.AddPage(new ThemeOptionsForm());
		this.AddPage(new PopupSettingsPanel());
		this.AddPage(new AppearanceSettingsPanel());
		this.AddPage(new CustomActionsForm());
		this.AddPage(new BrowserOptionsPanel());
		this.AddPage(new ScheduleOptionsPanel());
		this.AddPage(new MailOptionsPanel());
		this.AddPage(new SettingsPage());
		this.AddPage(new ShortcutsForm());
		this.AddPage(new UpdateOptionsPanel());
		this.AddPage(new ProxySettingsPanel());
		this.AddPage(new LocalServerOptionsPanel());
		this.AddPage(new AdvancedOptionsForm());
		this.AddPage(new RegistrationForm());
		this.CenterOnScreen();
	}

	public static void ShowOptions(Form owner, Type pageType)
	{
		if (new PasswordGuard().RequestAccess(ConfigArea.TAB))
		{
			new OptionsForm(owner, pageType).ShowDialog(owner);
		}
		// This check also runs when access was refused or the dialog was cancelled. An import or
		// reset ends with an information message and a shutdown.
		if (ConfigManager.IsImported() || ConfigManager.IsReset())
		{
			MessageDialogs.ShowInformation(ResourceLocalizer.Translate(LStrings.ConfigRestart, false), null);
			MainApplicationContext context = MainApplicationContext.GetInstance();
			context.ShutdownApplication();
		}
	}

	private void ApplyTranslations()
	{
		ResourceLocalizer.ApplyControlTranslations(this);
		this.Text = BrandingManager.GetAppName() + StringDecoder.Decode(-870404945) + ResourceLocalizer.Translate(LStrings.Options, false);
	}

	public override void OnApplied()
	{
		// A save failure is reported only in portable mode. The change hint is raised whatever the
		// save result.
		if (!GNconfig.Save() && DataFolderManager.IsPortableActive())
		{
			MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.ErrorSaveSettings, false), this);
		}
		GNconfig.TriggerChangeHint();
	}

	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(OptionsForm));
		this.SuspendLayout();
		resources.ApplyResources(this, StringDecoder.Decode(-870413125));
		this.AutoScaleMode = AutoScaleMode.Font;
		this.SetHelpTopic(StringDecoder.Decode(-870436026));
		this.Name = StringDecoder.Decode(-870385418);
		this.FormClosing += (sender, e) =>
		{
			NotifierForm notifierForm = MainApplicationContext.GetInstance().GetTrayIcon();
			notifierForm.LoadAppearance();
		};
		this.ResumeLayout(false);
	}
}
