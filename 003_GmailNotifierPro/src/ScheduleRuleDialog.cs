/*
 * Edits one schedule rule as a set of weekdays plus either an all-day mode or a from/to time
 * range. The constructor copies an existing rule into the controls, and the Get methods read the
 * user's choices back out. IsPresentable validates those choices, shows a translated error and
 * returns false when they fail. The all-day and specific-times boxes are radio-styled, and their
 * CheckedChanged handlers keep the two time inputs enabled only in specific-times mode.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using GmailNotifierPro;
using GmailNotifierPro.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
#pragma warning disable 108

internal sealed class ScheduleRuleDialog : BaseUserControl
{
	private IContainer components;

	private Panel TimeModePanel;

	private DateTimeInput TimeToInput;

	private DateTimeInput TimeFromInput;

	internal LabelX TimeToLabel;

	internal LabelX TimeFromLabel;

	internal CheckBoxX AllDayCheckBox;

	internal CheckBoxX SpecificTimesCheckBox;

	internal LabelX HeaderLabel;

	internal CheckBoxX SundayCheckBox;

	internal CheckBoxX SaturdayCheckBox;

	internal CheckBoxX FridayCheckBox;

	internal CheckBoxX ThursdayCheckBox;

	internal CheckBoxX WednesdayCheckBox;

	internal CheckBoxX TuesdayCheckBox;

	internal CheckBoxX MondayCheckBox;

	public ScheduleRuleDialog(ScheduleRule rule)
	{
		// InitializeComponent creates every control, so it has to run before ApplyTranslations and
		// before the rule is copied in.
		this.InitializeComponent();
		this.ApplyTranslations();
		// With a null rule the designer defaults stay: all day, with the inputs at 07:00 and
		// 18:00.
		if (rule != null)
		{
			// Each box tests one flag, so a rule with Days = Monday | Friday checks exactly those
			// two boxes.
			this.MondayCheckBox.Checked = ((rule.Days & Days.Monday) == Days.Monday);
			this.TuesdayCheckBox.Checked = ((rule.Days & Days.Tuesday) == Days.Tuesday);
			this.WednesdayCheckBox.Checked = ((rule.Days & Days.Wednesday) == Days.Wednesday);
			this.ThursdayCheckBox.Checked = ((rule.Days & Days.Thursday) == Days.Thursday);
			this.FridayCheckBox.Checked = ((rule.Days & Days.Friday) == Days.Friday);
			this.SaturdayCheckBox.Checked = ((rule.Days & Days.Saturday) == Days.Saturday);
			this.SundayCheckBox.Checked = ((rule.Days & Days.Sunday) == Days.Sunday);
			this.AllDayCheckBox.Checked = rule.IsAllDay;
			this.SpecificTimesCheckBox.Checked = !rule.IsAllDay;
			// The input holds a full DateTime, so the rule's time is placed on today's date;
			// GetStartTime and GetEndTime read back only TimeOfDay.
			this.TimeFromInput.Value = DateTime.Today.Add(rule.TimeFrom.ToTimeSpan());
			this.TimeToInput.Value = DateTime.Today.Add(rule.TimeTo.ToTimeSpan());
		}
		// Sets the enabled state even when no CheckedChanged fires, as with a null rule, where all
		// day stays checked and both inputs become disabled.
		this.UpdateTimeInputsEnabled();
	}

	public Days GetSelectedDays()
	{
		// Stays None when no box is checked, which IsPresentable rejects.
		Days days = Days.None;
		if (this.MondayCheckBox.Checked)
		{
			days |= Days.Monday;
		}
		if (this.TuesdayCheckBox.Checked)
		{
			days |= Days.Tuesday;
		}
		if (this.WednesdayCheckBox.Checked)
		{
			days |= Days.Wednesday;
		}
		if (this.ThursdayCheckBox.Checked)
		{
			days |= Days.Thursday;
		}
		if (this.FridayCheckBox.Checked)
		{
			days |= Days.Friday;
		}
		if (this.SaturdayCheckBox.Checked)
		{
			days |= Days.Saturday;
		}
		if (this.SundayCheckBox.Checked)
		{
			days |= Days.Sunday;
		}
		return days;
	}

	/// <summary>
	/// Only AllDayCheckBox is read; SpecificTimesCheckBox is treated as its opposite.
	/// </summary>
	public bool GetAllDay()
	{
		return this.AllDayCheckBox.Checked;
	}

    public TimeSpan GetStartTime()
    {
        return this.TimeFromInput.Value.TimeOfDay;
    }

    public TimeSpan GetEndTime()
    {
        return this.TimeToInput.Value.TimeOfDay;
    }

	private void ApplyTranslations()
	{
		ResourceLocalizer.ApplyControlTranslations(this);
		this.MondayCheckBox.Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.DayMonday, false);
		this.TuesdayCheckBox.Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.DayTuesday, false);
		this.WednesdayCheckBox.Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.DayWednesday, false);
		this.ThursdayCheckBox.Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.DayThursday, false);
		this.FridayCheckBox.Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.DayFriday, false);
		this.SaturdayCheckBox.Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.DaySaturday, false);
		this.SundayCheckBox.Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.DaySunday, false);
		this.TimeFromLabel.Text = ResourceLocalizer.TranslateByKey(StringDecoder.Decode(-870415192), GmailNotifierPro.Properties.LStrings.TimeFrom, false) + StringDecoder.Decode(-870413991);
		this.TimeToLabel.Text = ResourceLocalizer.TranslateByKey(StringDecoder.Decode(-870415141), GmailNotifierPro.Properties.LStrings.TimeTo, false) + StringDecoder.Decode(-870413991);
		this.AllDayCheckBox.Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.AllDay, false);
	}

	public override bool IsPresentable()
	{
		bool result;
		// Days are checked first, so at most one error is shown per call.
		if (this.GetSelectedDays() == Days.None)
		{
			MessageDialogs.ShowError(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.ErrorNoDaySelected, false), null);
			result = false;
		}
		else if (this.GetStartTime().CompareTo(this.GetEndTime()) >= 0 && (this.GetEndTime().Hours != 0 || this.GetEndTime().Minutes != 0))
		{
			// Reached when start is not before end and end is not exactly midnight by hours and
			// minutes: 22:00 to 00:00 passes, while 18:00 to 07:00 or 09:00 to 09:00 fails. The
			// time check runs whether or not all day is selected.
			MessageDialogs.ShowError(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.ErrorToAndFrom, false), null);
			result = false;
		}
		else
		{
			result = true;
		}
		return result;
	}

	private void UpdateTimeInputsEnabled()
	{
		// Both inputs follow the same box, so they are always enabled or disabled together.
		this.TimeFromInput.Enabled = this.SpecificTimesCheckBox.Checked;
		this.TimeToInput.Enabled = this.SpecificTimesCheckBox.Checked;
	}

	protected override void Dispose(bool disposing)
	{
		// InitializeComponent never assigns components, so it can still be null here.
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
        ComponentResourceManager resources = new ComponentResourceManager(typeof(ScheduleRuleDialog));
        this.TimeToLabel = new LabelX();
        this.TimeFromLabel = new LabelX();
        this.TimeModePanel = new Panel();
        this.AllDayCheckBox = new CheckBoxX();
        this.SpecificTimesCheckBox = new CheckBoxX();
        this.TimeToInput = new DateTimeInput();
        this.TimeFromInput = new DateTimeInput();
        this.HeaderLabel = new LabelX();
        this.SundayCheckBox = new CheckBoxX();
        this.SaturdayCheckBox = new CheckBoxX();
        this.FridayCheckBox = new CheckBoxX();
        this.ThursdayCheckBox = new CheckBoxX();
        this.WednesdayCheckBox = new CheckBoxX();
        this.TuesdayCheckBox = new CheckBoxX();
        this.MondayCheckBox = new CheckBoxX();
        this.TimeModePanel.SuspendLayout();
        this.TimeToInput.BeginInit();
        this.TimeFromInput.BeginInit();
        base.SuspendLayout();
        this.TimeToLabel.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.TimeToLabel.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.TimeToLabel, StringDecoder.Decode(-870415126));
        this.TimeToLabel.Name = StringDecoder.Decode(-870415126);
        this.TimeFromLabel.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.TimeFromLabel.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.TimeFromLabel, StringDecoder.Decode(-870415082));
        this.TimeFromLabel.Name = StringDecoder.Decode(-870415082);
        this.TimeModePanel.Controls.Add(this.AllDayCheckBox);
        this.TimeModePanel.Controls.Add(this.SpecificTimesCheckBox);
        resources.ApplyResources(this.TimeModePanel, StringDecoder.Decode(-870411978));
        this.TimeModePanel.Name = StringDecoder.Decode(-870411978);
        this.AllDayCheckBox.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.AllDayCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
        this.AllDayCheckBox.CheckBoxStyle = eCheckBoxStyle.RadioButton;
        this.AllDayCheckBox.Checked = true;
        this.AllDayCheckBox.CheckState = CheckState.Checked;
        this.AllDayCheckBox.CheckValue = StringDecoder.Decode(-870413010);
        this.AllDayCheckBox.FocusCuesEnabled = false;
        resources.ApplyResources(this.AllDayCheckBox, StringDecoder.Decode(-870411997));
        this.AllDayCheckBox.Name = StringDecoder.Decode(-870411997);
        this.AllDayCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
        this.AllDayCheckBox.CheckedChanged += delegate (object a, EventArgs e)
        {
            this.UpdateTimeInputsEnabled();
        };
        this.SpecificTimesCheckBox.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.SpecificTimesCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
        this.SpecificTimesCheckBox.CheckBoxStyle = eCheckBoxStyle.RadioButton;
        this.SpecificTimesCheckBox.FocusCuesEnabled = false;
        resources.ApplyResources(this.SpecificTimesCheckBox, StringDecoder.Decode(-870411950));
        this.SpecificTimesCheckBox.Name = StringDecoder.Decode(-870411950);
        this.SpecificTimesCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
        this.SpecificTimesCheckBox.TabStop = false;
        this.SpecificTimesCheckBox.CheckedChanged += delegate (object a, EventArgs e)
        {
            this.UpdateTimeInputsEnabled();
        };
        this.TimeToInput.AntiAlias = true;
        this.TimeToInput.BackgroundStyle.Class = StringDecoder.Decode(-870412422);
        this.TimeToInput.BackgroundStyle.CornerType = eCornerType.Square;
        this.TimeToInput.ButtonDropDown.Shortcut = eShortcut.AltDown;
        this.TimeToInput.Format = eDateTimePickerFormat.ShortTime;
        resources.ApplyResources(this.TimeToInput, StringDecoder.Decode(-870411966));
        this.TimeToInput.MonthCalendar.AnnuallyMarkedDates = (DateTime[])resources.GetObject(StringDecoder.Decode(-870411953));
        this.TimeToInput.MonthCalendar.BackgroundStyle.BackColor = SystemColors.Window;
        this.TimeToInput.MonthCalendar.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.TimeToInput.MonthCalendar.BackgroundStyle.CornerType = eCornerType.Square;
        this.TimeToInput.MonthCalendar.ClearButtonVisible = true;
        this.TimeToInput.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = eColorSchemePart.BarBackground2;
        this.TimeToInput.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
        this.TimeToInput.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = eColorSchemePart.BarBackground;
        this.TimeToInput.MonthCalendar.CommandsBackgroundStyle.BorderTop = eStyleBorderType.Solid;
        this.TimeToInput.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = eColorSchemePart.BarDockedBorder;
        this.TimeToInput.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
        this.TimeToInput.MonthCalendar.CommandsBackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.TimeToInput.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
        this.TimeToInput.MonthCalendar.DisplayMonth = new DateTime(2011, 3, 1, 0, 0, 0, 0);
        this.TimeToInput.MonthCalendar.FirstDayOfWeek = DayOfWeek.Monday;
        this.TimeToInput.MonthCalendar.MarkedDates = (DateTime[])resources.GetObject(StringDecoder.Decode(-870411874));
        this.TimeToInput.MonthCalendar.MonthlyMarkedDates = (DateTime[])resources.GetObject(StringDecoder.Decode(-870411871));
        this.TimeToInput.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
        this.TimeToInput.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
        this.TimeToInput.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
        this.TimeToInput.MonthCalendar.NavigationBackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.TimeToInput.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
        this.TimeToInput.MonthCalendar.TodayButtonVisible = true;
        this.TimeToInput.MonthCalendar.WeeklyMarkedDays = (DayOfWeek[])resources.GetObject(StringDecoder.Decode(-870411789));
        this.TimeToInput.Name = StringDecoder.Decode(-870411966);
        this.TimeToInput.ShowUpDown = true;
        this.TimeToInput.Style = eDotNetBarStyle.StyleManagerControlled;
        this.TimeToInput.Value = new DateTime(2011, 3, 11, 18, 0, 0, 0);
        this.TimeFromInput.AntiAlias = true;
        this.TimeFromInput.BackgroundStyle.Class = StringDecoder.Decode(-870412422);
        this.TimeFromInput.BackgroundStyle.CornerType = eCornerType.Square;
        this.TimeFromInput.ButtonDropDown.Shortcut = eShortcut.AltDown;
        this.TimeFromInput.Format = eDateTimePickerFormat.ShortTime;
        resources.ApplyResources(this.TimeFromInput, StringDecoder.Decode(-870410721));
        this.TimeFromInput.MonthCalendar.AnnuallyMarkedDates = (DateTime[])resources.GetObject(StringDecoder.Decode(-870410738));
        this.TimeFromInput.MonthCalendar.BackgroundStyle.BackColor = SystemColors.Window;
        this.TimeFromInput.MonthCalendar.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.TimeFromInput.MonthCalendar.BackgroundStyle.CornerType = eCornerType.Square;
        this.TimeFromInput.MonthCalendar.ClearButtonVisible = true;
        this.TimeFromInput.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = eColorSchemePart.BarBackground2;
        this.TimeFromInput.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
        this.TimeFromInput.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = eColorSchemePart.BarBackground;
        this.TimeFromInput.MonthCalendar.CommandsBackgroundStyle.BorderTop = eStyleBorderType.Solid;
        this.TimeFromInput.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = eColorSchemePart.BarDockedBorder;
        this.TimeFromInput.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
        this.TimeFromInput.MonthCalendar.CommandsBackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.TimeFromInput.MonthCalendar.CommandsBackgroundStyle.CornerType = eCornerType.Square;
        this.TimeFromInput.MonthCalendar.DisplayMonth = new DateTime(2011, 3, 1, 0, 0, 0, 0);
        this.TimeFromInput.MonthCalendar.FirstDayOfWeek = DayOfWeek.Monday;
        this.TimeFromInput.MonthCalendar.MarkedDates = (DateTime[])resources.GetObject(StringDecoder.Decode(-870410657));
        this.TimeFromInput.MonthCalendar.MonthlyMarkedDates = (DateTime[])resources.GetObject(StringDecoder.Decode(-870410652));
        this.TimeFromInput.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = eColorSchemePart.PanelBackground2;
        this.TimeFromInput.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
        this.TimeFromInput.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = eColorSchemePart.PanelBackground;
        this.TimeFromInput.MonthCalendar.NavigationBackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.TimeFromInput.MonthCalendar.NavigationBackgroundStyle.CornerType = eCornerType.Square;
        this.TimeFromInput.MonthCalendar.TodayButtonVisible = true;
        this.TimeFromInput.MonthCalendar.WeeklyMarkedDays = (DayOfWeek[])resources.GetObject(StringDecoder.Decode(-870410572));
        this.TimeFromInput.Name = StringDecoder.Decode(-870410721);
        this.TimeFromInput.ShowUpDown = true;
        this.TimeFromInput.Style = eDotNetBarStyle.StyleManagerControlled;
        this.TimeFromInput.Value = new DateTime(2011, 3, 11, 7, 0, 0, 0);
        resources.ApplyResources(this.HeaderLabel, StringDecoder.Decode(-870410554));
        this.HeaderLabel.BackColor = Color.FromArgb(240, 242, 248);
        this.HeaderLabel.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.HeaderLabel.BackgroundStyle.CornerType = eCornerType.Square;
        this.HeaderLabel.ForeColor = Color.DarkSlateGray;
        this.HeaderLabel.Name = StringDecoder.Decode(-870410554);
        this.HeaderLabel.PaddingLeft = 6;
        this.SundayCheckBox.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.SundayCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
        this.SundayCheckBox.FocusCuesEnabled = false;
        resources.ApplyResources(this.SundayCheckBox, StringDecoder.Decode(-870410498));
        this.SundayCheckBox.Name = StringDecoder.Decode(-870410498);
        this.SundayCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
        this.SaturdayCheckBox.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.SaturdayCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
        this.SaturdayCheckBox.FocusCuesEnabled = false;
        resources.ApplyResources(this.SaturdayCheckBox, StringDecoder.Decode(-870410514));
        this.SaturdayCheckBox.Name = StringDecoder.Decode(-870410514);
        this.SaturdayCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
        this.FridayCheckBox.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.FridayCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
        this.FridayCheckBox.FocusCuesEnabled = false;
        resources.ApplyResources(this.FridayCheckBox, StringDecoder.Decode(-870410468));
        this.FridayCheckBox.Name = StringDecoder.Decode(-870410468);
        this.FridayCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
        this.ThursdayCheckBox.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.ThursdayCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
        this.ThursdayCheckBox.FocusCuesEnabled = false;
        resources.ApplyResources(this.ThursdayCheckBox, StringDecoder.Decode(-870410484));
        this.ThursdayCheckBox.Name = StringDecoder.Decode(-870410484);
        this.ThursdayCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
        this.WednesdayCheckBox.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.WednesdayCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
        this.WednesdayCheckBox.FocusCuesEnabled = false;
        resources.ApplyResources(this.WednesdayCheckBox, StringDecoder.Decode(-870410462));
        this.WednesdayCheckBox.Name = StringDecoder.Decode(-870410462);
        this.WednesdayCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
        this.TuesdayCheckBox.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.TuesdayCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
        this.TuesdayCheckBox.FocusCuesEnabled = false;
        resources.ApplyResources(this.TuesdayCheckBox, StringDecoder.Decode(-870410415));
        this.TuesdayCheckBox.Name = StringDecoder.Decode(-870410415);
        this.TuesdayCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
        this.MondayCheckBox.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        this.MondayCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
        this.MondayCheckBox.FocusCuesEnabled = false;
        resources.ApplyResources(this.MondayCheckBox, StringDecoder.Decode(-870410426));
        this.MondayCheckBox.Name = StringDecoder.Decode(-870410426);
        this.MondayCheckBox.Style = eDotNetBarStyle.StyleManagerControlled;
        resources.ApplyResources(this, StringDecoder.Decode(-870413125));
        this.AutoScaleMode = AutoScaleMode.Font;
        base.Controls.Add(this.TimeToLabel);
        base.Controls.Add(this.TimeFromLabel);
        base.Controls.Add(this.TimeModePanel);
        base.Controls.Add(this.TimeToInput);
        base.Controls.Add(this.TimeFromInput);
        base.Controls.Add(this.HeaderLabel);
        base.Controls.Add(this.SundayCheckBox);
        base.Controls.Add(this.SaturdayCheckBox);
        base.Controls.Add(this.FridayCheckBox);
        base.Controls.Add(this.ThursdayCheckBox);
        base.Controls.Add(this.WednesdayCheckBox);
        base.Controls.Add(this.TuesdayCheckBox);
        base.Controls.Add(this.MondayCheckBox);
        this.Name = StringDecoder.Decode(-870387650);
        this.TimeModePanel.ResumeLayout(false);
        this.TimeToInput.EndInit();
        this.TimeFromInput.EndInit();
        base.ResumeLayout(false);
    }
}
