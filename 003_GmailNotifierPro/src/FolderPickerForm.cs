/*
 * Lets the user pick one folder of a mail account from a drop-down list and remembers the choice
 * on the account for next time. The constructor fills the list from the account's cached folder
 * names. Only when that cache is empty does it ask the popup notifier's check details for them. It
 * then preselects the last used folder, or else the first entry. The hosting context's OK button
 * is enabled or disabled only after RefreshPresentation has run; from then on each selection
 * change rechecks it. PrepareDisplay writes the chosen text back to the account.
 */
using DevComponents.DotNetBar;
using GmailNotifierPro;
using GmailNotifierPro.Properties;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;

internal sealed class FolderPickerForm : BaseUserControl
{
	public FolderPickerForm (AdvMailAccount account, string title)
	{
		this.InitializeComponent ();
		this.ApplyTranslations ();
		this.mailAccount = account;
		this.Text = title;
		// An empty list is the only trigger for fetching, so the fetched names stay on the account
		// and later dialogs reuse them without calling the scheduler again.
		if (this.mailAccount.AllFolderList.Count == 0)
		{
			AccountUpdateScheduler scheduler = MainApplicationContext.GetInstance().GetPopupNotifier();
			this.mailAccount.AllFolderList = scheduler.GetCheckDetails(this.mailAccount).GetFolderNames();
		}
		this.cbAllFolders.Items.Clear();
		this.cbAllFolders.Items.AddRange(this.mailAccount.AllFolderList.ToArray());
		if (!string.IsNullOrEmpty(this.mailAccount.LastOperationTargetFolder))
		{
			this.cbAllFolders.Text = this.mailAccount.LastOperationTargetFolder;
			// Returning here skips the fallback below, so a remembered folder takes priority over
			// the first item.
			return;
		}
		if (this.cbAllFolders.Items.Count > 0)
		{
			this.cbAllFolders.SelectedIndex = 0;
		}
	}

	public string GetSelectedFolder ()
	{
		return this.cbAllFolders.Text;
	}

	private void ApplyTranslations ()
	{
		this.folderLabel.Text = ResourceLocalizer.Translate(LStrings.Label, false);
	}

	public override void PrepareDisplay ()
	{
		this.mailAccount.LastOperationTargetFolder = this.cbAllFolders.Text;
	}

	public override void RefreshPresentation ()
	{
		this.closeMessageAlreadyCalled = true;
		this.UpdateOkButton ();
	}

	private void UpdateOkButton ()
	{
		// Stays false until RefreshPresentation sets it. So the SelectedIndexChanged raised when
		// the constructor sets index 0 never touches the attached context.
		if (this.closeMessageAlreadyCalled)
		{
			bool enabled = true;
			if (string.IsNullOrEmpty(this.cbAllFolders.Text))
			{
				enabled = false;
			}
			base.GetAttachedContext().SetOkButtonEnabled(enabled);
		}
	}

	private void CbAllFolders_SelectedIndexChanged (object sender, EventArgs e)
	{
		this.UpdateOkButton ();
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
		ComponentResourceManager resources = new ComponentResourceManager(typeof(FolderPickerForm));
		this.cbAllFolders = new ComboBoxEx();
		this.folderLabel = new LabelX();

		this.SuspendLayout();
		resources.ApplyResources(this.cbAllFolders, "cbAllFolders");
		this.cbAllFolders.DisplayMember = "Text";
		this.cbAllFolders.DrawMode = DrawMode.OwnerDrawFixed;
		this.cbAllFolders.DropDownStyle = ComboBoxStyle.DropDownList;
		this.cbAllFolders.FormattingEnabled = true;
		this.cbAllFolders.Name = "cbAllFolders";
		this.cbAllFolders.Style = eDotNetBarStyle.StyleManagerControlled;
		this.cbAllFolders.SelectedIndexChanged += new EventHandler(this.CbAllFolders_SelectedIndexChanged);
		this.folderLabel.BackgroundStyle.Class = "";
		this.folderLabel.BackgroundStyle.CornerType = eCornerType.Square;
		resources.ApplyResources(this.folderLabel, "laLabel");
		this.folderLabel.Name = "laLabel";

		resources.ApplyResources(this, StringDecoder.Decode(-870413125));
		this.AutoScaleMode = AutoScaleMode.Font;
		this.Controls.Add(this.cbAllFolders);
		this.Controls.Add(this.folderLabel);
		this.Name = "CreateFolderDlg";

		this.ResumeLayout(false);
	}

	private AdvMailAccount mailAccount;

	private bool closeMessageAlreadyCalled;

	private IContainer components;

	private ComboBoxEx cbAllFolders;

	internal LabelX folderLabel;
}
