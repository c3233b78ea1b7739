// The main window: the accounts with their unread counts, the selected account's items (from, subject, when), the item's text, the item actions and the status.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using BelroRia;
using DevComponents.DotNetBar;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

internal sealed class MainForm : RibbonFormBase
{
    internal RibbonTabItem mainRibbonTab;
    internal ButtonItem syncButton;
    internal ButtonItem openMailButton;
    internal ButtonItem optionsButton;
    internal ButtonItem helpButton;
    internal ButtonItem closeButton;
    internal ColumnHeader fromColumn;
    internal ColumnHeader subjectColumn;
    internal ColumnHeader whenColumn;
    internal ToolStripStatusLabel syncLabel;

    private readonly bool startMinimized;
    private RibbonControl ribbon;
    private RibbonPanel ribbonPanel;
    private RibbonBar toolsBar;
    private RibbonBar actionsBar;
    private SplitContainer accountSplit;
    private SplitContainer itemSplit;
    private TreeView accountTree;
    private ListView itemList;
    private TextBox itemText;
    private StatusStrip statusStrip;
    private ToolStripStatusLabel statusLabel;
    private ContextMenuBar contextMenuBar;
    private ButtonItem itemMenuItem;
    private ButtonItem accountMenuItem;
    private Timer refreshTimer;
    private MailActionMenu ribbonActions;
    private MailActionMenu itemActions;
    private MailActionMenu accountActions;
    private string shownAccounts;
    private string shownItems;

    public MainForm(bool minimized)
    {
        startMinimized = minimized;
        InitializeComponent();
    }

    /// <summary>Builds the action menus, translates the window and lists the accounts.</summary>
    public void Initialize()
    {
        Icon = BrandingManager.GetAppIcon();
        Text = BrandingManager.GetAppName();
        mainRibbonTab.Text = ResourceLocalizer.Translate(LStrings.UnreadItems, false);
        syncButton.Text = ResourceLocalizer.Translate(LStrings.CheckAccountNowBtn, false);
        openMailButton.Text = ResourceLocalizer.Translate(LStrings.OpenInWebBrowser, false);
        optionsButton.Text = ResourceLocalizer.Translate(LStrings.Options, false);
        helpButton.Text = ResourceLocalizer.Translate(LStrings.HelpTopics, false);
        closeButton.Text = ResourceLocalizer.Translate(LStrings.CloseBtn, false);
        fromColumn.Text = ResourceLocalizer.Translate(LStrings.From, false);
        subjectColumn.Text = ResourceLocalizer.Translate(LStrings.Subject, false);
        whenColumn.Text = ResourceLocalizer.Translate(LStrings.DateTime, false);
        syncLabel.Text = ResourceLocalizer.Translate(LStrings.LastUpdate, false);
        ResourceLocalizer.ApplyControlTranslations(this);
        ShowInTaskbar = true;
        bool horizontal = GNconfig.Data.GuiSettings.SplitterHorizontal;
        itemSplit.Orientation = horizontal ? Orientation.Horizontal : Orientation.Vertical;
        itemSplit.SplitterDistance = horizontal ? itemSplit.Height / 2 : itemSplit.Width * 2 / 3;

        ribbonActions = new MailActionMenu(actionsBar);
        ribbonActions.BuildMenu(Features.OpenInMainWindow | Features.NewMail);
        itemActions = new MailActionMenu(itemMenuItem);
        itemActions.BuildMenu(Features.OpenInMainWindow);
        accountActions = new MailActionMenu(accountMenuItem);
        accountActions.BuildMenu(Features.OpenInMainWindow);
        contextMenuBar.SetContextMenuEx(itemList, itemMenuItem);
        contextMenuBar.SetContextMenuEx(accountTree, accountMenuItem);

        RefreshStatus();
        refreshTimer.Start();
    }

    private static AccountManager Accounts
    {
        get { return MainApplicationContext.GetInstance().GetAlertManager(); }
    }

    private Account SelectedAccount
    {
        get { return accountTree.SelectedNode != null ? accountTree.SelectedNode.Tag as Account : null; }
    }

