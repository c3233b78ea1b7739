partial class FeedlyAccountForm
{
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;
	private AccountSettingsPanel2 settingsPanel;
	internal DevComponents.DotNetBar.ButtonX ReAuthButton;
	internal DevComponents.DotNetBar.LabelX TitleLabel;
	internal DevComponents.DotNetBar.LabelX DescriptionLabel;
	private DevComponents.DotNetBar.Controls.TextBoxX descriptionTextBox;
	private DevComponents.Editors.IntegerInput maxItemsInput;
	internal DevComponents.DotNetBar.LabelX MaxItemsLabel;
	private DevComponents.DotNetBar.Controls.ComboBoxEx labelComboBox;
	internal DevComponents.DotNetBar.Controls.CheckBoxX CustomLabelCheckBox;

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
		this.settingsPanel = new AccountSettingsPanel2();
		this.ReAuthButton = new DevComponents.DotNetBar.ButtonX();
		this.TitleLabel = new DevComponents.DotNetBar.LabelX();
		this.DescriptionLabel = new DevComponents.DotNetBar.LabelX();
		this.descriptionTextBox = new DevComponents.DotNetBar.Controls.TextBoxX();
		this.maxItemsInput = new DevComponents.Editors.IntegerInput();
		this.MaxItemsLabel = new DevComponents.DotNetBar.LabelX();
		this.labelComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
		this.CustomLabelCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
		((System.ComponentModel.ISupportInitialize)(this.maxItemsInput)).BeginInit();
		this.SuspendLayout();
		// 
		// settingsPanel
		// 
		this.settingsPanel.Location = new System.Drawing.Point(0, 63);
		this.settingsPanel.Name = StringDecoder.Decode(-870412624);
		this.settingsPanel.Size = new System.Drawing.Size(481, 185);
		this.settingsPanel.TabIndex = 1;
		// 
		// ReAuthButton
		// 
		this.ReAuthButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		this.ReAuthButton.AntiAlias = true;
		this.ReAuthButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
		this.ReAuthButton.FocusCuesEnabled = false;
		this.ReAuthButton.Location = new System.Drawing.Point(309, 307);
		this.ReAuthButton.Name = StringDecoder.Decode(-870412639);
		this.ReAuthButton.Size = new System.Drawing.Size(150, 23);
		this.ReAuthButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		this.ReAuthButton.TabIndex = 2;
		this.ReAuthButton.Text = StringDecoder.Decode(-870412581);
		this.ReAuthButton.Click += new System.EventHandler(this.ReAuthButton_Click);
		// 
		// TitleLabel
		// 
		this.TitleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
					| System.Windows.Forms.AnchorStyles.Right)));
		this.TitleLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(242)))), ((int)(((byte)(248)))));
		this.TitleLabel.BackgroundStyle.Class = StringDecoder.Decode(-870412557);
		this.TitleLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.TitleLabel.Font = new System.Drawing.Font(StringDecoder.Decode(-870390657), 9F, System.Drawing.FontStyle.Bold);
		this.TitleLabel.ForeColor = System.Drawing.Color.DarkSlateGray;
		this.TitleLabel.Location = new System.Drawing.Point(12, 12);
		this.TitleLabel.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
		this.TitleLabel.Name = StringDecoder.Decode(-870412552);
		this.TitleLabel.PaddingLeft = 6;
		this.TitleLabel.Size = new System.Drawing.Size(457, 22);
		this.TitleLabel.TabIndex = 116;
		this.TitleLabel.Text = StringDecoder.Decode(-870412562);
		// 
		// DescriptionLabel
		// 
		this.DescriptionLabel.BackgroundStyle.Class = StringDecoder.Decode(-870412557);
		this.DescriptionLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.DescriptionLabel.Location = new System.Drawing.Point(24, 40);
		this.DescriptionLabel.Name = StringDecoder.Decode(-870412537);
		this.DescriptionLabel.Size = new System.Drawing.Size(219, 20);
		this.DescriptionLabel.TabIndex = 115;
		this.DescriptionLabel.Text = StringDecoder.Decode(-870412488);
		// 
		// descriptionTextBox
		// 
		this.descriptionTextBox.Border.Class = StringDecoder.Decode(-870412499);
		this.descriptionTextBox.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.descriptionTextBox.Location = new System.Drawing.Point(252, 41);
		this.descriptionTextBox.MaxLength = 50;
		this.descriptionTextBox.Name = StringDecoder.Decode(-870412479);
		this.descriptionTextBox.Size = new System.Drawing.Size(212, 20);
		this.descriptionTextBox.TabIndex = 0;
		// 
		// maxItemsInput
		// 
		this.maxItemsInput.BackgroundStyle.Class = StringDecoder.Decode(-870412422);
		this.maxItemsInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.maxItemsInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
		this.maxItemsInput.Location = new System.Drawing.Point(394, 251);
		this.maxItemsInput.MaxValue = 1000;
		this.maxItemsInput.MinValue = 5;
		this.maxItemsInput.Name = StringDecoder.Decode(-870412396);
		this.maxItemsInput.ShowUpDown = true;
		this.maxItemsInput.Size = new System.Drawing.Size(65, 20);
		this.maxItemsInput.TabIndex = 2;
		this.maxItemsInput.Value = 50;
		// 
		// MaxItemsLabel
		// 
		this.MaxItemsLabel.BackColor = System.Drawing.Color.Transparent;
		this.MaxItemsLabel.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.To;
		this.MaxItemsLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.MaxItemsLabel.Location = new System.Drawing.Point(26, 251);
		this.MaxItemsLabel.Name = StringDecoder.Decode(-870412411);
		this.MaxItemsLabel.Size = new System.Drawing.Size(347, 20);
		this.MaxItemsLabel.TabIndex = 120;
		this.MaxItemsLabel.Text = StringDecoder.Decode(-870412357);
		// 
		// labelComboBox
		// 
		this.labelComboBox.DisplayMember = StringDecoder.Decode(-870390456);
		this.labelComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
		this.labelComboBox.FormattingEnabled = true;
		this.labelComboBox.ItemHeight = 14;
		this.labelComboBox.Location = new System.Drawing.Point(247, 278);
		this.labelComboBox.Name = StringDecoder.Decode(-870412374);
		this.labelComboBox.Size = new System.Drawing.Size(212, 20);
		this.labelComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		this.labelComboBox.TabIndex = 4;
		this.labelComboBox.DropDown += new System.EventHandler(this.labelComboBox_DropDown);
		// 
		// CustomLabelCheckBox
		// 
		this.CustomLabelCheckBox.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.To;
		this.CustomLabelCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.CustomLabelCheckBox.FocusCuesEnabled = false;
		this.CustomLabelCheckBox.Location = new System.Drawing.Point(22, 274);
		this.CustomLabelCheckBox.Name = StringDecoder.Decode(-870412331);
		this.CustomLabelCheckBox.Size = new System.Drawing.Size(222, 23);
		this.CustomLabelCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		this.CustomLabelCheckBox.TabIndex = 3;
		this.CustomLabelCheckBox.Text = StringDecoder.Decode(-870412338);
		this.CustomLabelCheckBox.CheckedChanged += new System.EventHandler(this.CustomLabelCheckBox_CheckedChanged);
		// 
		// FeedlyAccountForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.maxItemsInput);
		this.Controls.Add(this.MaxItemsLabel);
		this.Controls.Add(this.labelComboBox);
		this.Controls.Add(this.CustomLabelCheckBox);
		this.Controls.Add(this.settingsPanel);
		this.Controls.Add(this.ReAuthButton);
		this.Controls.Add(this.TitleLabel);
		this.Controls.Add(this.DescriptionLabel);
		this.Controls.Add(this.descriptionTextBox);
		this.Name = StringDecoder.Decode(-870412309);
		this.Size = new System.Drawing.Size(484, 341);
		((System.ComponentModel.ISupportInitialize)(this.maxItemsInput)).EndInit();
		this.ResumeLayout(false);
	}

	#endregion
}
