/*
 * Edits one mail account's sender addresses and chooses which of them is the default. The tree's
 * first node stands for the account's own address, and the buttons never allow editing or removing
 * it. Later nodes are aliases edited through SenderIdentityForm. The default is kept as an address
 * string. An address that matches no node, null included, marks the account node.
 * UpdateButtonsState redraws every node and wraps the default one in decoded marker text. Callers
 * read results through GetSenderIdentities and GetDefaultSenderAddress after IsPresentable has
 * checked for duplicates.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.AdvTree;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

// sender identity settings user control
internal sealed class SenderIdentitiesForm : BaseUserControl {
	private MailAccount mailAccount = null;
	private AccountEditForm accountEditForm = null;
	private System.ComponentModel.IContainer components = null;
	internal DevComponents.DotNetBar.ButtonX SetDefaultButton;
	internal DevComponents.DotNetBar.ButtonX EditButton;
	internal DevComponents.DotNetBar.ButtonX RemoveButton;
	internal DevComponents.DotNetBar.ButtonX AddButton;
	/// <summary>
	/// Each node's Tag is a SenderIdentity, and its Text is that identity's address, wrapped in
	/// marker text when it is the default.
	/// </summary>
	private DevComponents.AdvTree.AdvTree identitiesTree;
	private DevComponents.AdvTree.NodeConnector nodeConnector;
	private DevComponents.DotNetBar.ElementStyle nodeStyle;
	internal DevComponents.DotNetBar.LabelX HeaderLabel;

	public SenderIdentitiesForm(MailAccount account, AccountEditForm config) {
		InitializeComponent();
		InitText();
		mailAccount = account;
		accountEditForm = config;
		// The default is stored before any node exists. It is only compared with node addresses
		// later, in UpdateButtonsState.
		SetDefaultMailAddress(account.AdvMailAccountSettings.DefaultSenderIdentity);

		// first node is always the mail account auth credentials
		var senderIdentityNode = new Node();
		var senderIdentity = new SenderIdentity {
			MailAddress = account.User
		};
		identitiesTree.Nodes.Add(UpdateSenderIdentityNode(senderIdentityNode, senderIdentity));

		// alias nodes
		foreach (SenderIdentity si in account.AdvMailAccountSettings.SenderIdentities) {
			var n = new Node();
			identitiesTree.Nodes.Add(UpdateSenderIdentityNode(n, si));
		}

		// This must run after the nodes are added, because UpdateButtonsState reads Nodes[0].
		UpdateButtonsState();

		// update first node's mail address when account settings change
		config.AddNameChanged((sender, e) => {
			if (identitiesTree.Nodes.Count > 0) {
				SenderIdentity si = identitiesTree.Nodes[0].Tag as SenderIdentity;
				// Node 0 holds a SenderIdentity created in this constructor, not one from the
				// account settings. Renaming it changes nothing that GetSenderIdentities returns.
				si.MailAddress = accountEditForm.GetName();
				UpdateSenderIdentityNode(identitiesTree.Nodes[0], si);
			}
		});
	}

	public List<SenderIdentity> GetSenderIdentities() {
		var retVal = new List<SenderIdentity>();
		// Starts at 1 to leave out the account node, so only aliases are returned.
		for (var i = 1; i < identitiesTree.Nodes.Count; i++) {
			retVal.Add(identitiesTree.Nodes[i].Tag as SenderIdentity);
		}
		return retVal;
	}

	/// <summary>
	/// Address of the default sender identity. Null, or any address that matches no node, shows the
	/// account node as default.
	/// </summary>
	private string defaultMean = string.Empty;

	public string GetDefaultSenderAddress() {
		return defaultMean;
	}

	private void SetDefaultMailAddress(string mail) {
		defaultMean = mail;
	}

	private void InitText() {
		Text = ResourceLocalizer.Translate(LStrings.SenderIdentities, false);
		HeaderLabel.Text = ResourceLocalizer.Translate(LStrings.SenderIdentities, false);

		AddButton.Text = ResourceLocalizer.Translate(LStrings.Add, false) + StringDecoder.Decode(-870389218);
		EditButton.Text = ResourceLocalizer.Translate(LStrings.Edit, false) + StringDecoder.Decode(-870389218);
		RemoveButton.Text = ResourceLocalizer.Translate(LStrings.Remove, false);
		SetDefaultButton.Text = ResourceLocalizer.Translate(LStrings.SetDefaultBtn, false);
	}

	public override bool IsPresentable() {
		var retVal = true;

		// make sure we don't have duplicate sender identities
		var mailAddresses = new List<string>();
		foreach (Node n in identitiesTree.Nodes) {
			var si = n.Tag as SenderIdentity;
			// The account node is checked as well, so an alias equal to the account's own address
			// fails. Example: addresses a, b, a stop at the third node and return false.
			if (mailAddresses.Contains(si.MailAddress)) {
				retVal = false;
				break;
			}
			mailAddresses.Add(si.MailAddress);
		}

		if (!retVal) {
			MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.ErrorDuplicateMailAddress, false), null);
		}

		return retVal;
	}

	private bool IsDefaultNode() {
		var retVal = false;
		// A null default never equals an address. With no default stored, this returns false even
		// when the account node is selected.
		if (identitiesTree.SelectedNode != null && (identitiesTree.SelectedNode.Tag as SenderIdentity).MailAddress.Equals(GetDefaultSenderAddress())) {
			retVal = true;
		}
		return retVal;
	}

	private Node UpdateSenderIdentityNode(Node n, SenderIdentity sI) {
		n.Text = sI.MailAddress;
		n.Tag = sI;
		return n;
	}

	// add sender identity
	private void OnAddClick(object sender, System.EventArgs e) {
		var nsI = new SenderIdentityForm(
			mailAccount.AccountType == AccountType.GmailImap || mailAccount.AccountType == AccountType.GmailAtom, null);
		// A null identity opens the form for a new entry, and the flag tells it whether the
		// account is a Gmail IMAP or Atom type. The new node is then selected so the buttons
		// refresh for it.
		if (NotifierPageDialog.ShowPageDialog(((ContainerControl)GetAttachedContext()).ParentForm, nsI, false, true, true) == DialogResult.OK) {
			var newNode = new Node();
			identitiesTree.Nodes.Add(UpdateSenderIdentityNode(newNode, nsI.GetSenderIdentity()));
			identitiesTree.SelectedNode = newNode;
			UpdateButtonsState();
		}
	}

	// edit selected sender identity
	private void OnEditClick(object sender, System.EventArgs e) {
		if (identitiesTree.SelectedNode != null) {
			var nsI = new SenderIdentityForm(
				mailAccount.AccountType == AccountType.GmailImap || mailAccount.AccountType == AccountType.GmailAtom,
				identitiesTree.SelectedNode.Tag as SenderIdentity);

			// This is checked before the dialog so it compares the address as it was. When the
			// default alias is edited, its new address becomes the default and the marker follows
			// it.
			bool wasEditedDefaultSenderIdentity = IsDefaultNode();
			if (NotifierPageDialog.ShowPageDialog(((ContainerControl)GetAttachedContext()).ParentForm, nsI, false, true, true) == DialogResult.OK) {
				UpdateSenderIdentityNode(identitiesTree.SelectedNode, nsI.GetSenderIdentity());
				if (wasEditedDefaultSenderIdentity) {
					SetDefaultMailAddress(nsI.GetSenderIdentity().MailAddress);
				}
				UpdateButtonsState();
			}
		}
	}

	// sets the selected sender identity as default
	private void OnSetDefaultClick(object sender, System.EventArgs e) {
		if (identitiesTree.SelectedNode != null) {
			// Choosing the account node stores null rather than its address, so the default keeps
			// following node 0 if the account name changes.
			if (identitiesTree.SelectedNode.Index == 0) {
				SetDefaultMailAddress(null);
			}
			else {
				SetDefaultMailAddress((identitiesTree.SelectedNode.Tag as SenderIdentity).MailAddress);
			}
			UpdateButtonsState();
		}
	}

	private void UpdateButtonsState() {
		// Edit and Remove stay disabled for node 0, which keeps the account node in place for the
		// Nodes[0] read below. Any selected node can be made the default.
		EditButton.Enabled = identitiesTree.SelectedNode != null && identitiesTree.SelectedNode.Index > 0;
		RemoveButton.Enabled = identitiesTree.SelectedNode != null && identitiesTree.SelectedNode.Index > 0;
		SetDefaultButton.Enabled = identitiesTree.SelectedNode != null;

		var defaultNode = identitiesTree.Nodes[0];
		// Each node's text is first reset to its bare address, so only the matching node carries
		// the marker. Example: with default b on node 2, node 2 gets the decoded prefix and suffix
		// and node 0 stays plain. If nothing matches, node 0 is marked.
		foreach (Node n in identitiesTree.Nodes) {
			if ((n.Tag as SenderIdentity).MailAddress != null && (n.Tag as SenderIdentity).MailAddress.Equals(GetDefaultSenderAddress())) {
				defaultNode = n;
			}
			n.Text = (n.Tag as SenderIdentity).MailAddress;
		}
		defaultNode.Text = StringDecoder.Decode(-870409419) + defaultNode.Text + StringDecoder.Decode(-870421469);
	}

	protected override void Dispose(bool disposing) {
		// Disposes the component container when disposing, then lets the base class release the
		// rest.
		if (disposing && (components != null)) {
			components.Dispose();
		}

		base.Dispose(disposing);
	}

	/// <summary>
	/// Creates and lays out the header, the tree and the four buttons. The Remove handler clears
	/// the stored default when the removed node was the default. Any change of selection refreshes
	/// the button states.
	/// </summary>
	private void InitializeComponent() {
		this.SetDefaultButton = new DevComponents.DotNetBar.ButtonX();
		this.EditButton = new DevComponents.DotNetBar.ButtonX();
		this.RemoveButton = new DevComponents.DotNetBar.ButtonX();
		this.AddButton = new DevComponents.DotNetBar.ButtonX();
		this.identitiesTree = new DevComponents.AdvTree.AdvTree();
		this.nodeConnector = new DevComponents.AdvTree.NodeConnector();
		this.nodeStyle = new DevComponents.DotNetBar.ElementStyle();
		this.HeaderLabel = new DevComponents.DotNetBar.LabelX();
		((System.ComponentModel.ISupportInitialize)(this.identitiesTree)).BeginInit();
		this.SuspendLayout();
		// 
		// SetDefaultButton
		// 
		this.SetDefaultButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		this.SetDefaultButton.AntiAlias = true;
		this.SetDefaultButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
		this.SetDefaultButton.Location = new System.Drawing.Point(342, 126);
		this.SetDefaultButton.Name = StringDecoder.Decode(-870421458);
		this.SetDefaultButton.Size = new System.Drawing.Size(110, 23);
		this.SetDefaultButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		this.SetDefaultButton.TabIndex = 4;
		this.SetDefaultButton.Text = StringDecoder.Decode(-870421438);
		this.SetDefaultButton.Click += new System.EventHandler(this.OnSetDefaultClick);
		// 
		// EditButton
		// 
		this.EditButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		this.EditButton.AntiAlias = true;
		this.EditButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
		this.EditButton.Location = new System.Drawing.Point(130, 126);
		this.EditButton.Name = StringDecoder.Decode(-870409397);
		this.EditButton.Size = new System.Drawing.Size(100, 23);
		this.EditButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		this.EditButton.TabIndex = 2;
		this.EditButton.Text = StringDecoder.Decode(-870409355);
		this.EditButton.Click += new System.EventHandler(this.OnEditClick);
		// 
		// RemoveButton
		// 
		this.RemoveButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		this.RemoveButton.AntiAlias = true;
		this.RemoveButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
		this.RemoveButton.Location = new System.Drawing.Point(236, 126);
		this.RemoveButton.Name = StringDecoder.Decode(-870409371);
		this.RemoveButton.Size = new System.Drawing.Size(100, 23);
		this.RemoveButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		this.RemoveButton.TabIndex = 3;
		this.RemoveButton.Text = StringDecoder.Decode(-870409323);
		this.RemoveButton.Click += (sender, e) => {
			if (identitiesTree.SelectedNode != null) {
				if (IsDefaultNode()) {
					SetDefaultMailAddress(null);
				}
				identitiesTree.SelectedNode.Remove();
				UpdateButtonsState();
			}
		};
		// 
		// AddButton
		// 
		this.AddButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
		this.AddButton.AntiAlias = true;
		this.AddButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
		this.AddButton.Location = new System.Drawing.Point(24, 126);
		this.AddButton.Name = StringDecoder.Decode(-870409304);
		this.AddButton.Size = new System.Drawing.Size(100, 23);
		this.AddButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		this.AddButton.TabIndex = 1;
		this.AddButton.Text = StringDecoder.Decode(-870421386);
		this.AddButton.Click += new System.EventHandler(this.OnAddClick);
		// 
		// identitiesTree
		// 
		this.identitiesTree.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
		this.identitiesTree.AllowDrop = true;
		this.identitiesTree.BackColor = System.Drawing.SystemColors.Window;
		this.identitiesTree.BackgroundStyle.Class = StringDecoder.Decode(-870413188);
		this.identitiesTree.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.identitiesTree.BackgroundStyle.TextTrimming = DevComponents.DotNetBar.eStyleTextTrimming.None;
		this.identitiesTree.ColumnsVisible = false;
		this.identitiesTree.DragDropEnabled = false;
		this.identitiesTree.DragDropNodeCopyEnabled = false;
		this.identitiesTree.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Triangle;
		this.identitiesTree.ExpandWidth = 12;
		this.identitiesTree.GridColumnLines = false;
		this.identitiesTree.Indent = 2;
		this.identitiesTree.LicenseKey = StringDecoder.Decode(-870413251);
		this.identitiesTree.Location = new System.Drawing.Point(24, 40);
		this.identitiesTree.MultiNodeDragCountVisible = false;
		this.identitiesTree.MultiNodeDragDropAllowed = false;
		this.identitiesTree.Name = StringDecoder.Decode(-870421407);
		this.identitiesTree.NodesConnector = this.nodeConnector;
		this.identitiesTree.NodeStyle = this.nodeStyle;
		this.identitiesTree.PathSeparator = StringDecoder.Decode(-870413774);
		this.identitiesTree.SelectionBoxStyle = DevComponents.AdvTree.eSelectionStyle.FullRowSelect;
		this.identitiesTree.Size = new System.Drawing.Size(428, 80);
		this.identitiesTree.Styles.Add(this.nodeStyle);
		this.identitiesTree.TabIndex = 0;
		this.identitiesTree.SelectedIndexChanged += (sender, e) => UpdateButtonsState();
		// 
		// nodeConnector
		// 
		this.nodeConnector.LineColor = System.Drawing.SystemColors.ControlText;
		this.nodeConnector.LineWidth = 0;
		// 
		// nodeStyle
		// 
		this.nodeStyle.Class = LStrings.ToolTipScheduleInfoText;
		this.nodeStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.nodeStyle.Name = StringDecoder.Decode(-870413177);
		this.nodeStyle.TextColor = System.Drawing.SystemColors.ControlText;
		this.nodeStyle.TextTrimming = DevComponents.DotNetBar.eStyleTextTrimming.None;
		// 
		// HeaderLabel
		// 
		this.HeaderLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.HeaderLabel.BackColor = System.Drawing.Color.FromArgb(240, 242, 248);
		this.HeaderLabel.BackgroundStyle.Class = ResourceStrings.GetText41();
		this.HeaderLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.HeaderLabel.Font = new System.Drawing.Font(StringDecoder.Decode(-870390657), 9F, System.Drawing.FontStyle.Bold);
		this.HeaderLabel.ForeColor = System.Drawing.Color.DarkSlateGray;
		this.HeaderLabel.Location = new System.Drawing.Point(12, 12);
		this.HeaderLabel.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
		this.HeaderLabel.Name = StringDecoder.Decode(-870421354);
		this.HeaderLabel.PaddingLeft = 6;
		this.HeaderLabel.Size = new System.Drawing.Size(433, 22);
		this.HeaderLabel.TabIndex = 55;
		this.HeaderLabel.Text = StringDecoder.Decode(-870421372);
		// 
		// SenderIdentitiesForm
		// 
		this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
		this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		this.Controls.Add(this.SetDefaultButton);
		this.Controls.Add(this.EditButton);
		this.Controls.Add(this.RemoveButton);
		this.Controls.Add(this.AddButton);
		this.Controls.Add(this.identitiesTree);
		this.Controls.Add(this.HeaderLabel);
		this.Name = StringDecoder.Decode(-870421342);
		this.Size = new System.Drawing.Size(459, 157);
		((System.ComponentModel.ISupportInitialize)(this.identitiesTree)).EndInit();
		this.ResumeLayout(false);
	}
}
