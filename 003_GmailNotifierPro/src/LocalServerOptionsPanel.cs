/*
 * An options page that copies settings between GmailNotifierPro.GNconfig.Data and its controls:
 * __nadec2665acf062a7df973967 fills the controls from the config and from DataFolderManager, and
 * PrepareDisplay writes them back. In the local feed section, the port and full-content controls
 * are enabled only while the feed-server box is checked. A read-only address box is rebuilt from
 * the lower-cased machine name and the port whenever either input changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

internal sealed class LocalServerOptionsPanel : BaseUserControl
{
	private IContainer components;

	private Panel browserPanel;

	internal CheckBoxX startWithWindowsCheck;

	internal CheckBoxX noStartWithWindowsCheck;

	internal LabelX browserSectionLabel;

	internal LabelX startupSectionLabel;

	internal CheckBoxX embeddedBrowserCheck;

	internal CheckBoxX externalBrowserCheck;

	internal LabelX titleLabel;

	private IntegerInput trayIconDelayInput;

	internal LabelX trayIconDelayLabel;

	private IntegerInput accountCheckDelayInput;

	internal LabelX accountCheckDelayLabel;

	internal LabelX additionalFeaturesLabel;

	private TextBoxX additionalFeaturesTextBox;

	internal LabelX localRssServerLabel;

	internal CheckBoxX enableLocalRssCheck;

	private IntegerInput localRssPortInput;

	internal LabelX localRssPortLabel;

	private TextBoxX serverAddressTextBox;

	internal LabelX serverAddressLabel;

	internal CheckBoxX fullContentCheck;

	internal CheckBoxX readOnlyAccountsCheck;

	public LocalServerOptionsPanel()
	{
		InitializeComponent();
		ApplyTranslations();
		// At this point the controls hold their designer defaults (port 17788, feed box
		// unchecked), so the address box starts empty; later edits to the box or the port refresh
		// it through the handlers wired in InitializeComponent.
		UpdateServerAddress();
	}

	/// <summary>
	/// The address is two decoded pieces, the lower-cased machine name and the port, joined in that
	/// order. When the feed is off, the box is cleared instead of keeping an old address.
	/// </summary>
	private void UpdateServerAddress()
	{
		((Control)localRssPortInput).Enabled = enableLocalRssCheck.Checked;
		((Control)fullContentCheck).Enabled = enableLocalRssCheck.Checked;
		if (enableLocalRssCheck.Checked)
		{
			TextBoxX addressBox = serverAddressTextBox;
			object[] parts = new object[4]
			{
				StringDecoder.Decode(-870415522),
				Environment.MachineName.ToLower(),
				StringDecoder.Decode(-870413991),
				localRssPortInput.Value
			};
			((Control)addressBox).Text = string.Concat(parts);
		}
		else
		{
			((Control)serverAddressTextBox).Text = string.Empty;
		}
	}

	private void ApplyTranslations()
	{
		// Resource translations are applied first and the explicit assignments below then override
		// them. The title copies this control's own Text.
		ResourceLocalizer.ApplyControlTranslations(this);
		((Control)titleLabel).Text = Text;
		((Control)localRssServerLabel).Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.LocalRssServer, false);
		((Control)enableLocalRssCheck).Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.EnableLocalRssServer, false);
		((Control)localRssPortLabel).Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.Port, false);
		((Control)serverAddressLabel).Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.ServerAddress, false) + StringDecoder.Decode(-870413991);
		((Control)readOnlyAccountsCheck).Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.ReadOnlyAccounts, false);
	}

	/// <summary>
	/// Each radio pair is set as value and inverse, so exactly one of each pair is checked. The
	/// startup choice can be changed only when DataFolderManager.IsUsingLocalStorage() is true.
	/// </summary>
	public override void __nadec2665acf062a7df973967()
	{
		embeddedBrowserCheck.Checked = GmailNotifierPro.GNconfig.Data.EmbeddedHelpBrowser;
		externalBrowserCheck.Checked = !GmailNotifierPro.GNconfig.Data.EmbeddedHelpBrowser;
		startWithWindowsCheck.Checked = DataFolderManager.IsPortableActive();
		((Control)startWithWindowsCheck).Enabled = DataFolderManager.IsUsingLocalStorage();
		noStartWithWindowsCheck.Checked = !startWithWindowsCheck.Checked;
		trayIconDelayInput.Value = GmailNotifierPro.GNconfig.Data.TrayIconDelay;
		accountCheckDelayInput.Value = GmailNotifierPro.GNconfig.Data.AccountCheckDelay;
		readOnlyAccountsCheck.Checked = GmailNotifierPro.GNconfig.Data.ReadOnlyAccounts;
		((Control)additionalFeaturesTextBox).Text = GmailNotifierPro.GNconfig.Data.AdditionalFeatures;
		enableLocalRssCheck.Checked = GmailNotifierPro.GNconfig.Data.FeedServerEnabled;
		localRssPortInput.Value = GmailNotifierPro.GNconfig.Data.FeedServerPort;
		fullContentCheck.Checked = GmailNotifierPro.GNconfig.Data.FeedIncludeFullContent;
	}

	/// <summary>
	/// externalBrowserCheck is not read; the browser choice is stored as
	/// embeddedBrowserCheck.Checked alone. The startup radio goes straight to
	/// DataFolderManager.SetPortableMode instead of into the config.
	/// </summary>
	public override void PrepareDisplay()
	{
		GmailNotifierPro.GNconfig.Data.EmbeddedHelpBrowser = embeddedBrowserCheck.Checked;
		GmailNotifierPro.GNconfig.Data.TrayIconDelay = trayIconDelayInput.Value;
		GmailNotifierPro.GNconfig.Data.AccountCheckDelay = accountCheckDelayInput.Value;
		DataFolderManager.SetPortableMode(startWithWindowsCheck.Checked);
		GmailNotifierPro.GNconfig.Data.AdditionalFeatures = ((Control)additionalFeaturesTextBox).Text;
		GmailNotifierPro.GNconfig.Data.ReadOnlyAccounts = readOnlyAccountsCheck.Checked;
		GmailNotifierPro.GNconfig.Data.FeedServerEnabled = enableLocalRssCheck.Checked;
		GmailNotifierPro.GNconfig.Data.FeedServerPort = localRssPortInput.Value;
		GmailNotifierPro.GNconfig.Data.FeedIncludeFullContent = fullContentCheck.Checked;
	}

	private void PortInput_ValueChanged(object sender, EventArgs e)
	{
		UpdateServerAddress();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// The BeginInit and SuspendLayout calls bracket all property setup, so the numeric inputs and
	/// the layout settle once at EndInit and ResumeLayout. The delays accept 0 to 99 and the port
	/// accepts 1025 to 65535, with 17788 as the default.
	/// </summary>
	private void InitializeComponent()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(LocalServerOptionsPanel));
		noStartWithWindowsCheck = new CheckBoxX();
		startWithWindowsCheck = new CheckBoxX();
		browserSectionLabel = new LabelX();
		startupSectionLabel = new LabelX();
		browserPanel = new Panel();
		embeddedBrowserCheck = new CheckBoxX();
		externalBrowserCheck = new CheckBoxX();
		titleLabel = new LabelX();
		trayIconDelayInput = new IntegerInput();
		trayIconDelayLabel = new LabelX();
		accountCheckDelayInput = new IntegerInput();
		accountCheckDelayLabel = new LabelX();
		additionalFeaturesLabel = new LabelX();
		additionalFeaturesTextBox = new TextBoxX();
		localRssServerLabel = new LabelX();
		enableLocalRssCheck = new CheckBoxX();
		localRssPortInput = new IntegerInput();
		localRssPortLabel = new LabelX();
		serverAddressTextBox = new TextBoxX();
		serverAddressLabel = new LabelX();
		fullContentCheck = new CheckBoxX();
		readOnlyAccountsCheck = new CheckBoxX();
		((Control)browserPanel).SuspendLayout();
		((ISupportInitialize)trayIconDelayInput).BeginInit();
		((ISupportInitialize)accountCheckDelayInput).BeginInit();
		((ISupportInitialize)localRssPortInput).BeginInit();
		SuspendLayout();
		noStartWithWindowsCheck.BackgroundStyle.CornerType = eCornerType.Square;
		noStartWithWindowsCheck.CheckBoxStyle = eCheckBoxStyle.RadioButton;
		noStartWithWindowsCheck.FocusCuesEnabled = false;
		resources.ApplyResources(noStartWithWindowsCheck, StringDecoder.Decode(-870415544));
		noStartWithWindowsCheck.Name = StringDecoder.Decode(-870415544);
		noStartWithWindowsCheck.Style = eDotNetBarStyle.StyleManagerControlled;
		startWithWindowsCheck.BackgroundStyle.CornerType = eCornerType.Square;
		startWithWindowsCheck.CheckBoxStyle = eCheckBoxStyle.RadioButton;
		startWithWindowsCheck.FocusCuesEnabled = false;
		resources.ApplyResources(startWithWindowsCheck, StringDecoder.Decode(-870415495));
		startWithWindowsCheck.Name = StringDecoder.Decode(-870415495);
		startWithWindowsCheck.Style = eDotNetBarStyle.StyleManagerControlled;
		resources.ApplyResources(browserSectionLabel, StringDecoder.Decode(-870415506));
		((Control)browserSectionLabel).BackColor = Color.FromArgb(240, 242, 248);
		browserSectionLabel.BackgroundStyle.CornerType = eCornerType.Square;
		((Control)browserSectionLabel).ForeColor = Color.DarkSlateGray;
		((Control)browserSectionLabel).Name = StringDecoder.Decode(-870415506);
		browserSectionLabel.PaddingLeft = 6;
		resources.ApplyResources(startupSectionLabel, StringDecoder.Decode(-870415485));
		((Control)startupSectionLabel).BackColor = Color.FromArgb(240, 242, 248);
		startupSectionLabel.BackgroundStyle.CornerType = eCornerType.Square;
		((Control)startupSectionLabel).ForeColor = Color.DarkSlateGray;
		((Control)startupSectionLabel).Name = StringDecoder.Decode(-870415485);
		startupSectionLabel.PaddingLeft = 6;
		((Control)browserPanel).Controls.Add((Control)(object)embeddedBrowserCheck);
		((Control)browserPanel).Controls.Add((Control)(object)externalBrowserCheck);
		resources.ApplyResources(browserPanel, StringDecoder.Decode(-870415430));
		((Control)browserPanel).Name = StringDecoder.Decode(-870415430);
		embeddedBrowserCheck.BackgroundStyle.CornerType = eCornerType.Square;
		embeddedBrowserCheck.CheckBoxStyle = eCheckBoxStyle.RadioButton;
		embeddedBrowserCheck.FocusCuesEnabled = false;
		resources.ApplyResources(embeddedBrowserCheck, StringDecoder.Decode(-870415449));
		((Control)embeddedBrowserCheck).Name = StringDecoder.Decode(-870415449);
		embeddedBrowserCheck.Style = eDotNetBarStyle.StyleManagerControlled;
		externalBrowserCheck.BackgroundStyle.CornerType = eCornerType.Square;
		externalBrowserCheck.CheckBoxStyle = eCheckBoxStyle.RadioButton;
		externalBrowserCheck.FocusCuesEnabled = false;
		resources.ApplyResources(externalBrowserCheck, StringDecoder.Decode(-870415404));
		((Control)externalBrowserCheck).Name = StringDecoder.Decode(-870415404);
		externalBrowserCheck.Style = eDotNetBarStyle.StyleManagerControlled;
		resources.ApplyResources(titleLabel, StringDecoder.Decode(-870415413));
		((Control)titleLabel).BackColor = Color.FromArgb(240, 242, 248);
		titleLabel.BackgroundStyle.CornerType = eCornerType.Square;
		((Control)titleLabel).ForeColor = Color.DarkSlateGray;
		((Control)titleLabel).Name = StringDecoder.Decode(-870415413);
		titleLabel.PaddingLeft = 6;
		((VisualControlBase)trayIconDelayInput).BackgroundStyle.Class = StringDecoder.Decode(-870412422);
		((VisualControlBase)trayIconDelayInput).BackgroundStyle.CornerType = eCornerType.Square;
		((NumericInputBase)trayIconDelayInput).ButtonFreeText.Shortcut = eShortcut.F2;
		resources.ApplyResources(trayIconDelayInput, StringDecoder.Decode(-870415367));
		trayIconDelayInput.MaxValue = 99;
		trayIconDelayInput.MinValue = 0;
		((Control)trayIconDelayInput).Name = StringDecoder.Decode(-870415367);
		((NumericInputBase)trayIconDelayInput).ShowUpDown = true;
		((Control)trayIconDelayLabel).BackColor = Color.Transparent;
		trayIconDelayLabel.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
		trayIconDelayLabel.BackgroundStyle.CornerType = eCornerType.Square;
		resources.ApplyResources(trayIconDelayLabel, StringDecoder.Decode(-870416365));
		((Control)trayIconDelayLabel).Name = StringDecoder.Decode(-870416365);
		((VisualControlBase)accountCheckDelayInput).BackgroundStyle.Class = StringDecoder.Decode(-870412422);
		((VisualControlBase)accountCheckDelayInput).BackgroundStyle.CornerType = eCornerType.Square;
		((NumericInputBase)accountCheckDelayInput).ButtonFreeText.Shortcut = eShortcut.F2;
		resources.ApplyResources(accountCheckDelayInput, StringDecoder.Decode(-870416330));
		accountCheckDelayInput.MaxValue = 99;
		accountCheckDelayInput.MinValue = 0;
		((Control)accountCheckDelayInput).Name = StringDecoder.Decode(-870416330);
		((NumericInputBase)accountCheckDelayInput).ShowUpDown = true;
		((Control)accountCheckDelayLabel).BackColor = Color.Transparent;
		accountCheckDelayLabel.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
		accountCheckDelayLabel.BackgroundStyle.CornerType = eCornerType.Square;
		resources.ApplyResources(accountCheckDelayLabel, StringDecoder.Decode(-870416340));
		((Control)accountCheckDelayLabel).Name = StringDecoder.Decode(-870416340);
		additionalFeaturesLabel.BackgroundStyle.CornerType = eCornerType.Square;
		resources.ApplyResources(additionalFeaturesLabel, StringDecoder.Decode(-870416309));
		((Control)additionalFeaturesLabel).Name = StringDecoder.Decode(-870416309);
		additionalFeaturesTextBox.Border.Class = StringDecoder.Decode(-870412499);
		additionalFeaturesTextBox.Border.CornerType = eCornerType.Square;
		resources.ApplyResources(additionalFeaturesTextBox, StringDecoder.Decode(-870416261));
		((Control)additionalFeaturesTextBox).Name = StringDecoder.Decode(-870416261);
		resources.ApplyResources(localRssServerLabel, StringDecoder.Decode(-870416279));
		((Control)localRssServerLabel).BackColor = Color.FromArgb(240, 242, 248);
		localRssServerLabel.BackgroundStyle.CornerType = eCornerType.Square;
		((Control)localRssServerLabel).ForeColor = Color.DarkSlateGray;
		((Control)localRssServerLabel).Name = StringDecoder.Decode(-870416279);
		localRssServerLabel.PaddingLeft = 6;
		enableLocalRssCheck.BackgroundStyle.CornerType = eCornerType.Square;
		enableLocalRssCheck.FocusCuesEnabled = false;
		resources.ApplyResources(enableLocalRssCheck, StringDecoder.Decode(-870416227));
		((Control)enableLocalRssCheck).Name = StringDecoder.Decode(-870416227);
		enableLocalRssCheck.Style = eDotNetBarStyle.StyleManagerControlled;
		enableLocalRssCheck.CheckedChanged += delegate
		{
			UpdateServerAddress();
		};
		((VisualControlBase)localRssPortInput).BackgroundStyle.Class = StringDecoder.Decode(-870412422);
		((VisualControlBase)localRssPortInput).BackgroundStyle.CornerType = eCornerType.Square;
		((NumericInputBase)localRssPortInput).ButtonFreeText.Shortcut = eShortcut.F2;
		resources.ApplyResources(localRssPortInput, StringDecoder.Decode(-870416207));
		localRssPortInput.MaxValue = 65535;
		localRssPortInput.MinValue = 1025;
		((Control)localRssPortInput).Name = StringDecoder.Decode(-870416207);
		((NumericInputBase)localRssPortInput).ShowUpDown = true;
		localRssPortInput.Value = 17788;
		((NumericInputBase)localRssPortInput).ValueChanged += PortInput_ValueChanged;
		((Control)localRssPortLabel).BackColor = Color.Transparent;
		localRssPortLabel.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
		localRssPortLabel.BackgroundStyle.CornerType = eCornerType.Square;
		resources.ApplyResources(localRssPortLabel, StringDecoder.Decode(-870416218));
		((Control)localRssPortLabel).Name = StringDecoder.Decode(-870416218);
		serverAddressTextBox.Border.Class = StringDecoder.Decode(-870412499);
		serverAddressTextBox.Border.CornerType = eCornerType.Square;
		resources.ApplyResources(serverAddressTextBox, StringDecoder.Decode(-870416172));
		((Control)serverAddressTextBox).Name = StringDecoder.Decode(-870416172);
		((TextBoxBase)serverAddressTextBox).ReadOnly = true;
		serverAddressLabel.BackgroundStyle.CornerType = eCornerType.Square;
		resources.ApplyResources(serverAddressLabel, StringDecoder.Decode(-870416177));
		((Control)serverAddressLabel).Name = StringDecoder.Decode(-870416177);
		fullContentCheck.BackgroundStyle.CornerType = eCornerType.Square;
		fullContentCheck.FocusCuesEnabled = false;
		resources.ApplyResources(fullContentCheck, StringDecoder.Decode(-870416154));
		((Control)fullContentCheck).Name = StringDecoder.Decode(-870416154);
		fullContentCheck.Style = eDotNetBarStyle.StyleManagerControlled;
		readOnlyAccountsCheck.BackgroundStyle.CornerType = eCornerType.Square;
		readOnlyAccountsCheck.FocusCuesEnabled = false;
		resources.ApplyResources(readOnlyAccountsCheck, StringDecoder.Decode(-870416097));
		((Control)readOnlyAccountsCheck).Name = StringDecoder.Decode(-870416097);
		readOnlyAccountsCheck.Style = eDotNetBarStyle.StyleManagerControlled;
		resources.ApplyResources(this, StringDecoder.Decode(-870413125));
		AutoScaleMode = AutoScaleMode.Font;
		((Control)this).Controls.Add((Control)(object)readOnlyAccountsCheck);
		((Control)this).Controls.Add((Control)(object)fullContentCheck);
		((Control)this).Controls.Add((Control)(object)serverAddressLabel);
		((Control)this).Controls.Add((Control)(object)serverAddressTextBox);
		((Control)this).Controls.Add((Control)(object)localRssPortInput);
		((Control)this).Controls.Add((Control)(object)localRssPortLabel);
		((Control)this).Controls.Add((Control)(object)enableLocalRssCheck);
		((Control)this).Controls.Add((Control)(object)localRssServerLabel);
		((Control)this).Controls.Add((Control)(object)additionalFeaturesLabel);
		((Control)this).Controls.Add((Control)(object)additionalFeaturesTextBox);
		((Control)this).Controls.Add((Control)(object)accountCheckDelayInput);
		((Control)this).Controls.Add((Control)(object)accountCheckDelayLabel);
		((Control)this).Controls.Add((Control)(object)trayIconDelayInput);
		((Control)this).Controls.Add((Control)(object)trayIconDelayLabel);
		((Control)this).Controls.Add((Control)(object)titleLabel);
		((Control)this).Controls.Add((Control)(object)browserPanel);
		((Control)this).Controls.Add((Control)(object)noStartWithWindowsCheck);
		((Control)this).Controls.Add((Control)(object)startWithWindowsCheck);
		((Control)this).Controls.Add((Control)(object)startupSectionLabel);
		((Control)this).Controls.Add((Control)(object)browserSectionLabel);
		((Control)this).Name = StringDecoder.Decode(-870384112);
		((Control)browserPanel).ResumeLayout(performLayout: false);
		((ISupportInitialize)trayIconDelayInput).EndInit();
		((ISupportInitialize)accountCheckDelayInput).EndInit();
		((ISupportInitialize)localRssPortInput).EndInit();
		ResumeLayout(performLayout: false);
	}
}
