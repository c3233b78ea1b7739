/*
 * Account-editor page for an Exchange account's description, user name and owner name, with
 * connection settings handled by an embedded AccountSettingsPanel2. The constructor fills the
 * three text boxes and the embedded panel from the given account. IsPresentable rejects blank or
 * duplicate entries. GetStatus merges the embedded panel's collected settings with the description
 * and user text, while GetKey returns the owner name on its own.
 */
#pragma warning disable 1591

using System;

/// <summary>
/// Interface for modifying a Exchange account settings.
/// </summary>
internal sealed class ExchangeAccountPanel : BaseUserControl, IKeyedInfoSource
{
	private GmailNotifierPro.ExchangeAccount exchangeAccount;
	private AccountManager accountManager;
	private AccountEditForm editForm;
	private System.ComponentModel.IContainer components;
	private AccountSettingsPanel2 mailAccountSettingsWithExtendedInfoPage1;
	internal DevComponents.DotNetBar.LabelX settingsHeaderLabel;
	internal DevComponents.DotNetBar.LabelX descriptionLabel;
	private DevComponents.DotNetBar.Controls.TextBoxX textBoxX1;
	internal DevComponents.DotNetBar.LabelX mailLabel;
	private DevComponents.DotNetBar.Controls.TextBoxX textBoxX2;
	private DevComponents.DotNetBar.LabelX labelX4;
	private DevComponents.DotNetBar.SuperTooltip superTooltip2;
	internal DevComponents.DotNetBar.LabelX ownerNameLabel;
	private DevComponents.DotNetBar.Controls.TextBoxX textBoxX4;

	/// <summary>
	/// Dialog constructor for modifying an account.
	/// </summary>
	/// <param name="account">Account to modify.</param>
	/// <param name="form">Account edit form.</param>
	public ExchangeAccountPanel(GmailNotifierPro.MailAccount account, AccountEditForm form)
	{
		InitializeComponent();
		// The cast yields null for any account that is not an ExchangeAccount, and IsPresentable
		// then checks uniqueness with ID 0.
		exchangeAccount = account as GmailNotifierPro.ExchangeAccount;
		editForm = form;
		accountManager = MainApplicationContext.GetInstance().GetAlertManager();
		ApplyTranslations();
		// The account argument itself must be non-null, because its fields are read directly even
		// when the cast above failed.
		textBoxX1.Text = account.Description;
		textBoxX2.Text = account.User;
		textBoxX4.Text = account.MyName;
		mailAccountSettingsWithExtendedInfoPage1.LoadAccount(account, null, null);
	}

	/// <summary>
	/// Collect the entered connection settings.
	/// </summary>
	/// <returns>Account settings.</returns>
	public AccountSettingsData GetStatus()
	{
		// Overwrites the description and user on the embedded panel's settings object; the owner
		// name is left out and is read through GetKey instead.
		AccountSettingsData ex = mailAccountSettingsWithExtendedInfoPage1.CollectSettings();
		ex.SetDescription(textBoxX1.Text);
		ex.SetUser(textBoxX2.Text);
		return ex;
	}

	/// <summary>
	/// Task dialog result.
	/// </summary>
	/// <returns>MyName.</returns>
	public string GetKey()
	{
		return textBoxX4.Text;
	}