    /// <summary>Selects the item's account and the item, and shows its text.</summary>
    public void ShowItem(ItemInfo item)
    {
        if (item == null)
        {
            return;
        }
        foreach (TreeNode node in accountTree.Nodes)
        {
            Account account = node.Tag as Account;
            if (account != null && account.ID == item.GetAccountID())
            {
                accountTree.SelectedNode = node;
            }
        }
        RefreshItems(true);
        itemList.SelectedItems.Clear();
        foreach (ListViewItem row in itemList.Items)
        {
            if (row.Tag == item || ((ItemInfo)row.Tag).ItemID == item.ItemID)
            {
                row.Selected = true;
                row.Focused = true;
                row.EnsureVisible();
            }
        }
        ShowItemText(item);
        itemList.Focus();
    }

    /// <summary>Updates the lists from the accounts' data and the status line.</summary>
    public void RefreshStatus()
    {
        RefreshAccounts();
        RefreshItems(false);
        Account account = SelectedAccount;
        if (account != null && account.ProviderUpdateInfo != null)
        {
            DateTime checkedAt = account.ProviderUpdateInfo.GetLastChecked();
            syncLabel.Text = ResourceLocalizer.Translate(LStrings.LastUpdate, false) + " " + (checkedAt == DateTime.MinValue ? "-" : AppHelpers.FormatDateAndTime(checkedAt));
            statusLabel.Text = account.Updating ? "..." : account.ProviderUpdateInfo.GetDisplayText();
        }
        else
        {
            syncLabel.Text = ResourceLocalizer.Translate(LStrings.LastUpdate, false);
            statusLabel.Text = string.Empty;
        }
    }

    private void RefreshAccounts()
    {
        List<Account> accounts = Accounts.GetAccountsSorted();
        StringBuilder key = new StringBuilder();
        foreach (Account account in accounts)
        {
            key.Append(account.ID).Append(account.GetNodeDescription()).Append(account.Enabled).Append('|');
        }
        if (key.ToString() == shownAccounts)
        {
            return;
        }
        shownAccounts = key.ToString();
        int selectedId = SelectedAccount != null ? SelectedAccount.ID : GNconfig.Data.DefaultAccount;
        accountTree.BeginUpdate();
        accountTree.Nodes.Clear();
        TreeNode select = null;
        foreach (Account account in accounts)
        {
            TreeNode node = new TreeNode(account.GetNodeDescription());
            node.Tag = account;
            node.ForeColor = account.Enabled ? SystemColors.WindowText : SystemColors.GrayText;
            if (GNconfig.Data.UnreadBold && account.GetUnreadCount() > 0)
            {
                node.NodeFont = new Font(accountTree.Font, FontStyle.Bold);
            }
            accountTree.Nodes.Add(node);
            if (select == null || account.ID == selectedId)
            {
                select = node;
            }
        }
        accountTree.EndUpdate();
        accountTree.SelectedNode = select;
    }

    private static List<ItemInfo> GetItems(Account account)
    {
        IDataProvider provider = account as IDataProvider;
        if (provider == null || provider.GetProviderData() == null)
        {
            return new List<ItemInfo>();
        }
        List<ItemInfo> items = provider.GetProviderData().GetViewableItems();
        items.Sort((a, b) => b.Issued.CompareTo(a.Issued));
        return items;
    }

    private void RefreshItems(bool force)
    {
        Account account = SelectedAccount;
        List<ItemInfo> items = account != null ? GetItems(account) : new List<ItemInfo>();
        StringBuilder key = new StringBuilder(account != null ? account.ID.ToString() : "-");
        foreach (ItemInfo item in items)
        {
            key.Append('|').Append(item.ItemID).Append(item.State);
        }
        if (!force && key.ToString() == shownItems)
        {
            return;
        }
        shownItems = key.ToString();
        HashSet<string> selected = new HashSet<string>();
        foreach (ListViewItem row in itemList.SelectedItems)
        {
            selected.Add(((ItemInfo)row.Tag).ItemID);
        }
        itemList.BeginUpdate();
        itemList.Items.Clear();
        foreach (ItemInfo item in items)
        {
            ListViewItem row = new ListViewItem(new[] { item.GetFromText(), item.Title, AppHelpers.FormatDateAndTime(item.Issued) });
            row.Tag = item;
            if (GNconfig.Data.UnreadBold && item.State == ItemState.Unread)
            {
                row.Font = new Font(itemList.Font, FontStyle.Bold);
            }
            itemList.Items.Add(row);
            row.Selected = selected.Contains(item.ItemID);
        }
        itemList.EndUpdate();
        BindSelection();
    }

