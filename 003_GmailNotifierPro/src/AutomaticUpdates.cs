/*
 * Settings panel that shows two check boxes bound to the shared configuration's AutoUpdates and
 * AutoUpdatesDev flags. The constructor builds the controls and then sets their translated text.
 * LoadSettings copies the stored flags into the boxes, and PrepareDisplay writes the box states
 * back. The two methods mirror each other, so any new flag needs a line in both.
 */
#pragma warning disable 1591


/// <summary>
/// User interface dialog for automatic updates.
/// </summary>
internal sealed class UpdateOptionsPanel : BaseUserControl
{
	private System.ComponentModel.IContainer components;
	internal DevComponents.DotNetBar.Controls.CheckBoxX autoUpdateCheckBox;
	internal DevComponents.DotNetBar.LabelX autoUpdateLabel;
	internal DevComponents.DotNetBar.Controls.CheckBoxX devUpdateCheckBox;

	/// <summary>
	/// Task dialog constructor.
	/// </summary>
	public UpdateOptionsPanel()
	{
		InitializeComponent();
		ApplyTranslations();
	}

	private void ApplyTranslations()
	{
		ResourceLocalizer.ApplyControlTranslations(this);
		autoUpdateLabel.Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.AutomaticUpdates, false);
		// These explicit assignments run after the generic translation pass, so they decide the
		// final label and panel text.
		Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.AutomaticUpdates, false);
	}

	public override void LoadSettings()
	{
		autoUpdateCheckBox.Checked = GmailNotifierPro.GNconfig.Data.AutoUpdates;
		devUpdateCheckBox.Checked = GmailNotifierPro.GNconfig.Data.AutoUpdatesDev;
	}

	public override void PrepareDisplay()
	{
		// Despite its name, this writes the check states into the shared configuration, the
		// reverse of LoadSettings.
		GmailNotifierPro.GNconfig.Data.AutoUpdates = autoUpdateCheckBox.Checked;
		GmailNotifierPro.GNconfig.Data.AutoUpdatesDev = devUpdateCheckBox.Checked;
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null) {
			components.Dispose();
		}

		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateOptionsPanel));
		this.autoUpdateCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.autoUpdateLabel = new DevComponents.DotNetBar.LabelX();
		this.devUpdateCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.SuspendLayout();
		// 
		// autoUpdateCheckBox
		// 
		this.autoUpdateCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.autoUpdateCheckBox.FocusCuesEnabled = false;
		resources.ApplyResources(this.autoUpdateCheckBox, StringDecoder.Decode(-870414644));
		this.autoUpdateCheckBox.Name = StringDecoder.Decode(-870414644);
		this.autoUpdateCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		// 
		// autoUpdateLabel
		// 
		resources.ApplyResources(this.autoUpdateLabel, StringDecoder.Decode(-870414623));
		this.autoUpdateLabel.BackColor = System.Drawing.Color.FromArgb(240, 242, 248);
		this.autoUpdateLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.autoUpdateLabel.ForeColor = System.Drawing.Color.DarkSlateGray;
		this.autoUpdateLabel.Name = StringDecoder.Decode(-870414623);
		this.autoUpdateLabel.PaddingLeft = 6;
		// 
		// devUpdateCheckBox
		// 
		this.devUpdateCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.devUpdateCheckBox.FocusCuesEnabled = false;
		resources.ApplyResources(this.devUpdateCheckBox, StringDecoder.Decode(-870414575));
		this.devUpdateCheckBox.Name = StringDecoder.Decode(-870414575);
		this.devUpdateCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		// 
		// UpdateOptionsPanel
		// 
		resources.ApplyResources(this, StringDecoder.Decode(-870413125));
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.devUpdateCheckBox);
		this.Controls.Add(this.autoUpdateCheckBox);
		this.Controls.Add(this.autoUpdateLabel);
		this.Name = StringDecoder.Decode(-870384605);
		this.ResumeLayout(false);
	}
}
#pragma warning restore 1591
