// The calendar reminders window: the due events of every calendar account, with snooze and dismiss.
using System;
using System.Drawing;
using System.Windows.Forms;
using BelroRia;
using DevComponents.DotNetBar;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

internal sealed class ReminderForm : Form
{
    /// <summary>Held while the reminder thread or the window reads or changes the calendar entries.</summary>
    public static readonly object SyncRoot = new object();
    private static ReminderForm instance;

    private static readonly int[] SnoozeMinutes = { 5, 10, 15, 30, 60, 240, 1440 };

    internal LabelX HeaderLabel;
    internal ButtonX SnoozeButton;
    internal ButtonX DismissSelectedButton;
    internal ButtonX DismissAllButton;
    private ListView reminderList;
    private ComboBox snoozeCombo;

    public ReminderForm()
    {
        InitializeComponent();
        Icon = BrandingManager.GetAppIcon();
        Text = ResourceLocalizer.Translate(LStrings.CalendarReminders, false);
        HeaderLabel.Text = ResourceLocalizer.Translate(LStrings.ActiveReminders, false);
        SnoozeButton.Text = ResourceLocalizer.Translate(LStrings.Snooze, false);
        SnoozeButton.Tooltip = SnoozeButton.Text;
        DismissSelectedButton.Text = "Dismiss";
        DismissAllButton.Text = "Dismiss all";
        ResourceLocalizer.ApplyControlTranslations(this);
        instance = this;
    }

    /// <summary>The reminder window (the one the reminder thread made, or a new one).</summary>
    public static ReminderForm Instance
    {
        get
        {
            if (instance == null || instance.IsDisposed)
            {
                instance = new ReminderForm();
            }
            return instance;
        }
    }

    protected override bool ShowWithoutActivation
    {
        get { return true; }
    }

    /// <summary>Lists the due events; markNotified records them as shown so the reminder thread waits for new ones.</summary>
    public void ShowReminders(bool markNotified)
    {
        lock (SyncRoot)
        {
            reminderList.BeginUpdate();
            reminderList.Items.Clear();
            foreach (Account account in MainApplicationContext.GetInstance().GetAlertManager().GetAccountsSorted())
            {
                GenericCalendarAccount calendar = account as GenericCalendarAccount;
                if (calendar == null || !calendar.Enabled)
                {
                    continue;
                }
                foreach (CalendarItem entry in calendar.GetActiveEntries())
                {
                    ListViewItem row = new ListViewItem(new[] { entry.Title, AppHelpers.FormatDateAndTime(entry.GetAppointmentStartTime()), calendar.Description });
                    row.Tag = new object[] { calendar, entry };
                    reminderList.Items.Add(row);
                    if (markNotified)
                    {
                        calendar.SetNotified(entry);
                    }
                }
            }
            reminderList.EndUpdate();
        }
        if (reminderList.Items.Count > 0)
        {
            reminderList.Items[0].Selected = true;
            if (!Visible)
            {
                Show();
            }
        }
        else if (Visible)
        {
            Hide();
        }
    }

    public void ShowAndActivate()
    {
        ShowReminders(false);
        Show();
        Activate();
    }

    private void SnoozeOrDismiss(bool all, bool snooze)
    {
        lock (SyncRoot)
        {
            foreach (ListViewItem row in reminderList.Items)
            {
                if (!all && !row.Selected)
                {
                    continue;
                }
                object[] pair = (object[])row.Tag;
                GenericCalendarAccount calendar = (GenericCalendarAccount)pair[0];
                CalendarItem entry = (CalendarItem)pair[1];
                if (snooze)
                {
                    calendar.SetSnooze(entry.ItemID, DateTime.Now.AddMinutes(SnoozeMinutes[Math.Max(snoozeCombo.SelectedIndex, 0)]));
                }
                else
                {
                    calendar.SetDiscarded(entry);
                }
            }
        }
        ShowReminders(false);
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
        if (e.CloseReason == CloseReason.UserClosing && !MainApplicationContext.IsExiting())
        {
            e.Cancel = true;
            Hide();
        }
        base.OnFormClosing(e);
    }

    private void InitializeComponent()
    {
        HeaderLabel = new LabelX();
        reminderList = new ListView();
        snoozeCombo = new ComboBox();
        SnoozeButton = new ButtonX();
        DismissSelectedButton = new ButtonX();
        DismissAllButton = new ButtonX();
        SuspendLayout();
        HeaderLabel.Location = new Point(8, 8);
        HeaderLabel.Size = new Size(400, 20);
        HeaderLabel.Name = "HeaderLabel";
        reminderList.Location = new Point(8, 32);
        reminderList.Size = new Size(400, 150);
        reminderList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        reminderList.View = View.Details;
        reminderList.FullRowSelect = true;
        reminderList.HideSelection = false;
        reminderList.Columns.Add(ResourceLocalizer.Translate(LStrings.Subject, false), 200);
        reminderList.Columns.Add(ResourceLocalizer.Translate(LStrings.DateTime, false), 110);
        reminderList.Columns.Add(ResourceLocalizer.Translate(LStrings.Account, false), 85);
        reminderList.Name = "reminderList";
        DismissSelectedButton.Location = new Point(8, 190);
        DismissSelectedButton.Size = new Size(95, 24);
        DismissSelectedButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        DismissSelectedButton.Name = "DismissSelectedButton";
        DismissSelectedButton.Click += delegate { SnoozeOrDismiss(false, false); };
        DismissAllButton.Location = new Point(108, 190);
        DismissAllButton.Size = new Size(95, 24);
        DismissAllButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
        DismissAllButton.Name = "DismissAllButton";
        DismissAllButton.Click += delegate { SnoozeOrDismiss(true, false); };
        snoozeCombo.Location = new Point(218, 192);
        snoozeCombo.Size = new Size(100, 21);
        snoozeCombo.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        snoozeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
        foreach (int minutes in SnoozeMinutes)
        {
            snoozeCombo.Items.Add(TimeSpan.FromMinutes(minutes).ToString(minutes >= 1440 ? "%d'd'" : "h\\:mm"));
        }
        snoozeCombo.SelectedIndex = 0;
        SnoozeButton.Location = new Point(323, 190);
        SnoozeButton.Size = new Size(85, 24);
        SnoozeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        SnoozeButton.Name = "SnoozeButton";
        SnoozeButton.Click += delegate { SnoozeOrDismiss(false, true); };
        ClientSize = new Size(416, 222);
        Controls.AddRange(new Control[] { HeaderLabel, reminderList, DismissSelectedButton, DismissAllButton, snoozeCombo, SnoozeButton });
        FormBorderStyle = FormBorderStyle.SizableToolWindow;
        StartPosition = FormStartPosition.CenterScreen;
        ShowInTaskbar = true;
        Name = "ReminderForm";
        ResumeLayout(false);
    }
}