    /// <summary>Gives the action menus the selected items, or the account when no item is selected.</summary>
    private void BindSelection()
    {
        if (ribbonActions == null || ribbonActions.GetBusy())
        {
            return;
        }
        FeatureProviderGroup items = new FeatureProviderGroup();
        foreach (ListViewItem row in itemList.SelectedItems)
        {
            items.Add((ItemInfo)row.Tag);
        }
        FeatureProviderGroup account = new FeatureProviderGroup();
        if (SelectedAccount != null)
        {
            account.Add(SelectedAccount);
        }
        ribbonActions.BindSelection(items.Count > 0 ? items : account);
        itemActions.BindSelection(items.Count > 0 ? items : account);
        accountActions.BindSelection(account);
        openMailButton.Enabled = SelectedAccount != null;
        ShowItemText(items.Count > 0 ? (ItemInfo)items[0] : null);
    }

    private void ShowItemText(ItemInfo item)
    {
        if (item == null)
        {
            itemText.Text = string.Empty;
            return;
        }
        StringBuilder text = new StringBuilder();
        foreach (KeyValuePair<string, string> pair in item.GetInfoPairs())
        {
            text.Append(pair.Key).Append(": ").Append(pair.Value).Append("\r\n");
        }
        text.Append(item.Title).Append("\r\n\r\n").Append(item.GetPlainText().Replace("\r\n", "\n").Replace("\n", "\r\n"));
        itemText.Text = text.ToString();
    }

    private void OnAccountSelected(object sender, TreeViewEventArgs e)
    {
        RefreshItems(true);
        RefreshStatus();
    }

    private void OnItemActivate(object sender, EventArgs e)
    {
        if (itemList.SelectedItems.Count > 0)
        {
            itemActions.Activate((ItemInfo)itemList.SelectedItems[0].Tag);
        }
    }

    private void OnOpenMailClick(object sender, EventArgs e)
    {
        if (SelectedAccount != null)
        {
            BrowserLauncher.OpenAccountPage(SelectedAccount);
        }
    }

    protected override void OnResize(EventArgs e)
    {
        base.OnResize(e);
        if (WindowState == FormWindowState.Minimized && !startMinimized && !GNconfig.Data.AppearanceSettings.AlwaysShowInTaskbar && Visible)
        {
            Hide();
        }
    }

    /// <summary>Closing only hides the window (the tray icon brings it back), except when the program exits.</summary>
    protected override void OnFormClosing(FormClosingEventArgs e)
    {
        if (!MainApplicationContext.IsExiting() && e.CloseReason != CloseReason.WindowsShutDown)
        {
            e.Cancel = true;
            Hide();
        }
        base.OnFormClosing(e);
    }

    protected override void ApplyStyle()
    {
        LayoutHelper.ApplyPanelStyle(ribbonPanel);
    }

