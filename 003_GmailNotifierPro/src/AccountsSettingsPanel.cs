/*
 * Settings page that lists editable accounts in a tree and lets the user add, edit, clone, remove,
 * reorder them and choose a default mail account. It opens an edit session on the account manager
 * when built and commits it in PrepareDisplay after copying tree order into each account's Order.
 * Each node's Tag holds its Account; most actions save the order, reload the list and refresh
 * button states. LoadSettings creates the account editor, so it has to run before add or edit.
 */
using GmailNotifierPro;
using GmailNotifierPro.Properties;
using DevComponents.DotNetBar;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

internal sealed class AccountsSettingsPanel : BaseUserControl
{
    private AccountManager accountManager;
    private ThemeProvider themeProvider;
    private AccountEditor accountEditor;
    private IContainer components;
    internal ButtonX removeButton;
    internal ButtonX editButton;
    internal ButtonX addButton;
    internal LabelX headerLabel;
    internal ButtonX setDefaultButton;
    internal LabelX defaultAccountLabel;
    private ButtonX moveUpButton;
    private ButtonX moveDownButton;
    private DevComponents.DotNetBar.Controls.CheckBoxX alphabetic_chkbox;
    private DevComponents.AdvTree.AdvTree mail_account_list;
    private DevComponents.AdvTree.NodeConnector nodeConnector1;
    private ElementStyle elementStyle1;
    internal ButtonX cloneButton;

    public AccountsSettingsPanel()
    {
        InitializeComponent();

        LocalizeFormControls();

        accountManager = MainApplicationContext.GetInstance().GetAlertManager();

        themeProvider = MainApplicationContext.GetInstance().GetHotkeyManager();

        accountManager.BeginEdit();
    }

    private void LocalizeFormControls()
    {
        ResourceLocalizer.ApplyControlTranslations(this);

        addButton.Text = ResourceLocalizer.Translate(LStrings.Add, false) + StringDecoder.Decode(-870389218);
        editButton.Text = ResourceLocalizer.Translate(LStrings.Edit, false) + StringDecoder.Decode(-870389218);
        removeButton.Text = ResourceLocalizer.Translate(LStrings.Remove, false);
        cloneButton.Text = ResourceLocalizer.Translate(LStrings.Clone, false);
        setDefaultButton.Text = ResourceLocalizer.Translate(LStrings.SetDefaultBtn, false);
        alphabetic_chkbox.Text = ResourceLocalizer.Translate(LStrings.SortAlphabetically, false);

        moveDownButton.Tooltip = ResourceLocalizer.Translate(LStrings.MoveDown, false);
        moveUpButton.Tooltip = ResourceLocalizer.Translate(LStrings.MoveUp, false);
    }

    public override void RefreshPresentation()
    {
        LoadAccountList();
    }

    /// <summary>
    /// Rebuilds every node from the manager, sorted alphabetically when the box is checked; the
    /// icon joins a theme preview with the type image, and Tag keeps the Account for later
    /// handlers. Selection is lost, so callers reselect.
    /// </summary>
    private void LoadAccountList()
    {
        List<Account> accounts = accountManager.GetEditableAccounts(alphabetic_chkbox.Checked);

        mail_account_list.Nodes.Clear();
        foreach (Account account in accounts)
        {
            DevComponents.AdvTree.Node item = new DevComponents.AdvTree.Node();

            item.Image = (Image)MessageDialogs.CombineImages(
                    themeProvider.RenderThemePreview(
                              themeProvider.GetEditThemeOrDefault(account.ThemeID),
                              16,
                              48
                          ),
                    account.GetLargeTypeImage(),
                    4
                );

            item.Text = string.Format(ResourceStrings.GetText02(), account.Description, account.GetUserOrInfo(), account.GetTypeAndLabel())
                        .Replace(StringDecoder.Decode(-870389226), StringDecoder.Decode(-870429579));

            item.Tag = account;
            mail_account_list.Nodes.Add(item);
        }

        UpdateDefaultAccountLabel();
    }

