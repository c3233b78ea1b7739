/*
 * Edits an account's mail settings: download only unread mail or all mail, how many days to keep
 * unread and read mail, and an automatic Bcc address. The constructor copies these from the
 * account into two radio-style check boxes, two integer inputs and a text box. The Get methods
 * read the controls back for a caller. The read-days label and input are enabled only while all
 * mail is chosen, and both check boxes' change handlers keep them in sync. IsPresentable shows an
 * error and returns false for an IMAP account whose read days exceed its unread days when all mail
 * is chosen.
 */
using DevComponents.DotNetBar;
using GmailNotifierPro;
using GmailNotifierPro.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

internal sealed class MailSettingsForm : BaseUserControl
{
	public MailSettingsForm (AdvMailAccount account)
	{
		this.InitializeComponent ();
		this.ApplyTranslations ();
		this.mailAccount = account;
		// A ListMailState other than Unread or All leaves both boxes unchecked, and
		// GetListMailState then reports Unread.
		this.unreadMailCheck.Checked = (account.ListMailState == ListMailState.Unread);
		this.allMailCheck.Checked = (account.ListMailState == ListMailState.All);
		this.numReadDaysToKeep.Value = account.KeepReadDays;
		this.numUnreadDaysToKeep.Value = account.KeepUnreadDays;
		this.txtAutoBcc.Text = account.AutoBcc;
		// For an Unread account neither check state changes from its designer value, so no
		// CheckedChanged fires; without this call the read-days input would stay enabled.
		this.UpdateReadDaysState ();
	}

	public ListMailState GetListMailState ()
	{
		// Only the all-mail box is consulted, so any other state, including both boxes unchecked,
		// maps to Unread.
		if (this.allMailCheck.Checked)
		{
			return ListMailState.All;
		}
		return ListMailState.Unread;
	}

	public int GetKeepReadDays ()
	{
		return this.numReadDaysToKeep.Value;
	}

	public int GetKeepUnreadDays ()
	{
		return this.numUnreadDaysToKeep.Value;
	}

	public string GetAutoBcc ()
	{
		return this.txtAutoBcc.Text;
	}

	private void ApplyTranslations ()
	{
		// Generic control translations run first, so the specific texts assigned below override
		// whatever it set on these controls.
		ResourceLocalizer.ApplyControlTranslations(this);
		this.Text = ResourceLocalizer.Translate(LStrings.MailSettings, false);
		this.mailSettingsLabel.Text = ResourceLocalizer.Translate(LStrings.MailSettings, false);
		this.unreadMailCheck.Text = ResourceLocalizer.Translate(LStrings.DownloadUnreadMail, false);
		this.allMailCheck.Text = ResourceLocalizer.Translate(LStrings.DownloadAllMail, false);
		this.unreadDaysLabel.Text = ResourceLocalizer.Translate(LStrings.ListUnreadMailDays, false);
		this.laDisplayReadMailForDays.Text = ResourceLocalizer.Translate(LStrings.ListReadMailDays, false);
		this.autoBccLabel.Text = ResourceLocalizer.Translate(LStrings.AutoBcc, false);
	}

	/// <summary>
	/// Rejects the settings only for an IMAP account with all mail chosen and read days above
	/// unread days. For example, read 30 and unread 14 shows the localized ErrorImapReadDays
	/// message and returns false. Read 14 and unread 30, unread-only mode, or any non-IMAP server
	/// type returns true.
	/// </summary>
	public override bool IsPresentable ()
	{
		bool flag = true;
		if (this.mailAccount.GetMailServerType () == MailServerType.IMAP && this.allMailCheck.Checked && this.numReadDaysToKeep.Value > this.numUnreadDaysToKeep.Value)
		{
			MessageDialogs.ShowError (ResourceLocalizer.Translate(LStrings.ErrorImapReadDays, false), null);
			flag = false;
		}
		return flag;
	}