    private ButtonItem AddTool(EventHandler onClick)
    {
        ButtonItem item = new ButtonItem();
        item.ButtonStyle = eButtonStyle.ImageAndText;
        item.Click += delegate(object sender, EventArgs e)
        {
            try
            {
                onClick(sender, e);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true, null);
            }
        };
        toolsBar.Items.Add(item);
        return item;
    }

    private void InitializeComponent()
    {
        ribbon = new RibbonControl();
        ribbonPanel = new RibbonPanel();
        toolsBar = new RibbonBar();
        actionsBar = new RibbonBar();
        mainRibbonTab = new RibbonTabItem();
        accountSplit = new SplitContainer();
        itemSplit = new SplitContainer();
        accountTree = new TreeView();
        itemList = new ListView();
        fromColumn = new ColumnHeader();
        subjectColumn = new ColumnHeader();
        whenColumn = new ColumnHeader();
        itemText = new TextBox();
        statusStrip = new StatusStrip();
        syncLabel = new ToolStripStatusLabel();
        statusLabel = new ToolStripStatusLabel();
        contextMenuBar = new ContextMenuBar();
        itemMenuItem = new ButtonItem();
        accountMenuItem = new ButtonItem();
        refreshTimer = new Timer();
        SuspendLayout();

        syncButton = AddTool(delegate { AppController.CheckNow(); });
        openMailButton = AddTool(OnOpenMailClick);
        optionsButton = AddTool(delegate { OptionsForm.ShowOptions(this, null); });
        helpButton = AddTool(delegate { BrowserLauncher.OpenHelpUrl(); });
        closeButton = AddTool(delegate { Close(); });
        toolsBar.Dock = DockStyle.Left;
        toolsBar.Width = 560;
        toolsBar.Name = "toolsBar";
        actionsBar.Dock = DockStyle.Fill;
        actionsBar.Name = "actionsBar";
        ribbonPanel.Dock = DockStyle.Fill;
        ribbonPanel.Name = "ribbonPanel";
        ribbonPanel.Controls.Add(actionsBar);
        ribbonPanel.Controls.Add(toolsBar);
        mainRibbonTab.Name = "mainRibbonTab";
        mainRibbonTab.Panel = ribbonPanel;
        mainRibbonTab.Checked = true;
        ribbon.Dock = DockStyle.Top;
        ribbon.Height = 64;
        ribbon.Name = "ribbon";
        ribbon.Controls.Add(ribbonPanel);
        ribbon.Items.Add(mainRibbonTab);

        accountTree.Dock = DockStyle.Fill;
        accountTree.HideSelection = false;
        accountTree.Name = "accountTree";
        accountTree.AfterSelect += OnAccountSelected;
        fromColumn.Width = 170;
        subjectColumn.Width = 300;
        whenColumn.Width = 120;
        itemList.Dock = DockStyle.Fill;
        itemList.View = View.Details;
        itemList.FullRowSelect = true;
        itemList.HideSelection = false;
        itemList.Columns.AddRange(new[] { fromColumn, subjectColumn, whenColumn });
        itemList.Name = "itemList";
        itemList.SelectedIndexChanged += delegate { BindSelection(); };
        itemList.ItemActivate += OnItemActivate;
        itemText.Dock = DockStyle.Fill;
        itemText.Multiline = true;
        itemText.ReadOnly = true;
        itemText.ScrollBars = ScrollBars.Vertical;
        itemText.BackColor = SystemColors.Window;
        itemText.Name = "itemText";
        itemSplit.Dock = DockStyle.Fill;
        itemSplit.Orientation = Orientation.Horizontal;
        itemSplit.Panel1.Controls.Add(itemList);
        itemSplit.Panel2.Controls.Add(itemText);
        itemSplit.Name = "itemSplit";
        accountSplit.Dock = DockStyle.Fill;
        accountSplit.Panel1.Controls.Add(accountTree);
        accountSplit.Panel2.Controls.Add(itemSplit);
        accountSplit.FixedPanel = FixedPanel.Panel1;
        accountSplit.Name = "accountSplit";

        statusLabel.Spring = true;
        statusLabel.TextAlign = ContentAlignment.MiddleLeft;
        statusStrip.Items.AddRange(new ToolStripItem[] { statusLabel, syncLabel });
        statusStrip.Name = "statusStrip";
        contextMenuBar.Items.Add(itemMenuItem);
        contextMenuBar.Items.Add(accountMenuItem);
        refreshTimer.Interval = 1000;
        refreshTimer.Tick += delegate
        {
            try
            {
                if (Visible)
                {
                    RefreshStatus();
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, false, null);
            }
        };

        ClientSize = new Size(900, 560);
        Controls.Add(accountSplit);
        Controls.Add(statusStrip);
        Controls.Add(ribbon);
        Controls.Add(contextMenuBar);
        Name = "MainForm";
        StartPosition = FormStartPosition.CenterScreen;
        ResumeLayout(false);
        PerformLayout();
        accountSplit.SplitterDistance = 200;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            refreshTimer.Dispose();
        }
        base.Dispose(disposing);
    }
}
