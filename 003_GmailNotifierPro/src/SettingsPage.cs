// Options page "Calendar": days fetched before/after today, default reminder, reminder window on top (GNconfig.Data.CalendarSettings).
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

internal sealed class SettingsPage : BaseUserControl
{
    internal LabelX HeaderLabel = new LabelX();
    internal LabelX DaysAgoLabel = new LabelX();
    internal LabelX DaysAheadLabel = new LabelX();
    internal LabelX DaysAgoHintLabel = new LabelX();
    internal LabelX DaysAheadHintLabel = new LabelX();
    internal LabelX ReminderLabel = new LabelX();
    internal LabelX ReminderUnitsLabel = new LabelX();
    // Named by the translations; the settings model has no value for them, so they stay hidden.
    internal CheckBoxX SortNewFirstCheckBox = new CheckBoxX();
    internal CheckBoxX SortOldFirstCheckBox = new CheckBoxX();
    internal CheckBoxX ContinuousSoundCheckBox = new CheckBoxX();
    private readonly IntegerInput daysAgoInput = new IntegerInput();
    private readonly IntegerInput daysAheadInput = new IntegerInput();
    private readonly CheckBoxX defaultReminderCheckBox = new CheckBoxX();
    private readonly IntegerInput reminderInput = new IntegerInput();
    private readonly CheckBoxX alwaysOnTopCheckBox = new CheckBoxX();

    public SettingsPage()
    {
        Text = ResourceLocalizer.Translate(LStrings.CalendarReminders, false);
        Place(HeaderLabel, ResourceLocalizer.Translate(LStrings.CalendarReminders, false), 12, 8, 460);
        HeaderLabel.Font = new Font(Font, FontStyle.Bold);
        Place(DaysAgoLabel, "Days in the past:", 24, 40, 180);
        PlaceInput(daysAgoInput, 0, 365, 40);
        Place(DaysAgoHintLabel, "days", 280, 40, 190);
        Place(DaysAheadLabel, "Days ahead:", 24, 68, 180);
        PlaceInput(daysAheadInput, 0, 365, 68);
        Place(DaysAheadHintLabel, "days", 280, 68, 190);
        Place(defaultReminderCheckBox, "Use a default reminder for events without one", 24, 100, 440);
        defaultReminderCheckBox.CheckedChanged += (sender, e) => reminderInput.Enabled = defaultReminderCheckBox.Checked;
        Place(ReminderLabel, "Default reminder:", 24, 128, 180);
        PlaceInput(reminderInput, 0, 40320, 128);
        Place(ReminderUnitsLabel, "minutes", 280, 128, 190);
        Place(alwaysOnTopCheckBox, ResourceLocalizer.Translate(LStrings.AlwaysOnTop, false), 24, 160, 440);
        Place(SortNewFirstCheckBox, ResourceLocalizer.Translate(LStrings.SortNewFirst, false), 24, 188, 200);
        Place(SortOldFirstCheckBox, ResourceLocalizer.Translate(LStrings.SortOldFirst, false), 230, 188, 200);
        Place(ContinuousSoundCheckBox, "Continuous sound", 24, 214, 440);
        SortNewFirstCheckBox.Visible = SortOldFirstCheckBox.Visible = ContinuousSoundCheckBox.Visible = false;
        Size = new Size(484, 190);
    }

    public override void LoadSettings()
    {
        CalendarSettings settings = GNconfig.Data.CalendarSettings;
        daysAgoInput.Value = settings.DaysAgo;
        daysAheadInput.Value = settings.DaysAhead;
        defaultReminderCheckBox.Checked = settings.UseDefaultReminder;
        reminderInput.Value = settings.DefaultReminder / 60;
        reminderInput.Enabled = settings.UseDefaultReminder;
        alwaysOnTopCheckBox.Checked = settings.AlwaysOnTop;
    }

    public override void PrepareDisplay()
    {
        CalendarSettings settings = GNconfig.Data.CalendarSettings;
        settings.DaysAgo = daysAgoInput.Value;
        settings.DaysAhead = daysAheadInput.Value;
        settings.UseDefaultReminder = defaultReminderCheckBox.Checked;
        settings.DefaultReminder = reminderInput.Value * 60;
        settings.AlwaysOnTop = alwaysOnTopCheckBox.Checked;
    }

    private void Place(Control control, string text, int left, int top, int width)
    {
        control.Text = text;
        control.SetBounds(left, top, width, 20);
        Controls.Add(control);
    }

    private void PlaceInput(IntegerInput input, int min, int max, int top)
    {
        input.MinValue = min;
        input.MaxValue = max;
        input.ShowUpDown = true;
        input.SetBounds(210, top, 64, 20);
        Controls.Add(input);
    }
}
