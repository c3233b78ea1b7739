// The desktop popup for new items: themed, placed in a screen corner, paging through the items, with the item actions and a menu; closes after the display time.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BelroRia;
using DevComponents.DotNetBar;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

internal sealed class NotificationPopup : Form
{
    internal Label titleLabel;
    internal ButtonItem firstMenuItem;
    internal ButtonItem secondMenuItem;
    private PopupView view;
    private ContextMenuBar menuBar;
    private ButtonItem menuRoot;
    private MailActionMenu actionMenu;
    private Timer closeTimer;
    private List<ItemInfo> items = new List<ItemInfo>();
    private int index;
    private bool keepOpen;
    private Point dragStart;

    public NotificationPopup()
    {
        InitializeComponent();
        titleLabel = view.accountLabel;
        firstMenuItem.Text = ResourceLocalizer.Translate(LStrings.KeepOpen, false);
        secondMenuItem.Text = ResourceLocalizer.Translate(LStrings.DisableNotifications, false);
        ResourceLocalizer.ApplyControlTranslations(this);
        actionMenu = new MailActionMenu(view.actionButton);
        actionMenu.BuildMenu(Features.None);
    }

    protected override bool ShowWithoutActivation
    {
        get { return true; }
    }

    /// <summary>The items on show (first is shown first).</summary>
    public List<ItemInfo> GetItems()
    {
        return items;
    }

    /// <summary>Shows the items in the theme, without taking the focus, for the configured display time.</summary>
    public void ShowItems(List<ItemInfo> newItems, Theme theme)
    {
        bool open = Visible;
        items = new List<ItemInfo>(newItems);
        index = open ? Math.Max(0, Math.Min(index, items.Count - 1)) : 0;
        view.ApplyTheme(theme);
        view.ApplyLayout(GNconfig.Data.PreferencesPopup.CustomLayoutSettings);
        ClientSize = view.Size;
        Region = view.Region != null ? view.Region.Clone() : null;
        Opacity = Math.Max(20, Math.Min(100, theme.TransparancyDisplay)) / 100.0;
        ShowCurrent();
        if (!open)
        {
            Location = GetCornerLocation(GNconfig.Data.PreferencesPopup.LocationType, Size);
            keepOpen = GNconfig.Data.PreferencesPopup.KeepOpen;
        }
        firstMenuItem.Checked = keepOpen;
        RestartCloseTimer();
        if (!open)
        {
            Show();
        }
    }

    /// <summary>Where a window of the given size goes in the corner of the primary screen's work area.</summary>
    public static Point GetCornerLocation(LocationType location, Size size)
    {
        Rectangle area = Screen.PrimaryScreen.WorkingArea;
        const int margin = 8;
        int left = area.Left + margin;
        int right = area.Right - size.Width - margin;
        int top = area.Top + margin;
        int bottom = area.Bottom - size.Height - margin;
        switch (location)
        {
            case LocationType.TopLeft:
                return new Point(left, top);
            case LocationType.TopRight:
                return new Point(right, top);
            case LocationType.BottomLeft:
                return new Point(left, bottom);
            default:
                return new Point(right, bottom);
        }
    }

    private void ShowCurrent()
    {
        if (items.Count == 0)
        {
            return;
        }
        ItemInfo item = items[index];
        view.ShowItem(item, index, items.Count);
        actionMenu.BindSelection(new FeatureProviderGroup(item));
    }

    private void Page(int step)
    {
        int next = index + step;
        if (next >= 0 && next < items.Count)
        {
            index = next;
            ShowCurrent();
            RestartCloseTimer();
        }
    }

    private void RestartCloseTimer()
    {
        closeTimer.Stop();
        closeTimer.Interval = Math.Max(1, GNconfig.Data.PreferencesPopup.DisplayTime) * 1000;
        if (!keepOpen)
        {
            closeTimer.Start();
        }
    }

    private void OnCloseTimerTick(object sender, EventArgs e)
    {
        if (!Bounds.Contains(Cursor.Position) && !actionMenu.GetBusy())
        {
            Close();
        }
    }

    /// <summary>Opens the shown item where the options say (web browser or main window) and closes the popup.</summary>
    private void OpenCurrent()
    {
        if (items.Count == 0)
        {
            return;
        }
        OpenItem(items[index]);
        Close();
    }

    /// <summary>Opens an item where the options say: the main window or the web browser.</summary>
    internal static void OpenItem(ItemInfo item)
    {
        try
        {
            if (GNconfig.Data.PreferencesPopup.OpenIn == OpenIn.GmailNotifierPro)
            {
                AppController.ShowItem(item);
            }
            else
            {
                BrowserLauncher.OpenItemLink(item);
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, true, null);
        }
    }

    private void OnBodyClick(object sender, MouseEventArgs e)
    {
        // Mono hands a disabled button's clicks to the view: a click over a button is not one on the body
        if (e.Button != MouseButtons.Left || view.GetChildAtPoint(view.PointToClient(Cursor.Position)) is ButtonBase)
        {
            return;
        }
        PopupClickOpen wanted = e.Clicks > 1 ? PopupClickOpen.Double : PopupClickOpen.Single;
        if (GNconfig.Data.PreferencesPopup.ClickOpen == wanted)
        {
            OpenCurrent();
        }
    }

    private void InitializeComponent()
    {
        view = new PopupView();
        menuBar = new ContextMenuBar();
        menuRoot = new ButtonItem();
        firstMenuItem = new ButtonItem();
        secondMenuItem = new ButtonItem();
        closeTimer = new Timer();
        SuspendLayout();
        view.Location = Point.Empty;
        view.Name = "view";
        foreach (Control control in view.Controls)
        {
            if (control is Label)
            {
                control.MouseClick += OnBodyClick;
                control.MouseDoubleClick += OnBodyClick;
                control.Cursor = Cursors.Hand;
            }
        }
        view.MouseClick += OnBodyClick;
        view.MouseDoubleClick += OnBodyClick;
        view.prevButton.Click += delegate { Page(-1); };
        view.nextButton.Click += delegate { Page(1); };
        view.closeButton.Click += delegate { Close(); };
        view.moveButton.MouseDown += delegate(object sender, MouseEventArgs e) { dragStart = e.Location; };
        view.moveButton.MouseMove += delegate(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Location = new Point(Left + e.X - dragStart.X, Top + e.Y - dragStart.Y);
            }
        };
        firstMenuItem.Name = "firstMenuItem";
        firstMenuItem.Click += delegate
        {
            keepOpen = !keepOpen;
            firstMenuItem.Checked = keepOpen;
            RestartCloseTimer();
        };
        secondMenuItem.Name = "secondMenuItem";
        secondMenuItem.Click += delegate
        {
            AppController.SetPopupDisabled(true);
            Close();
        };
        menuRoot.SubItems.AddRange(new BaseItem[] { firstMenuItem, secondMenuItem });
        menuBar.Items.Add(menuRoot);
        menuBar.SetContextMenuEx(view, menuRoot);
        foreach (Control control in view.Controls)
        {
            if (control is Label)
            {
                control.ContextMenuStrip = view.ContextMenuStrip;
            }
        }
        closeTimer.Tick += OnCloseTimerTick;
        ClientSize = view.Size;
        Controls.Add(view);
        Controls.Add(menuBar);
        FormBorderStyle = FormBorderStyle.None;
        ShowInTaskbar = false;
        TopMost = true;
        StartPosition = FormStartPosition.Manual;
        Name = "NotificationPopup";
        ResumeLayout(false);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            closeTimer.Dispose();
        }
        base.Dispose(disposing);
    }
}