	private void UpdateReadDaysState ()
	{
		// Read days only matter when all mail is downloaded, so the label and input follow the
		// all-mail box. IsPresentable likewise ignores them otherwise.
		this.laDisplayReadMailForDays.Enabled = this.allMailCheck.Checked;
		this.numReadDaysToKeep.Enabled = this.allMailCheck.Checked;
	}

	/// <summary>
	/// Hooked to the all-mail box; the unread box calls the same update from an inline handler set
	/// in InitializeComponent.
	/// </summary>
	private void AllMailCheck_CheckedChanged (object sender, EventArgs e)
	{
		this.UpdateReadDaysState ();
	}

	protected override void Dispose (bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose ();
		}
		base.Dispose (disposing);
	}

	private void InitializeComponent ()
	{
		ComponentResourceManager resources = new ComponentResourceManager(typeof(MailSettingsForm));
		this.mailSettingsLabel = new LabelX();
		this.numUnreadDaysToKeep = new DevComponents.Editors.IntegerInput();
		this.unreadDaysLabel = new LabelX();
		this.numReadDaysToKeep = new DevComponents.Editors.IntegerInput();
		this.laDisplayReadMailForDays = new LabelX();
		this.allMailCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.unreadMailCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.autoBccLabel = new LabelX();
		this.txtAutoBcc = new DevComponents.DotNetBar.Controls.TextBoxX();
		((ISupportInitialize)this.numUnreadDaysToKeep).BeginInit ();
		((ISupportInitialize)this.numReadDaysToKeep).BeginInit ();

		this.SuspendLayout();
		resources.ApplyResources(this.mailSettingsLabel, "laMailSettings");
		this.mailSettingsLabel.BackColor = Color.FromArgb(240, 242, 248);
		this.mailSettingsLabel.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
		this.mailSettingsLabel.BackgroundStyle.CornerType = eCornerType.Square;
		this.mailSettingsLabel.ForeColor = Color.DarkSlateGray;
		this.mailSettingsLabel.Name = "laMailSettings";
		this.mailSettingsLabel.PaddingLeft = 6;
		this.numUnreadDaysToKeep.BackgroundStyle.Class = "DateTimeInputBackground";
		this.numUnreadDaysToKeep.BackgroundStyle.CornerType = eCornerType.Square;
		this.numUnreadDaysToKeep.ButtonFreeText.Shortcut = eShortcut.F2;
		resources.ApplyResources(this.numUnreadDaysToKeep, "numUnreadDaysToKeep");
		// Both day inputs accept 1 to 9999 and start at designer values of 365 unread and 14 read,
		// which the constructor replaces with the account's values.
		this.numUnreadDaysToKeep.MaxValue = 9999;
		this.numUnreadDaysToKeep.MinValue = 1;
		this.numUnreadDaysToKeep.Name = "numUnreadDaysToKeep";
		this.numUnreadDaysToKeep.ShowUpDown = true;
		this.numUnreadDaysToKeep.Value = 365;
		this.unreadDaysLabel.BackgroundStyle.Class = "";
		this.unreadDaysLabel.BackgroundStyle.CornerType = eCornerType.Square;
		resources.ApplyResources(this.unreadDaysLabel, "laDisplayUnreadMailForDays");
		this.unreadDaysLabel.Name = "laDisplayUnreadMailForDays";
		this.numReadDaysToKeep.BackgroundStyle.Class = "DateTimeInputBackground";
		this.numReadDaysToKeep.BackgroundStyle.CornerType = eCornerType.Square;
		this.numReadDaysToKeep.ButtonFreeText.Shortcut = eShortcut.F2;
		resources.ApplyResources(this.numReadDaysToKeep, "numReadDaysToKeep");
		this.numReadDaysToKeep.MaxValue = 9999;
		this.numReadDaysToKeep.MinValue = 1;
		this.numReadDaysToKeep.Name = "numReadDaysToKeep";
		this.numReadDaysToKeep.ShowUpDown = true;
		this.numReadDaysToKeep.Value = 14;
		this.laDisplayReadMailForDays.BackgroundStyle.Class = "";
		this.laDisplayReadMailForDays.BackgroundStyle.CornerType = eCornerType.Square;
		resources.ApplyResources(this.laDisplayReadMailForDays, "laDisplayReadMailForDays");
		this.laDisplayReadMailForDays.Name = "laDisplayReadMailForDays";
		this.allMailCheck.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
		this.allMailCheck.BackgroundStyle.CornerType = eCornerType.Square;
		this.allMailCheck.CheckBoxStyle = eCheckBoxStyle.RadioButton;
		this.allMailCheck.FocusCuesEnabled = false;
		resources.ApplyResources(this.allMailCheck, "chbDownloadAllMail");
		this.allMailCheck.Name = "chbDownloadAllMail";
		this.allMailCheck.Style = eDotNetBarStyle.StyleManagerControlled;
		this.allMailCheck.CheckedChanged += new EventHandler(this.AllMailCheck_CheckedChanged);
		this.unreadMailCheck.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
		this.unreadMailCheck.BackgroundStyle.CornerType = eCornerType.Square;
		this.unreadMailCheck.CheckBoxStyle = eCheckBoxStyle.RadioButton;
		// The unread box starts checked in the designer, so the form shows unread mode until the
		// constructor applies the account state.
		this.unreadMailCheck.Checked = true;
		this.unreadMailCheck.CheckState = CheckState.Checked;
		this.unreadMailCheck.CheckValue = "Y";
		this.unreadMailCheck.FocusCuesEnabled = false;
		resources.ApplyResources(this.unreadMailCheck, "chbDownloadUnread");
		this.unreadMailCheck.Name = "chbDownloadUnread";
		this.unreadMailCheck.Style = eDotNetBarStyle.StyleManagerControlled;
		// Same update as AllMailCheck_CheckedChanged, so toggling either box refreshes the
		// read-days enablement.
		this.unreadMailCheck.CheckedChanged += new EventHandler((object sender, EventArgs e) => {
			this.UpdateReadDaysState();
		});
		this.autoBccLabel.BackgroundStyle.Class = LStrings.To;
		this.autoBccLabel.BackgroundStyle.CornerType = eCornerType.Square;
		resources.ApplyResources(this.autoBccLabel, "laAutoBcc");
		this.autoBccLabel.Name = "laAutoBcc";
		this.txtAutoBcc.Border.Class = "TextBoxBorder";
		this.txtAutoBcc.Border.CornerType = eCornerType.Square;
		resources.ApplyResources(this.txtAutoBcc, "txtAutoBcc");
		this.txtAutoBcc.Name = "txtAutoBcc";

		resources.ApplyResources(this, StringDecoder.Decode(-870413125));
		this.AutoScaleMode = AutoScaleMode.Font;
		this.Controls.Add (this.autoBccLabel);
		this.Controls.Add (this.txtAutoBcc);
		this.Controls.Add (this.mailSettingsLabel);
		this.Controls.Add (this.numUnreadDaysToKeep);
		this.Controls.Add (this.unreadDaysLabel);
		this.Controls.Add (this.numReadDaysToKeep);
		this.Controls.Add (this.laDisplayReadMailForDays);
		this.Controls.Add (this.allMailCheck);
		this.Controls.Add (this.unreadMailCheck);
		this.Name = "AccountPropertiesForm_MailSettingsContainer";
		((ISupportInitialize)this.numUnreadDaysToKeep).EndInit ();
		((ISupportInitialize)this.numReadDaysToKeep).EndInit ();
		this.ResumeLayout (false);
	}

	/// <summary>
	/// Used only to ask the server type during validation; the Get methods read the controls, not
	/// this account.
	/// </summary>
	private AdvMailAccount mailAccount;

	private IContainer components;

	internal LabelX mailSettingsLabel;

	private IntegerInput numUnreadDaysToKeep;

	internal LabelX unreadDaysLabel;

	private IntegerInput numReadDaysToKeep;

	internal LabelX laDisplayReadMailForDays;

	internal CheckBoxX allMailCheck;

	internal CheckBoxX unreadMailCheck;

	internal LabelX autoBccLabel;

	private TextBoxX txtAutoBcc;
}