	private void ApplyTranslations()
	{
		ResourceLocalizer.ApplyControlTranslations(this);

		Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.General, false);
		settingsHeaderLabel.Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.EditAccountSettings, false);
		descriptionLabel.Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.EditAccountDescription, false);
		mailLabel.Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.EditAccountMail, false);
		ownerNameLabel.Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.OwnerName, false);

		((DevComponents.DotNetBar.SuperTooltipInfo)superTooltip2.SuperTooltipInfoTable[labelX4]).HeaderText = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.ToolTipOwnerName, false);
		((DevComponents.DotNetBar.SuperTooltipInfo)superTooltip2.SuperTooltipInfoTable[labelX4]).BodyText = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.ToolTipOwnerNameText, false);
	}

	/// <summary>
	/// Get edited password account.
	/// </summary>
	/// <returns>Password account.</returns>
	public GmailNotifierPro.PasswordAccount BuildExchangeAccount()
	{
		GmailNotifierPro.PasswordAccount a;
		// Builds a fresh account carrying only the type and user name; the description, owner name
		// and connection settings on this page are not copied onto it.
		GmailNotifierPro.ExchangeAccount ex = new GmailNotifierPro.ExchangeAccount();
		ex.AccountType = GmailNotifierPro.AccountType.Exchange;
		a = ex;
		a.User = textBoxX2.Text;
		return a;
	}

	/// <summary>
	/// Validate the entered information.
	/// </summary>
	/// <returns>If information is valid.</returns>
	public override bool IsPresentable()
	{
		bool h = true;
		int f = 0;
		if (exchangeAccount != null)
		{
			f = exchangeAccount.ID;
		}

		// Whitespace-only input counts as empty; for example "  " trims to length 0. The
		// uniqueness check runs only when both fields are filled, and receives the edited
		// account's ID, or 0 when there is none. The owner name is never validated.
		if (textBoxX1.Text.Trim().Length == 0 || textBoxX2.Text.Trim().Length == 0)
		{
			MessageDialogs.ShowError(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.ErrorNotAllFields, false), null);
			h = false;
		} else if (!accountManager.IsDescriptionUnique(textBoxX1.Text, f))
		{
			MessageDialogs.ShowError(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.ErrorDescExists, false), null);
			h = false;
		}

		return h;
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
		this.mailAccountSettingsWithExtendedInfoPage1 = new AccountSettingsPanel2();
		this.settingsHeaderLabel = new DevComponents.DotNetBar.LabelX();
		this.descriptionLabel = new DevComponents.DotNetBar.LabelX();
		this.textBoxX1 = new DevComponents.DotNetBar.Controls.TextBoxX();
		this.mailLabel = new DevComponents.DotNetBar.LabelX();
		this.textBoxX2 = new DevComponents.DotNetBar.Controls.TextBoxX();
		this.labelX4 = new DevComponents.DotNetBar.LabelX();
		this.ownerNameLabel = new DevComponents.DotNetBar.LabelX();
		this.textBoxX4 = new DevComponents.DotNetBar.Controls.TextBoxX();
		this.superTooltip2 = new DevComponents.DotNetBar.SuperTooltip();
		this.SuspendLayout();
		// 
		// mailAccountSettingsWithExtendedInfoPage1
		// 
		this.mailAccountSettingsWithExtendedInfoPage1.Location = new System.Drawing.Point(0, 86);
		this.mailAccountSettingsWithExtendedInfoPage1.Name = StringDecoder.Decode(-870412624);
		this.mailAccountSettingsWithExtendedInfoPage1.Size = new System.Drawing.Size(484, 185);
		this.mailAccountSettingsWithExtendedInfoPage1.TabIndex = 2;
		// 
		// settingsHeaderLabel
		// 
		this.settingsHeaderLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.settingsHeaderLabel.BackColor = System.Drawing.Color.FromArgb(240, 242, 248);
		this.settingsHeaderLabel.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.To;
		this.settingsHeaderLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.settingsHeaderLabel.Font = new System.Drawing.Font(StringDecoder.Decode(-870390657), 9F, System.Drawing.FontStyle.Bold);
		this.settingsHeaderLabel.ForeColor = System.Drawing.Color.DarkSlateGray;
		this.settingsHeaderLabel.Location = new System.Drawing.Point(12, 8);
		this.settingsHeaderLabel.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
		this.settingsHeaderLabel.Name = StringDecoder.Decode(-870410795);
		this.settingsHeaderLabel.PaddingLeft = 6;
		this.settingsHeaderLabel.Size = new System.Drawing.Size(462, 22);
		this.settingsHeaderLabel.TabIndex = 108;
		this.settingsHeaderLabel.Text = StringDecoder.Decode(-870412562);
		// 
		// descriptionLabel
		// 
		this.descriptionLabel.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.To;
		this.descriptionLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.descriptionLabel.Location = new System.Drawing.Point(24, 36);
		this.descriptionLabel.Name = StringDecoder.Decode(-870412537);
		this.descriptionLabel.Size = new System.Drawing.Size(218, 20);
		this.descriptionLabel.TabIndex = 105;
		this.descriptionLabel.Text = StringDecoder.Decode(-870412488);
		// 
		// textBoxX1
		// 
		this.textBoxX1.Border.Class = StringDecoder.Decode(-870412499);
		this.textBoxX1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.textBoxX1.Location = new System.Drawing.Point(248, 37);
		this.textBoxX1.MaxLength = 50;
		this.textBoxX1.Name = StringDecoder.Decode(-870412479);
		this.textBoxX1.Size = new System.Drawing.Size(212, 20);
		this.textBoxX1.TabIndex = 0;
		// 
		// mailLabel
		// 
		this.mailLabel.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.To;
		this.mailLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.mailLabel.Location = new System.Drawing.Point(24, 62);
		this.mailLabel.Name = StringDecoder.Decode(-870410766);
		this.mailLabel.Size = new System.Drawing.Size(218, 20);
		this.mailLabel.TabIndex = 106;
		this.mailLabel.Text = StringDecoder.Decode(-870410781);
		// 
		// textBoxX2
		// 
		this.textBoxX2.Border.Class = StringDecoder.Decode(-870412499);
		this.textBoxX2.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.textBoxX2.Location = new System.Drawing.Point(248, 63);
		this.textBoxX2.MaxLength = 200;
		this.textBoxX2.Name = StringDecoder.Decode(-870409533);
		this.textBoxX2.Size = new System.Drawing.Size(212, 20);
		this.textBoxX2.TabIndex = 1;
		// 
		// labelX4
		// 
		this.labelX4.BackgroundStyle.Class = StringDecoder.Decode(-870412557);
		this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.labelX4.Image = ImageResources.ResourceBitmap089();
		this.labelX4.Location = new System.Drawing.Point(462, 275);
		this.labelX4.Name = StringDecoder.Decode(-870421989);
		this.labelX4.Size = new System.Drawing.Size(21, 23);
		this.superTooltip2.SetSuperTooltip(this.labelX4, new DevComponents.DotNetBar.SuperTooltipInfo(StringDecoder.Decode(-870412557), StringDecoder.Decode(-870412557), StringDecoder.Decode(-870412557), ImageResources.ResourceBitmap089(), null, DevComponents.DotNetBar.eTooltipColor.System, true, false, new System.Drawing.Size(300, 0)));
		this.labelX4.TabIndex = 112;
		// 
		// ownerNameLabel
		// 
		this.ownerNameLabel.BackgroundStyle.Class = StringDecoder.Decode(-870412557);
		this.ownerNameLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.ownerNameLabel.Location = new System.Drawing.Point(24, 276);
		this.ownerNameLabel.Name = StringDecoder.Decode(-870421966);
		this.ownerNameLabel.Size = new System.Drawing.Size(221, 20);
		this.ownerNameLabel.TabIndex = 111;
		this.ownerNameLabel.Text = StringDecoder.Decode(-870421983);
		// 
		// textBoxX4
		// 
		this.textBoxX4.Border.Class = StringDecoder.Decode(-870412499);
		this.textBoxX4.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.textBoxX4.Location = new System.Drawing.Point(248, 277);
		this.textBoxX4.MaxLength = 100;
		this.textBoxX4.Name = StringDecoder.Decode(-870421931);
		this.textBoxX4.Size = new System.Drawing.Size(212, 20);
		this.textBoxX4.TabIndex = 3;
		// 
		// superTooltip2
		// 
		this.superTooltip2.HoverDelayMultiplier = 0;
		this.superTooltip2.LicenseKey = StringDecoder.Decode(-870413251);
		// 
		// ExchangeAccountPanel
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.labelX4);
		this.Controls.Add(this.ownerNameLabel);
		this.Controls.Add(this.textBoxX4);
		this.Controls.Add(this.mailAccountSettingsWithExtendedInfoPage1);
		this.Controls.Add(this.settingsHeaderLabel);
		this.Controls.Add(this.descriptionLabel);
		this.Controls.Add(this.textBoxX1);
		this.Controls.Add(this.mailLabel);
		this.Controls.Add(this.textBoxX2);
		this.Name = StringDecoder.Decode(-870421947);
		this.Size = new System.Drawing.Size(484, 319);
		this.ResumeLayout(false);
	}
}
#pragma warning restore 1591
