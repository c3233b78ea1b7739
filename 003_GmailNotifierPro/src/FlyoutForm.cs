// The flyout of recent items beside the tray icon: the newest items of every account; a click opens one, leaving the flyout closes it.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GmailNotifierPro;

internal sealed class FlyoutForm : Form
{
    private static FlyoutForm instance;
    private ListView itemList;

    private FlyoutForm()
    {
        InitializeComponent();
        ResourceLocalizer.ApplyControlTranslations(this);
        FillItems();
    }

    /// <summary>The open flyout, or a new one with the current items.</summary>
    public static FlyoutForm GetInstance()
    {
        if (instance == null || instance.IsDisposed)
        {
            instance = new FlyoutForm();
        }
        return instance;
    }

    public static bool HasInstance()
    {
        return instance != null && !instance.IsDisposed;
    }

    private void FillItems()
    {
        FlyoutSettings settings = GNconfig.Data.FlyoutSettings;
        itemList.BeginUpdate();
        itemList.Items.Clear();
        itemList.Groups.Clear();
        foreach (Account account in MainApplicationContext.GetInstance().GetAlertManager().GetAccountsSorted())
        {
            IDataProvider provider = account as IDataProvider;
            if (!account.Enabled || provider == null || provider.GetProviderData() == null)
            {
                continue;
            }
            List<ItemInfo> items = provider.GetProviderData().GetViewableItems();
            items.Sort((a, b) => b.Issued.CompareTo(a.Issued));
            ListViewGroup group = null;
            if (!settings.HideAccounts)
            {
                group = new ListViewGroup(account.GetNodeDescription());
                itemList.Groups.Add(group);
            }
            for (int i = 0; i < items.Count && i < settings.Items; i++)
            {
                ItemInfo item = items[i];
                string from = item.GetFromText();
                ListViewItem row = new ListViewItem((string.IsNullOrEmpty(from) ? string.Empty : from + ": ") + item.Title, group);
                row.ToolTipText = AppHelpers.FormatDateAndTime(item.Issued);
                row.Tag = item;
                if (item.State == ItemState.Unread)
                {
                    row.Font = new Font(itemList.Font, FontStyle.Bold);
                }
                itemList.Items.Add(row);
            }
        }
        itemList.EndUpdate();
        Size size = settings.WindowSize;
        if (settings.Autosize)
        {
            // the bottom of the last row as the list lays them out, group headers included
            int rowsBottom = itemList.Items.Count == 0 ? 0 : itemList.GetItemRect(itemList.Items.Count - 1).Bottom;
            size = new Size(size.Width, Math.Max(60, Math.Min(Screen.PrimaryScreen.WorkingArea.Height / 2, rowsBottom + 12)));
        }
        ClientSize = size;
        Location = GNconfig.Data.FlyoutSettings.LocationType == LocationType.Custom
            ? settings.Location
            : NotificationPopup.GetCornerLocation(settings.LocationType, Size);
    }

    private void OnItemClick(object sender, MouseEventArgs e)
    {
        ListViewItem row = itemList.GetItemAt(e.X, e.Y);
        if (row == null || e.Button != MouseButtons.Left)
        {
            return;
        }
        NotificationPopup.OpenItem((ItemInfo)row.Tag);
        Close();
    }

    protected override void OnDeactivate(EventArgs e)
    {
        base.OnDeactivate(e);
        Close();
    }

    protected override void OnFormClosed(FormClosedEventArgs e)
    {
        if (instance == this)
        {
            instance = null;
        }
        base.OnFormClosed(e);
    }

    private void InitializeComponent()
    {
        itemList = new ListView();
        SuspendLayout();
        itemList.Dock = DockStyle.Fill;
        itemList.View = View.Details;
        itemList.HeaderStyle = ColumnHeaderStyle.None;
        itemList.FullRowSelect = true;
        itemList.ShowItemToolTips = true;
        itemList.BorderStyle = BorderStyle.None;
        itemList.Columns.Add(string.Empty, -2);
        itemList.Name = "itemList";
        itemList.MouseClick += OnItemClick;
        itemList.Resize += delegate { itemList.Columns[0].Width = itemList.ClientSize.Width; };
        Controls.Add(itemList);
        FormBorderStyle = FormBorderStyle.FixedToolWindow;
        ShowInTaskbar = false;
        TopMost = true;
        StartPosition = FormStartPosition.Manual;
        Text = BrandingManager.GetAppName();
        Name = "FlyoutForm";
        ResumeLayout(false);
    }
}
