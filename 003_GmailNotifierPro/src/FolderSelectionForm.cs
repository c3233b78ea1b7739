/*
 * Folder picker that lists each folder name as a tree row with two check-box cells, one to show
 * the folder and one to notify about it. The constructor seeds the checks from the
 * subscribed-folder list. Node clicks, Select All and Unselect All each call UpdateNotifyCell,
 * which keeps the notify box editable only while the show box is checked. GetSelectedFolders turns
 * the rows back into MailFolder objects, for shown folders only.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;

/// <summary>
/// User interface for configuring folders.
/// </summary>
internal sealed class FolderSelectionForm : BaseUserControl
{
	private bool imapSubscriptions;
	private System.ComponentModel.IContainer components;
	private DevComponents.AdvTree.AdvTree superTree1;
	private DevComponents.AdvTree.NodeConnector nodeConnector1;
	private DevComponents.DotNetBar.ElementStyle elementStyle1;
	internal DevComponents.DotNetBar.LabelX selectFoldersLabel;
	internal DevComponents.DotNetBar.ButtonX selectAllButton;
	internal DevComponents.DotNetBar.ButtonX unselectAllButton;
	private DevComponents.AdvTree.ColumnHeader columnHeader1;
	private DevComponents.AdvTree.ColumnHeader columnHeader2;
	private DevComponents.AdvTree.ColumnHeader columnHeader3;

	/// <summary>
	/// Task dialog constructor.
	/// </summary>
	public FolderSelectionForm()
	{
		// Leaves the tree empty and the texts untranslated; only the other constructor fills them.
		InitializeComponent();
	}

	/// <summary>
	/// Initialize dialog with folder list and check state.
	/// </summary>
	/// <param name="folders">List of folders.</param>
	/// <param name="subscribedFolders">List of subscribed folders.</param>
	/// <param name="imapSubscriptions">IMAP subscriptions.</param>
	public FolderSelectionForm(List<string> folders, List<GmailNotifierPro.MailFolder> subscribedFolders, bool imapSubscriptions)
	{
		InitializeComponent();
		ApplyTranslations();

		this.imapSubscriptions = imapSubscriptions;
		foreach (var name in folders)
		{
			DevComponents.AdvTree.Node node = new DevComponents.AdvTree.Node();
			node.NodeClick += delegate(object sender, EventArgs args) {
				DevComponents.AdvTree.Node clicked = sender as DevComponents.AdvTree.Node;
				if (clicked != null) {
					UpdateNotifyCell(clicked);
				}
			};
			DevComponents.AdvTree.Cell showCell = new DevComponents.AdvTree.Cell();
			showCell.CheckBoxVisible = true;
			showCell.CheckBoxAlignment = DevComponents.AdvTree.eCellPartAlignment.NearTop;
			// These cells are added after the node's own text cell, so the show box is Cells[1]
			// and the notify box is Cells[2], the indexes every other method uses.
			node.Cells.Add(showCell);

			DevComponents.AdvTree.Cell notifyCell = new DevComponents.AdvTree.Cell();
			notifyCell.CheckBoxVisible = true;
			notifyCell.CheckBoxAlignment = DevComponents.AdvTree.eCellPartAlignment.NearTop;
			node.Cells.Add(notifyCell);

			// Matching uses an exact, case-sensitive name. A subscribed folder keeps its stored
			// notify flag. An unsubscribed folder starts hidden but with notify pre-checked, so
			// ticking Show later turns notifications on by default.
			GmailNotifierPro.MailFolder folder = subscribedFolders.Find(q => name.Equals(q.Name));
			if (folder != null) {
				showCell.Checked = true;
				notifyCell.Checked = folder.Notify;
			} else {
				notifyCell.Checked = true;
			}

			node.Text = name;
			// Runs before the node is added, so hidden folders start with a disabled notify box.
			UpdateNotifyCell(node);
			superTree1.Nodes.Add(node);
		}
	}

	/// <summary>
	/// Compile a list of folders.
	/// </summary>
	/// <returns>User selected folder list.</returns>
	public List<GmailNotifierPro.MailFolder> GetSelectedFolders()
	{
		System.Collections.Generic.List<GmailNotifierPro.MailFolder> s = new System.Collections.Generic.List<GmailNotifierPro.MailFolder>();
		foreach (DevComponents.AdvTree.Node node in superTree1.Nodes) {
			if (node.Cells[1].Checked) {
				// Each kept folder is built with 0 as its second argument and the notify cell's
				// state as its flag.
				s.Add(new GmailNotifierPro.MailFolder(node.Text, 0, node.Cells[2].Checked));
			}
		}

		return s;
	}

	private void UpdateNotifyCell(DevComponents.AdvTree.Node n)
	{
		// Example: show unchecked with notify checked leaves notify checked but disabled, and
		// GetSelectedFolders skips that row entirely.
		n.Cells[2].Enabled = n.Cells[1].Checked;
	}

	private void ApplyTranslations()
	{
		selectFoldersLabel.Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.SelectFolders, false);
		columnHeader1.Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.Label, false);
		columnHeader2.Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.Show, false);
		columnHeader3.Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.Notifications, false);
		selectAllButton.Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.SelecteAllBtn, false);
		unselectAllButton.Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.UnselectAll, false);
	}

	/// <summary>
	/// With true, both boxes are checked. With false, only the show box is cleared, so each notify
	/// state is kept but disabled.
	/// </summary>
	private void SetAllChecked(bool k)
	{
		foreach (DevComponents.AdvTree.Node n in superTree1.Nodes) {
			n.Cells[1].Checked = k;
			if (k) {
				n.Cells[2].Checked = k;
			}

			UpdateNotifyCell(n);
		}
	}

	private void selectAllButton_Click(object o, EventArgs q)
	{
		SetAllChecked(true);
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
		this.superTree1 = new DevComponents.AdvTree.AdvTree();
		this.columnHeader1 = new DevComponents.AdvTree.ColumnHeader();
		this.columnHeader2 = new DevComponents.AdvTree.ColumnHeader();
		this.columnHeader3 = new DevComponents.AdvTree.ColumnHeader();
		this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
		this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
		this.selectFoldersLabel = new DevComponents.DotNetBar.LabelX();
		this.selectAllButton = new DevComponents.DotNetBar.ButtonX();
		this.unselectAllButton = new DevComponents.DotNetBar.ButtonX();
		((System.ComponentModel.ISupportInitialize)(this.superTree1)).BeginInit();
		this.SuspendLayout();
		// 
		// superTree1
		// 
		this.superTree1.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
		this.superTree1.AllowDrop = true;
		this.superTree1.BackColor = System.Drawing.SystemColors.Window;
		this.superTree1.BackgroundStyle.Class = StringDecoder.Decode(-870413188);
		this.superTree1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.superTree1.Columns.Add(this.columnHeader1);
		this.superTree1.Columns.Add(this.columnHeader2);
		this.superTree1.Columns.Add(this.columnHeader3);
		this.superTree1.ExpandWidth = 8;
		this.superTree1.LicenseKey = StringDecoder.Decode(-870413251);
		this.superTree1.Location = new System.Drawing.Point(12, 40);
		this.superTree1.Name = StringDecoder.Decode(-870421124);
		this.superTree1.NodesConnector = this.nodeConnector1;
		this.superTree1.NodeStyle = this.elementStyle1;
		this.superTree1.PathSeparator = StringDecoder.Decode(-870413774);
		this.superTree1.SelectionBoxStyle = DevComponents.AdvTree.eSelectionStyle.HighlightCells;
		this.superTree1.Size = new System.Drawing.Size(375, 247);
		this.superTree1.Styles.Add(this.elementStyle1);
		this.superTree1.TabIndex = 0;
		// 
		// columnHeader1
		// 
		this.columnHeader1.Name = StringDecoder.Decode(-870421140);
		this.columnHeader1.Text = StringDecoder.Decode(-870421089);
		this.columnHeader1.Width.Absolute = 180;
		// 
		// columnHeader2
		// 
		this.columnHeader2.Name = StringDecoder.Decode(-870421106);
		this.columnHeader2.Text = StringDecoder.Decode(-870421061);
		this.columnHeader2.Width.Absolute = 80;
		// 
		// columnHeader3
		// 
		this.columnHeader3.Name = StringDecoder.Decode(-870421084);
		this.columnHeader3.Text = StringDecoder.Decode(-870421054);
		this.columnHeader3.Width.Absolute = 80;
		// 
		// nodeConnector1
		// 
		this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
		// 
		// elementStyle1
		// 
		this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.elementStyle1.Name = StringDecoder.Decode(-870413177);
		this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
		// 
		// selectFoldersLabel
		// 
		this.selectFoldersLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.selectFoldersLabel.BackColor = System.Drawing.Color.FromArgb(240, 242, 248);
		this.selectFoldersLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.selectFoldersLabel.Font = new System.Drawing.Font(StringDecoder.Decode(-870390657), 9F, System.Drawing.FontStyle.Bold);
		this.selectFoldersLabel.ForeColor = System.Drawing.Color.DarkSlateGray;
		this.selectFoldersLabel.Location = new System.Drawing.Point(12, 12);
		this.selectFoldersLabel.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
		this.selectFoldersLabel.Name = StringDecoder.Decode(-870409340);
		this.selectFoldersLabel.PaddingLeft = 6;
		this.selectFoldersLabel.Size = new System.Drawing.Size(375, 22);
		this.selectFoldersLabel.TabIndex = 30;
		this.selectFoldersLabel.Text = StringDecoder.Decode(-870421004);
		// 
		// selectAllButton
		// 
		this.selectAllButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		this.selectAllButton.AntiAlias = true;
		this.selectAllButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
		this.selectAllButton.Location = new System.Drawing.Point(12, 293);
		this.selectAllButton.Name = StringDecoder.Decode(-870421009);
		this.selectAllButton.Size = new System.Drawing.Size(126, 23);
		this.selectAllButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		this.selectAllButton.TabIndex = 71;
		this.selectAllButton.Text = StringDecoder.Decode(-870424062);
		this.selectAllButton.Click += new System.EventHandler(this.selectAllButton_Click);
		// 
		// unselectAllButton
		// 
		this.unselectAllButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		this.unselectAllButton.AntiAlias = true;
		this.unselectAllButton.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
		this.unselectAllButton.Location = new System.Drawing.Point(144, 293);
		this.unselectAllButton.Name = StringDecoder.Decode(-870424012);
		this.unselectAllButton.Size = new System.Drawing.Size(126, 23);
		this.unselectAllButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		this.unselectAllButton.TabIndex = 72;
		this.unselectAllButton.Text = StringDecoder.Decode(-870424023);
		this.unselectAllButton.Click += (sender, e) => SetAllChecked(false);
		// 
		// FolderSelectionForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.unselectAllButton);
		this.Controls.Add(this.selectAllButton);
		this.Controls.Add(this.selectFoldersLabel);
		this.Controls.Add(this.superTree1);
		this.Name = StringDecoder.Decode(-870423999);
		this.Size = new System.Drawing.Size(405, 328);
		((System.ComponentModel.ISupportInitialize)(this.superTree1)).EndInit();
		this.ResumeLayout(false);
	}
}
#pragma warning restore 1591