    private void EditItemClick(object a, EventArgs b)
    {
        Account acc = mail_account_list.SelectedNode.Tag as Account;

        if (acc != null)
        {
            // An id of -1 means nothing to reselect; otherwise the list is rebuilt and the edited
            // account selected.
            int id = accountEditor.ModifyAccount(acc);

            if (id != -1)
            {
                SelectAccount(id);
                UpdateDefaultAccountLabel();
            }
        }
    }

    /// <summary>
    /// Order is saved before reloading so manual moves survive the rebuild; then the node with the
    /// matching account ID is selected and scrolled into view.
    /// </summary>
    private void SelectAccount(int id)
    {
        SaveAccountOrder();

        LoadAccountList();

        foreach (DevComponents.AdvTree.Node node in mail_account_list.Nodes)
        {
            if (((Account)node.Tag).ID == id)
            {
                mail_account_list.SelectedNode = node;

                node.EnsureVisible();

                break;
            }
        }

        UpdateButtons();
    }

    /// <summary>
    /// Creates the editor used by add and edit and restores the saved sort preference.
    /// </summary>
    public override void LoadSettings()
    {
        accountEditor = new AccountEditor(GetAttachedContext());
        alphabetic_chkbox.Checked = GNconfig.Data.SortAccountsAlphabetically;

        UpdateButtons();
    }

    /// <summary>
    /// Tree order is written into the accounts before the edit session is committed, then the sort
    /// preference is stored.
    /// </summary>
    public override void PrepareDisplay()
    {
        SaveAccountOrder();

        accountManager.CommitEdits();

        GNconfig.Data.SortAccountsAlphabetically = alphabetic_chkbox.Checked;
    }

    /// <summary>
    /// Writes 0, 1, 2 and so on into each account's Order, following tree order.
    /// </summary>
    private void SaveAccountOrder()
    {
        int n = 0;

        foreach (DevComponents.AdvTree.Node node in mail_account_list.Nodes)
        {
            Account acc = (Account)node.Tag;

            acc.Order = n;
            n++;
        }
    }

    /// <summary>
    /// Falls back to the first editable mail account when the stored default is missing and stores
    /// that as the new default; with none, the label shows the localized none text.
    /// </summary>
    private void UpdateDefaultAccountLabel()
    {
        Account acc = accountManager.GetEditableAccount(accountManager.DefaultAccountId);

        if (acc == null)
        {
            acc = accountManager.GetFirstEditableMailAccount();
        }

        if (acc == null)
        {
            defaultAccountLabel.Text = ResourceLocalizer.Translate(LStrings.DefaultGmailAccount, false) + StringDecoder.Decode(-870395152) + ResourceLocalizer.Translate(LStrings.None, false);

            return;
        }

        accountManager.DefaultAccountId = acc.ID;

        defaultAccountLabel.Text = ResourceLocalizer.Translate(LStrings.DefaultGmailAccount, false) + StringDecoder.Decode(-870395152) + acc.Description;
    }

    private void alphabetic_chkbox_CheckedChanged(object sender, EventArgs e)
    {
        LoadAccountList();
        UpdateButtons();
    }

    /// <summary>
    /// Edit, remove and clone need a selection, set-default also needs a mail account, and move
    /// buttons are off while sorting alphabetically. Example: with 3 nodes and index 2 selected,
    /// move down is off and move up on.
    /// </summary>
    private void UpdateButtons()
    {
        bool f = false;

        int i = mail_account_list.SelectedIndex;

        if (mail_account_list.SelectedNode != null)
        {
            if (!(mail_account_list.SelectedNode.Tag is MailAccount))
            {
                f = false;
            }
            else
            {
                f = true;
            }
        }

        moveDownButton.Enabled = (mail_account_list.SelectedIndex >= 0) && (i < mail_account_list.Nodes.Count - 1) && (!alphabetic_chkbox.Checked);
        moveUpButton.Enabled = (i >= 1) && (!alphabetic_chkbox.Checked);

        editButton.Enabled = i >= 0;
        removeButton.Enabled = i >= 0;
        cloneButton.Enabled = i >= 0;
        setDefaultButton.Enabled = (i >= 0) ? f : false;
    }

