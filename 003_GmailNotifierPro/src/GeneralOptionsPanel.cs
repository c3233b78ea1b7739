/*
 * Edits the general options by moving values between the shared settings in GNconfig.Data and the
 * panel's controls. The constructor builds the controls, translates the labels and fills each
 * combo through a ComboBinder. LoadSettings copies config into the controls, and PrepareDisplay
 * copies them back. The check interval is shown in minutes on the slider but stored in seconds in
 * config. Whether auto-start is on is read from a value in the current user's registry, while
 * writing it goes through GNconfig.SetupAutostart.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

internal sealed class GeneralOptionsPanel : BaseUserControl
{
	/// <summary>
	/// These binders map the tray-icon combos to ClickAction values. The double- and middle-click
	/// binders are built with singleClickBinder as their second argument instead of their own item
	/// list.
	/// </summary>
	private ComboBinder<GmailNotifierPro.ClickAction> 
		singleClickBinder, doubleClickBinder, middleClickBinder;	

	/// <summary>
	/// Has its own list of four actions, and its last entry is OpenWebBrowser rather than
	/// OpenGmail.
	/// </summary>
	private ComboBinder<GmailNotifierPro.ClickAction>
		accountClickBinder;	

	private ComboBinder<string>
		languageBinder;

	private System.ComponentModel.IContainer
		components;

	private Slider 
		intervalSlider;

	private ComboBoxEx
		singleClickCombo, doubleClickCombo;
	
	internal CheckBoxX
		AutoStartMinimizedCheck, AutoStartCheck;

	internal LabelX 
		generalHeaderLabel,
		startupHeaderLabel,
		clicksHeaderLabel,
		singleClickLabel, 
		doubleClickLabel, 
		languageLabel,
		selectLanguageLabel;

	private ComboBoxEx 
		languageCombo;
	
	internal LabelX
		middleClickLabel;
	
	private ComboBoxEx 
		middleClickCombo;
	
	internal CheckBoxX 
		AlwaysStartMinimizedCheck, 
		AutoCheckAccountsCheck;
	
	internal LabelX 
		accountClickLabel;
	
	private ComboBoxEx 
		accountClickCombo;
	
	internal LabelX
		accountsHeaderLabel;
			
	public GeneralOptionsPanel()
	{
		// This must run first because ApplyTranslations and every binder below use controls that
		// it creates, and those fields are null until then.
		this.InitializeComponent();

		this.ApplyTranslations();

		this.singleClickBinder 

			= new ComboBinder<GmailNotifierPro.ClickAction>
			(
				this.singleClickCombo,
				new GmailNotifierPro.ComboItem<GmailNotifierPro.ClickAction>
					(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.None, false), GmailNotifierPro.ClickAction.None), 
				new GmailNotifierPro.ComboItem<GmailNotifierPro.ClickAction>
					(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.ClickActionCheckNow, false), GmailNotifierPro.ClickAction.CheckNow), 
				new GmailNotifierPro.ComboItem<GmailNotifierPro.ClickAction>
					(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.ClickActionNotifyAgain, false), GmailNotifierPro.ClickAction.NotifyUnread), 
				new GmailNotifierPro.ComboItem<GmailNotifierPro.ClickAction>
					(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.ClickActionOpenBrowser, false), GmailNotifierPro.ClickAction.OpenGmail), 
				new GmailNotifierPro.ComboItem<GmailNotifierPro.ClickAction>
					(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.ClickActionShowWindow, false), GmailNotifierPro.ClickAction.OpenMainWindow), 
				new GmailNotifierPro.ComboItem<GmailNotifierPro.ClickAction>
					(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.ClickActionComposeMail, false), GmailNotifierPro.ClickAction.NewMail), 
				new GmailNotifierPro.ComboItem<GmailNotifierPro.ClickAction>
					(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.ShowFlyout, false), GmailNotifierPro.ClickAction.ShowFlyout)
			);

		doubleClickBinder

			= new ComboBinder<GmailNotifierPro.ClickAction>(this.doubleClickCombo, this.singleClickBinder);

		middleClickBinder

			= new ComboBinder<GmailNotifierPro.ClickAction>(this.middleClickCombo, this.singleClickBinder);

		this.accountClickBinder

			= new ComboBinder<GmailNotifierPro.ClickAction>
			(
				this.accountClickCombo,
				new GmailNotifierPro.ComboItem<GmailNotifierPro.ClickAction>
					(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.None, false), GmailNotifierPro.ClickAction.None), 
				new GmailNotifierPro.ComboItem<GmailNotifierPro.ClickAction>
					(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.ClickActionCheckNow, false), GmailNotifierPro.ClickAction.CheckNow), 
				new GmailNotifierPro.ComboItem<GmailNotifierPro.ClickAction>
					(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.ClickActionNotifyAgain, false), GmailNotifierPro.ClickAction.NotifyUnread), 
				new GmailNotifierPro.ComboItem<GmailNotifierPro.ClickAction>
					(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.OpenInWebBrowser, false), GmailNotifierPro.ClickAction.OpenWebBrowser)

			);
		
		// Adds one combo item per LanguageInfo, showing DisplayName and using LanguageCode as the
		// value that is stored in config.
		var langProvider = new GmailNotifierPro.Translations.LanguageProvider();
		var languages = new List<GmailNotifierPro.ComboItem<string>>();
		foreach (GmailNotifierPro.Translations.LanguageInfo info in langProvider.LanguageList)
		{
			languages.Add(new GmailNotifierPro.ComboItem<string>(info.DisplayName, info.LanguageCode));
		}

		this.languageBinder

			= new ComboBinder<string>(this.languageCombo, languages.ToArray());

		// The language combo is disabled while ResourceLocalizer reports an override as loaded.
		this.languageCombo.Enabled

			= !ResourceLocalizer.IsOverrideLoaded();
	}
	
	/// <summary>
	/// The generic control translation runs first, so the explicit label assignments after it take
	/// precedence. accountClickLabel reuses the SingleClick string.
	/// </summary>
	private void ApplyTranslations()
	{
		ResourceLocalizer.ApplyControlTranslations(this);
        
		this.languageLabel.Text
			= ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.Language, false);

		this.selectLanguageLabel.Text
			= ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.SelectLanguage, false);

		this.singleClickLabel.Text
			= ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.SingleClick, false) + ":";

		this.doubleClickLabel.Text
			= ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.DoubleClick, false) + ":";

		this.accountClickLabel.Text
			= ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.SingleClick, false) + ":";
	}

	public override void LoadSettings()
	{
		this.AutoCheckAccountsCheck.Checked
			= GmailNotifierPro.GNconfig.Data.AutoCheckAccounts;

		// UpdateInterval is in seconds and the slider is in minutes, so integer division
		// truncates; for example, 150 seconds shows as 2.
		this.intervalSlider.Value
			= GmailNotifierPro.GNconfig.Data.UpdateInterval / 60;

		// AutoStartCheck is checked only when the named value exists under the key. If the key
		// can't be opened, key is null and GetValue throws. Any exception is logged and leaves the
		// checkbox unchanged.
		try
		{
			var key
				= Microsoft.Win32.Registry.CurrentUser.OpenSubKey(StringDecoder.Decode(-870439775), true);

			if (key.GetValue(StringDecoder.Decode(-870389019)) == null)
			{
				this.AutoStartCheck.Checked = false;
			}
			else
			{
				this.AutoStartCheck.Checked = true;
			}

			key.Close();
		}
		catch (Exception ex)
		{
            BelroRia.Logger.LogException(ex, true, null);
		}

		this.AutoStartMinimizedCheck.Checked = GmailNotifierPro.GNconfig.Data.AutoStartMinimized;
		this.AlwaysStartMinimizedCheck.Checked = GmailNotifierPro.GNconfig.Data.AlwaysStartMinimized;

		AccountManager accountManager
			= MainApplicationContext.GetInstance().GetAlertManager();
		
		accountManager.GetAccount(GmailNotifierPro.GNconfig.Data.DefaultAccount);

		this.singleClickBinder.SelectValue(GmailNotifierPro.GNconfig.Data.SingleClickAction);
		
		this.doubleClickBinder.SelectValue(GmailNotifierPro.GNconfig.Data.DoubleClickAction);
		
		this.middleClickBinder.SelectValue(GmailNotifierPro.GNconfig.Data.MiddleButtonClickAction);

		this.accountClickBinder.SelectValue(GmailNotifierPro.GNconfig.Data.AccountSingleClickAction);
		
		this.languageBinder.SelectValue(GmailNotifierPro.GNconfig.Data.LanguageCode);

		// FormatInterval takes seconds, so the minute value is scaled back by 60.
		this.intervalSlider.Text			
			= MessageDialogs.FormatInterval((this.intervalSlider.Value * 60));

		// Runs last so that the enabled states match the checkbox values just loaded.
		this.UpdateEnabledState();
	}

	/// <summary>
	/// Writes every control's value back to GNconfig.Data, which is the reverse of LoadSettings.
	/// </summary>
	public override void PrepareDisplay()
	{
		GmailNotifierPro.GNconfig.Data.AutoCheckAccounts
			= this.AutoCheckAccountsCheck.Checked;
		
		// Converts minutes back to seconds; for example, a slider value of 5 is stored as 300.
		GmailNotifierPro.GNconfig.Data.UpdateInterval
			= intervalSlider.Value * 60;

		GmailNotifierPro.GNconfig.Data.AutoStart
			= AutoStartCheck.Checked;

		GmailNotifierPro.GNconfig.Data.AutoStartMinimized
			= AutoStartMinimizedCheck.Checked;

		GmailNotifierPro.GNconfig.Data.AlwaysStartMinimized
			= AlwaysStartMinimizedCheck.Checked;

		// Called only after AutoStart and both minimized flags have been stored in config.
		GmailNotifierPro.GNconfig.SetupAutostart();
		
		GmailNotifierPro.GNconfig.Data.SingleClickAction
			= singleClickBinder.GetSelectedValue();
		
		GmailNotifierPro.GNconfig.Data.DoubleClickAction
			= doubleClickBinder.GetSelectedValue();
		
		GmailNotifierPro.GNconfig.Data.MiddleButtonClickAction
			= middleClickBinder.GetSelectedValue();

		GmailNotifierPro.GNconfig.Data.AccountSingleClickAction
			= accountClickBinder.GetSelectedValue();

		// The code changes the language, and shows the LanguageChange notice once, only when the
		// selected code differs from the stored one, so re-saving the same language shows nothing.
		if (GmailNotifierPro.GNconfig.Data.LanguageCode != this.languageBinder.GetSelectedValue())
		{
			GmailNotifierPro.GNconfig.Data.LanguageCode = this.languageBinder.GetSelectedValue();

			MessageDialogs.ShowInformation(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.LanguageChange, false), null);
		}
	}

	/// <summary>
	/// Keeps the slider's caption in step with its value while the user drags it.
	/// </summary>
	private void IntervalSliderValueChanged(object sender, System.EventArgs e)
	{
		this.intervalSlider.Text
			= MessageDialogs.FormatInterval((this.intervalSlider.Value * 60));
	}
	
	private void AutoCheckAccountsChanged(object sender, EventArgs e)
	{
		this.UpdateEnabledState();
	}

	/// <summary>
	/// The interval slider is usable only while automatic checking is on, and the start-minimized
	/// option only while auto-start is on. This is called from LoadSettings,
	/// AutoCheckAccountsChanged and the AutoStartCheck CheckedChanged delegate.
	/// </summary>
	private void UpdateEnabledState()
	{
		this.intervalSlider.Enabled
			= this.AutoCheckAccountsCheck.Checked;
		
		this.AutoStartMinimizedCheck.Enabled
			= this.AutoStartCheck.Checked;
	}

	/// <summary>
	/// Disposes the designer component container, if any, before the base control.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}

		base.Dispose(disposing);
	}
	
	/// <summary>
	/// Each control's layout and text come from the resource entry passed to ApplyResources. The
	/// slider is limited to 1 through 60 minutes with a default of 2. The ValueChanged and
	/// CheckedChanged handlers are wired up here.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources
			= new System.ComponentModel.ComponentResourceManager(typeof(GeneralOptionsPanel));

		this.intervalSlider = new Slider();
		this.AutoStartMinimizedCheck = new CheckBoxX();
		this.AutoStartCheck = new CheckBoxX();
		this.generalHeaderLabel = new LabelX();
		this.startupHeaderLabel = new LabelX();
		this.clicksHeaderLabel = new LabelX();
		this.singleClickLabel = new LabelX();
		this.singleClickCombo = new ComboBoxEx();
		this.doubleClickLabel = new LabelX();
		this.doubleClickCombo = new ComboBoxEx();
		this.languageLabel = new LabelX();
		this.selectLanguageLabel = new LabelX();
		this.languageCombo = new ComboBoxEx();
		this.middleClickLabel = new LabelX();
		this.middleClickCombo = new ComboBoxEx();
		this.AlwaysStartMinimizedCheck = new CheckBoxX();
		this.AutoCheckAccountsCheck = new CheckBoxX();
		this.accountClickLabel = new LabelX();
		this.accountClickCombo = new ComboBoxEx();
		this.accountsHeaderLabel = new LabelX();
		this.SuspendLayout();
        // 
        // intervalSlider
        // 
        this.intervalSlider.BackColor = System.Drawing.Color.Transparent;

		this.intervalSlider.BackgroundStyle.CornerType
			= DevComponents.DotNetBar.eCornerType.Square;

		this.intervalSlider.FocusCuesEnabled
			= false;

		this.intervalSlider.LabelWidth
			= 60;

		resources.ApplyResources(this.intervalSlider, "UpdateInterval");

		this.intervalSlider.Maximum
			= 60;

		this.intervalSlider.Minimum
			= 1;

		this.intervalSlider.Name
			= "UpdateInterval";

		this.intervalSlider.Style
			= DevComponents.DotNetBar.eDotNetBarStyle.Office2007;

		this.intervalSlider.TrackMarker
			= false;

		this.intervalSlider.Value
			= 2;

		this.intervalSlider.ValueChanged
			+= new System.EventHandler(this.IntervalSliderValueChanged);

        // 
        // AutoStartMinimizedCheck
        // 
		this.AutoStartMinimizedCheck.BackgroundStyle.CornerType
			= DevComponents.DotNetBar.eCornerType.Square;

		this.AutoStartMinimizedCheck.FocusCuesEnabled
			= false;

		resources.ApplyResources(this.AutoStartMinimizedCheck, "AutoStartMinimized");

		this.AutoStartMinimizedCheck.Name
			= "AutoStartMinimized";

		this.AutoStartMinimizedCheck.Style
			= DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
        // 
        // AutoStartCheck
        // 
		this.AutoStartCheck.BackgroundStyle.CornerType
			= DevComponents.DotNetBar.eCornerType.Square;

		this.AutoStartCheck.FocusCuesEnabled
			= false;

		resources.ApplyResources(this.AutoStartCheck, "AutoStart");

		this.AutoStartCheck.Name
			= "AutoStart";

		this.AutoStartCheck.Style
			= DevComponents.DotNetBar.eDotNetBarStyle.Office2007;

		this.AutoStartCheck.CheckedChanged +=
			delegate
			{
				this.UpdateEnabledState();
			};

        // 
        // generalHeaderLabel
        // 
		resources.ApplyResources(this.generalHeaderLabel, "GeneralCaption");

		this.generalHeaderLabel.BackColor
			= System.Drawing.Color.FromArgb(240, 242, 248);

		this.generalHeaderLabel.BackgroundStyle.CornerType
			= DevComponents.DotNetBar.eCornerType.Square;

		this.generalHeaderLabel.ForeColor
			= System.Drawing.Color.DarkSlateGray;

		this.generalHeaderLabel.Name
			= "GeneralCaption";

		this.generalHeaderLabel.PaddingLeft
			= 6;

        // 
        // startupHeaderLabel
        // 
		resources.ApplyResources(this.startupHeaderLabel, "CheckIntervalCaption");

		this.startupHeaderLabel.BackColor
			= System.Drawing.Color.FromArgb(240, 242, 248);

		this.startupHeaderLabel.BackgroundStyle.CornerType
			= DevComponents.DotNetBar.eCornerType.Square;

		this.startupHeaderLabel.ForeColor
			= System.Drawing.Color.DarkSlateGray;

		this.startupHeaderLabel.Name
			= "CheckIntervalCaption";

		this.startupHeaderLabel.PaddingLeft
			= 6;

        // 
        // clicksHeaderLabel
        // 
		resources.ApplyResources(this.clicksHeaderLabel, "StartupCaption");

		this.clicksHeaderLabel.BackColor
			= System.Drawing.Color.FromArgb(240, 242, 248);

		this.clicksHeaderLabel.BackgroundStyle.CornerType
			= DevComponents.DotNetBar.eCornerType.Square;

		this.clicksHeaderLabel.ForeColor
			= System.Drawing.Color.DarkSlateGray;

		this.clicksHeaderLabel.Name
			= "StartupCaption";

		this.clicksHeaderLabel.PaddingLeft
			= 6;

        // 
        // singleClickLabel
        // 
		this.singleClickLabel.BackColor
			= System.Drawing.Color.Transparent;

		this.singleClickLabel.BackgroundStyle.CornerType
			= DevComponents.DotNetBar.eCornerType.Square;

		resources.ApplyResources(this.singleClickLabel, "SingleClickLabel");

		this.singleClickLabel.Name
			= "SingleClickLabel";

        // 
        // singleClickCombo
        // 
		this.singleClickCombo.DisplayMember
			= "DisplayText";

		this.singleClickCombo.DrawMode
			= System.Windows.Forms.DrawMode.OwnerDrawFixed;

		this.singleClickCombo.DropDownStyle
			= System.Windows.Forms.ComboBoxStyle.DropDownList;

		this.singleClickCombo.FormattingEnabled
			= true;

		resources.ApplyResources(this.singleClickCombo, "SingleClickCombo");

		this.singleClickCombo.Name
			= "SingleClickCombo";

		this.singleClickCombo.Style
			= DevComponents.DotNetBar.eDotNetBarStyle.Office2007;

        // 
        // doubleClickLabel
        // 
		this.doubleClickLabel.BackColor
			= System.Drawing.Color.Transparent;

		this.doubleClickLabel.BackgroundStyle.CornerType
			= DevComponents.DotNetBar.eCornerType.Square;

		resources.ApplyResources(this.doubleClickLabel, "DoubleClickLabel");

		this.doubleClickLabel.Name
			= "DoubleClickLabel";

        // 
        // doubleClickCombo
        // 
		this.doubleClickCombo.DisplayMember
			= "DisplayText";

		this.doubleClickCombo.DrawMode
			= System.Windows.Forms.DrawMode.OwnerDrawFixed;

		this.doubleClickCombo.DropDownStyle
			= System.Windows.Forms.ComboBoxStyle.DropDownList;

		this.doubleClickCombo.FormattingEnabled
			= true;

		resources.ApplyResources(this.doubleClickCombo, "DoubleClickCombo");

		this.doubleClickCombo.Name
			= "DoubleClickCombo";

		this.doubleClickCombo.Style
			= DevComponents.DotNetBar.eDotNetBarStyle.Office2007;

        // 
        // languageLabel
        // 
		resources.ApplyResources(this.languageLabel, "AppearanceCaption");

		this.languageLabel.BackColor
			= System.Drawing.Color.FromArgb(240, 242, 248);

		this.languageLabel.BackgroundStyle.CornerType
			= DevComponents.DotNetBar.eCornerType.Square;

		this.languageLabel.ForeColor
			= System.Drawing.Color.DarkSlateGray;

		this.languageLabel.Name
			= "AppearanceCaption";

		this.languageLabel.PaddingLeft
			= 6;

        // 
        // selectLanguageLabel
        // 
		this.selectLanguageLabel.BackColor
			= System.Drawing.Color.Transparent;

		this.selectLanguageLabel.BackgroundStyle.CornerType
			= DevComponents.DotNetBar.eCornerType.Square;

		resources.ApplyResources(this.selectLanguageLabel, "LanguageLabel");

		this.selectLanguageLabel.Name
			= "LanguageLabel";

        // 
        // languageCombo
        // 
		this.languageCombo.DisplayMember
			= "DisplayText";

		this.languageCombo.DrawMode
			= System.Windows.Forms.DrawMode.OwnerDrawFixed;

		this.languageCombo.DropDownStyle
			= System.Windows.Forms.ComboBoxStyle.DropDownList;

		this.languageCombo.FormattingEnabled
			= true;

		resources.ApplyResources(this.languageCombo, "LanguageCombo");

		this.languageCombo.Name
			= "LanguageCombo";

		this.languageCombo.Style
			= DevComponents.DotNetBar.eDotNetBarStyle.Office2007;

        // 
        // middleClickLabel
        // 
		this.middleClickLabel.BackColor
			= System.Drawing.Color.Transparent;

		this.middleClickLabel.BackgroundStyle.CornerType
			= DevComponents.DotNetBar.eCornerType.Square;

		resources.ApplyResources(this.middleClickLabel, "MiddleClickLabel");

		this.middleClickLabel.Name
			= "MiddleClickLabel";

        // 
        // middleClickCombo
        // 
		this.middleClickCombo.DisplayMember
			= "DisplayText";

		this.middleClickCombo.DrawMode
			= System.Windows.Forms.DrawMode.OwnerDrawFixed;

		this.middleClickCombo.DropDownStyle
			= System.Windows.Forms.ComboBoxStyle.DropDownList;

		this.middleClickCombo.FormattingEnabled
			= true;

		resources.ApplyResources(this.middleClickCombo, "MiddleClickCombo");

		this.middleClickCombo.Name
			= "MiddleClickCombo";

		this.middleClickCombo.Style
			= DevComponents.DotNetBar.eDotNetBarStyle.Office2007;

        // 
        // AlwaysStartMinimizedCheck
        // 
		this.AlwaysStartMinimizedCheck.BackgroundStyle.CornerType
			= DevComponents.DotNetBar.eCornerType.Square;

		this.AlwaysStartMinimizedCheck.FocusCuesEnabled
			= false;

		resources.ApplyResources(this.AlwaysStartMinimizedCheck, "AlwaysStartMinimized");

		this.AlwaysStartMinimizedCheck.Name
			= "AlwaysStartMinimized";

		this.AlwaysStartMinimizedCheck.Style
			= DevComponents.DotNetBar.eDotNetBarStyle.Office2007;

        // 
        // AutoCheckAccountsCheck
        // 
		this.AutoCheckAccountsCheck.BackgroundStyle.CornerType
			= DevComponents.DotNetBar.eCornerType.Square;

		this.AutoCheckAccountsCheck.FocusCuesEnabled
			= false;

		resources.ApplyResources(this.AutoCheckAccountsCheck, "CheckUnreadMessages");

		this.AutoCheckAccountsCheck.Name
			= "CheckUnreadMessages";

		this.AutoCheckAccountsCheck.Style
			= DevComponents.DotNetBar.eDotNetBarStyle.Office2007;

		this.AutoCheckAccountsCheck.CheckedChanged
			+= new System.EventHandler(this.AutoCheckAccountsChanged);

        // 
        // accountClickLabel
        // 
		this.accountClickLabel.BackColor
			= System.Drawing.Color.Transparent;

		this.accountClickLabel.BackgroundStyle.CornerType
			= DevComponents.DotNetBar.eCornerType.Square;

		resources.ApplyResources(this.accountClickLabel, "SingleClickAccountList");

		this.accountClickLabel.Name
			= "SingleClickAccountList";

        // 
        // accountClickCombo
        // 
		this.accountClickCombo.DisplayMember
			= "DisplayText";

		this.accountClickCombo.DrawMode
			= System.Windows.Forms.DrawMode.OwnerDrawFixed;

		this.accountClickCombo.DropDownStyle
			= System.Windows.Forms.ComboBoxStyle.DropDownList;

		this.accountClickCombo.FormattingEnabled
			= true;

		resources.ApplyResources(this.accountClickCombo, "AccountSingleClickCombo");

		this.accountClickCombo.Name
			= "AccountSingleClickCombo";

		this.accountClickCombo.Style
			= DevComponents.DotNetBar.eDotNetBarStyle.Office2007;

        // 
        // accountsHeaderLabel
        // 
		resources.ApplyResources(this.accountsHeaderLabel, "AccountListCaption");

		this.accountsHeaderLabel.BackColor
			= System.Drawing.Color.FromArgb(240, 242, 248);

		this.accountsHeaderLabel.BackgroundStyle.CornerType
			= DevComponents.DotNetBar.eCornerType.Square;

		this.accountsHeaderLabel.ForeColor
			= System.Drawing.Color.DarkSlateGray;

		this.accountsHeaderLabel.Name
			= "AccountListCaption";

		this.accountsHeaderLabel.PaddingLeft
			= 6;

        // 
        // GeneralControl
        // 
		resources.ApplyResources(this, "$this");

		this.AutoScaleMode
			= System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.accountClickLabel);
        this.Controls.Add(this.accountClickCombo);
        this.Controls.Add(this.accountsHeaderLabel);
        this.Controls.Add(this.AutoCheckAccountsCheck);
        this.Controls.Add(this.AlwaysStartMinimizedCheck);
        this.Controls.Add(this.middleClickLabel);
        this.Controls.Add(this.middleClickCombo);
        this.Controls.Add(this.selectLanguageLabel);
        this.Controls.Add(this.languageCombo);
        this.Controls.Add(this.languageLabel);
        this.Controls.Add(this.doubleClickLabel);
        this.Controls.Add(this.doubleClickCombo);
        this.Controls.Add(this.singleClickLabel);
        this.Controls.Add(this.singleClickCombo);
        this.Controls.Add(this.clicksHeaderLabel);
        this.Controls.Add(this.AutoStartMinimizedCheck);
        this.Controls.Add(this.AutoStartCheck);
        this.Controls.Add(this.intervalSlider);
        this.Controls.Add(this.startupHeaderLabel);
        this.Controls.Add(this.generalHeaderLabel);
        this.Name = "GeneralControl";
		
		this.ResumeLayout(false);
	}
}