    /// <summary>
    /// Reinserts the node one slot lower; UpdateButtons keeps this off for the last node.
    /// </summary>
    private void MoveDownClick(object a, EventArgs b)
    {
        if (mail_account_list.SelectedNode != null)
        {
            DevComponents.AdvTree.Node node = mail_account_list.SelectedNode;

            int n = node.Index;

            mail_account_list.Nodes.Remove(node);

            mail_account_list.Nodes.Insert(n + 1, node);

            mail_account_list.SelectedNode = node;
        }
    }

    /// <summary>
    /// Double-click edits only when a node is selected.
    /// </summary>
    private void AccountTreeDoubleClick(object a, MouseEventArgs b)
    {
        if (mail_account_list.SelectedNode != null)
        {
            EditItemClick(a, b);
        }
    }

    protected override void Dispose(bool a)
    {
        if (a && components != null)
        {
            components.Dispose();
        }

        base.Dispose(a);
    }

    /// <summary>
    /// Builds the controls and wires the handlers: remove deletes the selected account and reloads,
    /// add opens the editor, set-default accepts only mail accounts, move-up reinserts one slot
    /// higher, and clone appends a rising counter to the description until the manager reports it
    /// unique.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AccountsSettingsPanel));
        this.headerLabel = new DevComponents.DotNetBar.LabelX();
        this.removeButton = new DevComponents.DotNetBar.ButtonX();
        this.editButton = new DevComponents.DotNetBar.ButtonX();
        this.addButton = new DevComponents.DotNetBar.ButtonX();
        this.setDefaultButton = new DevComponents.DotNetBar.ButtonX();
        this.defaultAccountLabel = new DevComponents.DotNetBar.LabelX();
        this.moveUpButton = new DevComponents.DotNetBar.ButtonX();
        this.moveDownButton = new DevComponents.DotNetBar.ButtonX();
        this.alphabetic_chkbox = new DevComponents.DotNetBar.Controls.CheckBoxX();
        this.mail_account_list = new DevComponents.AdvTree.AdvTree();
        this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
        this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
        this.cloneButton = new DevComponents.DotNetBar.ButtonX();
        ((System.ComponentModel.ISupportInitialize)(this.mail_account_list)).BeginInit();
        this.SuspendLayout();
        // 
        // headerLabel
        // 
        resources.ApplyResources(this.headerLabel, StringDecoder.Decode(-870436155));
        this.headerLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(242)))), ((int)(((byte)(248)))));
        // 
        // 
        // 
        this.headerLabel.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.headerLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.headerLabel.ForeColor = System.Drawing.Color.DarkSlateGray;
        this.headerLabel.Name = StringDecoder.Decode(-870436155);
        this.headerLabel.PaddingLeft = 6;
        // 
        // removeButton
        // 
        this.removeButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        resources.ApplyResources(this.removeButton, StringDecoder.Decode(-870409371));
        this.removeButton.AntiAlias = true;
        this.removeButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
        this.removeButton.FocusCuesEnabled = false;
        this.removeButton.Name = StringDecoder.Decode(-870409371);
        this.removeButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.removeButton.Click += new System.EventHandler((object a, EventArgs e) => {
            Account acc = mail_account_list.SelectedNode.Tag as Account;
            accountManager.RemoveAccount(acc.ID);

            SaveAccountOrder();
            LoadAccountList();

            editButton.Enabled = false;
            removeButton.Enabled = false;
            cloneButton.Enabled = false;
            setDefaultButton.Enabled = false;
        });
        // 
        // editButton
        // 
        this.editButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        resources.ApplyResources(this.editButton, StringDecoder.Decode(-870409397));
        this.editButton.AntiAlias = true;
        this.editButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
        this.editButton.FocusCuesEnabled = false;
        this.editButton.Name = StringDecoder.Decode(-870409397);
        this.editButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.editButton.Click += new System.EventHandler(EditItemClick);
        // 
        // addButton
        // 
        this.addButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        resources.ApplyResources(this.addButton, StringDecoder.Decode(-870409304));
        this.addButton.AntiAlias = true;
        this.addButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
        this.addButton.FocusCuesEnabled = false;
        this.addButton.Name = StringDecoder.Decode(-870409304);
        this.addButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.addButton.Click += new System.EventHandler((object a, EventArgs e) => {
            int newId = accountEditor.AddAccount();

            if (newId != -1)
            {
                SelectAccount(newId);

                UpdateDefaultAccountLabel();
            }
        });
        // 
        // setDefaultButton
        // 
        this.setDefaultButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        resources.ApplyResources(this.setDefaultButton, StringDecoder.Decode(-870421458));
        this.setDefaultButton.AntiAlias = true;
        this.setDefaultButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
        this.setDefaultButton.FocusCuesEnabled = false;
        this.setDefaultButton.Name = StringDecoder.Decode(-870421458);
        this.setDefaultButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.setDefaultButton.Click += new System.EventHandler((object a, EventArgs e) => {
            MailAccount macc = mail_account_list.SelectedNode.Tag as MailAccount;

            if (macc != null)
            {
                accountManager.DefaultAccountId = macc.ID;

                UpdateDefaultAccountLabel();
            }
        });
        // 
        // defaultAccountLabel
        // 
        resources.ApplyResources(this.defaultAccountLabel, StringDecoder.Decode(-870436127));
        this.defaultAccountLabel.BackColor = System.Drawing.Color.Transparent;
        // 
        // 
        // 
        this.defaultAccountLabel.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.defaultAccountLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.defaultAccountLabel.Name = StringDecoder.Decode(-870436127);
        this.defaultAccountLabel.TextAlignment = System.Drawing.StringAlignment.Far;
        // 
        // moveUpButton
        // 
        this.moveUpButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        resources.ApplyResources(this.moveUpButton, StringDecoder.Decode(-870436074));
        this.moveUpButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
        this.moveUpButton.FocusCuesEnabled = false;
        this.moveUpButton.Image = (System.Drawing.Image)ImageResources.ResourceBitmap141();
        this.moveUpButton.Name = StringDecoder.Decode(-870436074);
        this.moveUpButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.moveUpButton.Click += new System.EventHandler((object a, EventArgs e) => {
            if (mail_account_list.SelectedNode != null)
            {
                DevComponents.AdvTree.Node h = mail_account_list.SelectedNode;

                int n = h.Index;

                mail_account_list.Nodes.Remove(h);

                mail_account_list.Nodes.Insert(n - 1, h);

                mail_account_list.SelectedNode = h;
            }
        });
        // 
        // moveDownButton
        // 
        this.moveDownButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        resources.ApplyResources(this.moveDownButton, StringDecoder.Decode(-870436090));
        this.moveDownButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
        this.moveDownButton.FocusCuesEnabled = false;
        this.moveDownButton.Image = (System.Drawing.Image)ImageResources.ResourceBitmap142();
        this.moveDownButton.Name = StringDecoder.Decode(-870436090);
        this.moveDownButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.moveDownButton.Click += new System.EventHandler(MoveDownClick);
        // 
        // alphabetic_chkbox
        // 
        resources.ApplyResources(this.alphabetic_chkbox, StringDecoder.Decode(-870436044));
        // 
        // 
        // 
        this.alphabetic_chkbox.BackgroundStyle.Class = StringDecoder.Decode(-870390648);
        this.alphabetic_chkbox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.alphabetic_chkbox.Name = StringDecoder.Decode(-870436044);
        this.alphabetic_chkbox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.alphabetic_chkbox.CheckedChanged += new System.EventHandler(alphabetic_chkbox_CheckedChanged);
        // 
        // mail_account_list
        // 
        this.mail_account_list.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
        this.mail_account_list.AllowDrop = true;
        resources.ApplyResources(this.mail_account_list, StringDecoder.Decode(-870436058));
        this.mail_account_list.BackColor = System.Drawing.SystemColors.Window;
        // 
        // 
        // 
        this.mail_account_list.BackgroundStyle.Class = StringDecoder.Decode(-870413188);
        this.mail_account_list.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.mail_account_list.DragDropEnabled = false;
        this.mail_account_list.ExpandWidth = 12;
        this.mail_account_list.Indent = 2;
        this.mail_account_list.LicenseKey = StringDecoder.Decode(-870413251);
        this.mail_account_list.Name = StringDecoder.Decode(-870436058);
        this.mail_account_list.NodesConnector = this.nodeConnector1;
        this.mail_account_list.NodeStyle = this.elementStyle1;
        this.mail_account_list.PathSeparator = StringDecoder.Decode(-870413774);
        this.mail_account_list.SelectionBoxStyle = DevComponents.AdvTree.eSelectionStyle.FullRowSelect;
        this.mail_account_list.Styles.Add(this.elementStyle1);
        this.mail_account_list.SelectionChanged += new System.EventHandler((object a, EventArgs e) => {
            UpdateButtons();
        });
        this.mail_account_list.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(AccountTreeDoubleClick);
        // 
        // nodeConnector1
        // 
        this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
        // 
        // elementStyle1
        // 
        this.elementStyle1.Class = StringDecoder.Decode(-870390648);
        this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        this.elementStyle1.Name = StringDecoder.Decode(-870413177);
        this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
        // 
        // cloneButton
        // 
        this.cloneButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        resources.ApplyResources(this.cloneButton, StringDecoder.Decode(-870436009));
        this.cloneButton.AntiAlias = true;
        this.cloneButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
        this.cloneButton.FocusCuesEnabled = false;
        this.cloneButton.Name = StringDecoder.Decode(-870436009);
        this.cloneButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.cloneButton.Click += new System.EventHandler((object a, EventArgs e) => {
            if (mail_account_list.SelectedNode != null)
            {
                Account copy = ( (Account)mail_account_list.SelectedNode.Tag ).Clone();

                string name;
                int i = 1;
                bool unique ;

                do
                {
                    name = copy.Description + StringDecoder.Decode(-870404945) + i.ToString();

                    i++;

                    unique = accountManager.IsDescriptionUnique(name, 0);

                } while (!unique);

                copy.Description = name;

                accountManager.AddAccount(copy);

                SaveAccountOrder();
                LoadAccountList();

                UpdateButtons();
            }
        });
        // 
        // AccountsSettingsPanel
        // 
        resources.ApplyResources(this, StringDecoder.Decode(-870413125));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.cloneButton);
        this.Controls.Add(this.mail_account_list);
        this.Controls.Add(this.alphabetic_chkbox);
        this.Controls.Add(this.moveDownButton);
        this.Controls.Add(this.moveUpButton);
        this.Controls.Add(this.defaultAccountLabel);
        this.Controls.Add(this.setDefaultButton);
        this.Controls.Add(this.headerLabel);
        this.Controls.Add(this.removeButton);
        this.Controls.Add(this.editButton);
        this.Controls.Add(this.addButton);
        this.Name = StringDecoder.Decode(-870385781);
        ((System.ComponentModel.ISupportInitialize)(this.mail_account_list)).EndInit();
        this.ResumeLayout(false);
    }
}
