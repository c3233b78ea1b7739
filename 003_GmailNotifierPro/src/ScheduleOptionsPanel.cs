/*
 * Lets the user edit the mail schedule: radio-style check boxes choose the schedule mode, and a
 * vertical list of button items shows one schedule rule each. FillForm loads
 * GNconfig.Data.Schedule into the controls, and PrepareDisplay writes them back, rebuilding the
 * rule list from each item's Tag. Add, edit and remove go through ScheduleRuleDialog. Only one
 * list item is kept checked at a time, and EnableDisableControls re-derives which controls are
 * usable after every change of mode or selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Net.Sockets;
using System.Web;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Microsoft.Win32;

#region ScheduleOptionsPanel
internal sealed class ScheduleOptionsPanel : BaseUserControl
{
    #region Variables

    private System.ComponentModel.IContainer components;
    private ItemPanel itemPanel1;
    private SuperTooltip superTooltip1;
    internal ButtonX addButton;
    internal CheckBoxX alwaysCheck;
    internal LabelX headerLabel;
    internal CheckBoxX disableCheck;
    internal CheckBoxX enableCheck;
    internal LabelX scheduleLabel;
    internal ButtonX removeButton;
    internal ButtonX editButton;
    internal CheckBoxX onlyNotificationsCheck;
    private LabelX labelX2;

    private List<ScheduleRule> ScheduleRuleList = new List<ScheduleRule>();

    #endregion

    #region Constructor

    /// <summary>
    /// InitializeComponent must run before Local, because Local reads the tooltip entry that the
    /// designer code registers for labelX2.
    /// </summary>
    public ScheduleOptionsPanel() : base()
    {
        InitializeComponent();
        Local();
    }

    #endregion

    #region Local

    /// <summary>
    /// Runs the general control translation first, then overrides the button captions and the
    /// labelX2 tooltip texts with specific translated strings.
    /// </summary>
    private void Local()
    {
        ResourceLocalizer.ApplyControlTranslations(this);

        addButton.Text = ResourceLocalizer.Translate(LStrings.Add, false) + "...";
        editButton.Text = ResourceLocalizer.Translate(LStrings.Edit, false) + "...";
        removeButton.Text = ResourceLocalizer.Translate(LStrings.Remove, false);
        ((SuperTooltipInfo)superTooltip1.SuperTooltipInfoTable[labelX2]).HeaderText = ResourceLocalizer.Translate(LStrings.ToolTipScheduleInfo, false);
        ((SuperTooltipInfo)superTooltip1.SuperTooltipInfoTable[labelX2]).BodyText = ResourceLocalizer.Translate(LStrings.ToolTipScheduleInfoText, false);
    }

    #endregion

    #region FillForm

    /// <summary>
    /// If the stored ScheduleType matches none of the three modes, no radio box is set by this
    /// method.
    /// </summary>
    public override void FillForm()
    {
        if (GNconfig.Data.Schedule.ScheduleType == ScheduleType.AlwaysEnable) alwaysCheck.Checked = true;
        else if (GNconfig.Data.Schedule.ScheduleType == ScheduleType.DefineEnable) enableCheck.Checked = true;
        else if (GNconfig.Data.Schedule.ScheduleType == ScheduleType.DefineDisable) disableCheck.Checked = true;
        onlyNotificationsCheck.Checked = GNconfig.Data.Schedule.OnlyNotifications;

        // Clearing first keeps repeated calls from duplicating rows; each stored rule object
        // itself becomes the row's Tag.
        itemPanel1.Items.Clear();
        foreach (ScheduleRule rule in GNconfig.Data.Schedule.ScheduleRuleList)
        {
            AddItemPanel(rule);
        }
        EnableDisableControls();
    }
    #endregion

    #region PrepareDisplay

    /// <summary>
    /// Copies the control state back into the shared configuration; the rule list is replaced
    /// wholesale in the panel's current row order, so removed rows disappear and edited rules keep
    /// their new values.
    /// </summary>
    public override void PrepareDisplay()
    {
        if (alwaysCheck.Checked)
        {
            GNconfig.Data.Schedule.ScheduleType = ScheduleType.AlwaysEnable;
        }
        else if(enableCheck.Checked)
        {
            GNconfig.Data.Schedule.ScheduleType = ScheduleType.DefineEnable;
        }
        else if(disableCheck.Checked)
        {
            GNconfig.Data.Schedule.ScheduleType = ScheduleType.DefineDisable;
        }
        GNconfig.Data.Schedule.OnlyNotifications = onlyNotificationsCheck.Checked;
        GNconfig.Data.Schedule.ScheduleRuleList.Clear();
        foreach (ButtonItem item in this.itemPanel1.Items)
        {
            // Assumes every item is a ButtonItem whose Tag holds a ScheduleRule, as AddItemPanel
            // creates them.
            GNconfig.Data.Schedule.ScheduleRuleList.Add((ScheduleRule)item.Tag);
        }
    }
    #endregion

    #region AddItenPanel

    /// <summary>
    /// Adds the span to today's midnight so it can be shown in the current culture's short time
    /// format, e.g. 13:30 shows as "1:30 PM" under an en-US culture.
    /// </summary>
    private string GetTime(TimeSpan t)
    {
        DateTime d = DateTime.Today;
        return (d.Add(t).ToShortTimeString());
    }

    private void AddItemPanel(ScheduleRule rule)
    {
        ButtonItem bi = new ButtonItem();
        FillItemPanel(rule, bi);
        itemPanel1.Items.Add(bi);
        itemPanel1.Refresh();
    }
    /// <summary>
    /// Builds the row caption "days: time range" and binds the rule to the row through Tag.
    /// </summary>
    private void FillItemPanel(ScheduleRule rule, ButtonItem bi)
    {
        string s = string.Empty;
        if ((rule.Days & Days.Monday) == Days.Monday) s = s + ", " + ResourceLocalizer.Translate(LStrings.DayMonday, false);
        if ((rule.Days & Days.Tuesday) == Days.Tuesday) s = s + ", " + ResourceLocalizer.Translate(LStrings.DayTuesday, false);
        if ((rule.Days & Days.Wednesday) == Days.Wednesday) s = s + ", " + ResourceLocalizer.Translate(LStrings.DayWednesday, false);
        if ((rule.Days & Days.Thursday) == Days.Thursday) s = s + ", " + ResourceLocalizer.Translate(LStrings.DayThursday, false);
        if ((rule.Days & Days.Friday) == Days.Friday) s = s + ", " + ResourceLocalizer.Translate(LStrings.DayFriday, false);
        if ((rule.Days & Days.Saturday) == Days.Saturday) s = s + ", " + ResourceLocalizer.Translate(LStrings.DaySaturday, false);
        if ((rule.Days & Days.Sunday) == Days.Sunday) s = s + ", " + ResourceLocalizer.Translate(LStrings.DaySunday, false);
        // Each day is prefixed with ", ", so the first two characters are dropped: Monday and
        // Friday give "Monday, Friday". With no days set the string stays empty and the caption
        // begins with ": ".
        if (s.Length > 0) s = s.Substring(2);

        string time = ResourceLocalizer.Translate(LStrings.AllDay, false);
        if (!rule.IsAllDay)
        {
            time = ResourceLocalizer.TranslateByKey(StringDecoder.Decode(-870415192), LStrings.TimeFrom, false) + ": " + GetTime(rule.TimeFrom.ToTimeSpan()) + 
                ", " + ResourceLocalizer.TranslateByKey(StringDecoder.Decode(-870415141), LStrings.TimeTo, false) + ": " + DateTime.Today.Add(rule.TimeTo.ToTimeSpan()).ToShortTimeString();
        }

        bi.Text = s + ": " + time;
        bi.Tag = rule;
        itemPanel1.Refresh();
    }
    /// <summary>
    /// Unchecks every row; callers then check a single row, so at most one appears selected.
    /// </summary>
    private void EnableCheckButton()
    {
        foreach (ButtonItem item in itemPanel1.Items) item.Checked = false;
    }

    #endregion

    #region EditTimeRange

    /// <summary>
    /// Works on the first selected row only and writes the dialog results into the same rule object
    /// held in its Tag, then refreshes that row's caption.
    /// </summary>
    private void EditTimespan()
    {
        if (itemPanel1.SelectedItems.Count > 0)
        {
            ButtonItem selectbi = itemPanel1.SelectedItems[0] as ButtonItem;
            ScheduleRule rule = selectbi.Tag as ScheduleRule;
            ScheduleRuleDialog frm = new ScheduleRuleDialog(rule);
            if (NotifierPageDialog.ShowPageDialog(GetAttachedContext(), frm, false, true, true) == DialogResult.OK)
            {
                rule.Days = frm.GetSelectedDays();
                rule.IsAllDay = frm.GetAllDay();
                rule.TimeFrom.SetFromTimeSpan(frm.GetStartTime());
                rule.TimeTo.SetFromTimeSpan(frm.GetEndTime());
                FillItemPanel(rule, selectbi);
            }
        }
    }
    #endregion

    #region EnableDisableControls

    /// <summary>
    /// The "always" mode disables the whole rule list; edit and remove additionally need a selected
    /// row.
    /// </summary>
    private void EnableDisableControls()
    {
        itemPanel1.Enabled = !alwaysCheck.Checked;
        addButton.Enabled = !alwaysCheck.Checked;
        onlyNotificationsCheck.Enabled = !alwaysCheck.Checked;
        scheduleLabel.Enabled = !alwaysCheck.Checked;

        editButton.Enabled = !alwaysCheck.Checked && itemPanel1.SelectedItems.Count > 0;
        removeButton.Enabled = !alwaysCheck.Checked && itemPanel1.SelectedItems.Count > 0;
    }
    #endregion

    #region == Events ==

    private void checkBoxX1_CheckedChanged(object sender, EventArgs e)
    {
        EnableDisableControls();
    }

    private void checkBoxX2_CheckedChanged(object sender, EventArgs e)
    {
        EnableDisableControls();
    }

    private void checkBoxX3_CheckedChanged(object sender, EventArgs e)
    {
        EnableDisableControls();
    }

    /// <summary>
    /// Passing null opens the dialog without an existing rule; on OK the new row is appended and
    /// made the only checked one.
    /// </summary>
    private void buttonX1_Click(object sender, EventArgs e)
    {
        ScheduleRuleDialog frm = new ScheduleRuleDialog(null);
        if (NotifierPageDialog.ShowPageDialog(GetAttachedContext(), frm, false, true, true) == DialogResult.OK)
        {
            ScheduleRule rule = new ScheduleRule();
            rule.Days = frm.GetSelectedDays();
            rule.IsAllDay = frm.GetAllDay();
            rule.TimeFrom = STime.FromTimeSpan(frm.GetStartTime());
            rule.TimeTo = STime.FromTimeSpan(frm.GetEndTime());
            AddItemPanel(rule);
            EnableCheckButton();
            (itemPanel1.Items[itemPanel1.Items.Count - 1] as ButtonItem).Checked = true;
        }
    }

    private void itemPanel1_ItemClick(object sender, EventArgs e)
    {
        // IndexOf yields -1 when the sender is not a row of this panel, in which case only the
        // control states are refreshed.
        int i = itemPanel1.Items.IndexOf(sender as BaseItem);
        if (i >= 0)
        {
            EnableCheckButton();
            ButtonItem item = (ButtonItem)itemPanel1.Items[i];
            item.Checked = true;
        }
        EnableDisableControls();
    }

    /// <summary>
    /// Removes the first selected row and clears all checks, leaving nothing selected, so edit and
    /// remove become disabled.
    /// </summary>
    private void buttonX3_Click(object sender, EventArgs e)
    {
        if (itemPanel1.SelectedItems.Count > 0)
        {
            itemPanel1.Items.Remove(itemPanel1.SelectedItems[0]);
            EnableCheckButton();
            itemPanel1.Refresh();
            EnableDisableControls();
        }
    }

    private void buttonX2_Click(object sender, EventArgs e)
    {
        EditTimespan();
    }
    #endregion

    #region Designer

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer code: creates the controls, sets their resources and styles, wires the click and
    /// CheckedChanged handlers and registers the labelX2 tooltip, with layout suspended until all
    /// controls are added.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduleOptionsPanel));
        this.scheduleLabel = new LabelX();
        this.enableCheck = new CheckBoxX();
        this.disableCheck = new CheckBoxX();
        this.headerLabel = new LabelX();
        this.alwaysCheck = new CheckBoxX();
        this.addButton = new ButtonX();
        this.itemPanel1 = new ItemPanel();
        this.removeButton = new ButtonX();
        this.editButton = new ButtonX();
        this.onlyNotificationsCheck = new CheckBoxX();
        this.superTooltip1 = new SuperTooltip();
        this.labelX2 = new LabelX();
        this.SuspendLayout();
        // 
        // scheduleLabel
        // 
        resources.ApplyResources(this.scheduleLabel, StringDecoder.Decode(-870417602));
        this.scheduleLabel.BackColor = Color.FromArgb(240, 242, 248);
        this.scheduleLabel.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.scheduleLabel.BackgroundStyle.CornerType = eCornerType.Square;
        this.scheduleLabel.ForeColor = Color.DarkSlateGray;
        this.scheduleLabel.Name = StringDecoder.Decode(-870417602);
        this.scheduleLabel.PaddingLeft = 6;
        // 
        // enableCheck
        // 
        this.enableCheck.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.enableCheck.BackgroundStyle.CornerType = eCornerType.Square;
        this.enableCheck.CheckBoxStyle = eCheckBoxStyle.RadioButton;
        this.enableCheck.FocusCuesEnabled = false;
        resources.ApplyResources(this.enableCheck, StringDecoder.Decode(-870417620));
        this.enableCheck.Name = StringDecoder.Decode(-870417620);
        this.enableCheck.Style = eDotNetBarStyle.StyleManagerControlled;
        this.enableCheck.CheckedChanged += new EventHandler(this.checkBoxX2_CheckedChanged);
        // 
        // disableCheck
        // 
        this.disableCheck.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.disableCheck.BackgroundStyle.CornerType = eCornerType.Square;
        this.disableCheck.CheckBoxStyle = eCheckBoxStyle.RadioButton;
        this.disableCheck.FocusCuesEnabled = false;
        resources.ApplyResources(this.disableCheck, StringDecoder.Decode(-870417600));
        this.disableCheck.Name = StringDecoder.Decode(-870417600);
        this.disableCheck.Style = eDotNetBarStyle.StyleManagerControlled;
        this.disableCheck.CheckedChanged += new EventHandler(this.checkBoxX3_CheckedChanged);
        // 
        // headerLabel
        // 
        resources.ApplyResources(this.headerLabel, StringDecoder.Decode(-870417547));
        this.headerLabel.BackColor = Color.FromArgb(240, 242, 248);
        this.headerLabel.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.headerLabel.BackgroundStyle.CornerType = eCornerType.Square;
        this.headerLabel.ForeColor = Color.DarkSlateGray;
        this.headerLabel.Name = StringDecoder.Decode(-870417547);
        this.headerLabel.PaddingLeft = 6;
        // 
        // alwaysCheck
        // 
        this.alwaysCheck.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.alwaysCheck.BackgroundStyle.CornerType = eCornerType.Square;
        this.alwaysCheck.CheckBoxStyle = eCheckBoxStyle.RadioButton;
        this.alwaysCheck.FocusCuesEnabled = false;
        resources.ApplyResources(this.alwaysCheck, StringDecoder.Decode(-870417563));
        this.alwaysCheck.Name = StringDecoder.Decode(-870417563);
        this.alwaysCheck.Style = eDotNetBarStyle.StyleManagerControlled;
        this.alwaysCheck.CheckedChanged += new EventHandler(this.checkBoxX1_CheckedChanged);
        // 
        // addButton
        // 
        this.addButton.AccessibleRole = AccessibleRole.PushButton;
        this.addButton.ColorTable = eButtonColor.BlueWithBackground;
        this.addButton.FocusCuesEnabled = false;
        resources.ApplyResources(this.addButton, StringDecoder.Decode(-870409304));
        this.addButton.Name = StringDecoder.Decode(-870409304);
        this.addButton.Style = eDotNetBarStyle.StyleManagerControlled;
        this.addButton.Click += new EventHandler(this.buttonX1_Click);
        // 
        // itemPanel1
        // 
        resources.ApplyResources(this.itemPanel1, StringDecoder.Decode(-870417514));
        this.itemPanel1.BackgroundStyle.Class = StringDecoder.Decode(-870417535);
        this.itemPanel1.BackgroundStyle.CornerType = eCornerType.Square;
        this.itemPanel1.ContainerControlProcessDialogKey = true;
        this.itemPanel1.FitButtonsToContainerWidth = true;
        this.itemPanel1.LayoutOrientation = eOrientation.Vertical;
        this.itemPanel1.LicenseKey = StringDecoder.Decode(-870413251);
        this.itemPanel1.Name = StringDecoder.Decode(-870417514);
        this.itemPanel1.ItemClick += new EventHandler(this.itemPanel1_ItemClick);
        // 
        // removeButton
        // 
        this.removeButton.AccessibleRole = AccessibleRole.PushButton;
        this.removeButton.ColorTable = eButtonColor.BlueWithBackground;
        resources.ApplyResources(this.removeButton, StringDecoder.Decode(-870409371));
        this.removeButton.FocusCuesEnabled = false;
        this.removeButton.Name = StringDecoder.Decode(-870409371);
        this.removeButton.Style = eDotNetBarStyle.StyleManagerControlled;
        this.removeButton.Click += new EventHandler(this.buttonX3_Click);
        // 
        // editButton
        // 
        this.editButton.AccessibleRole = AccessibleRole.PushButton;
        this.editButton.ColorTable = eButtonColor.BlueWithBackground;
        resources.ApplyResources(this.editButton, StringDecoder.Decode(-870409397));
        this.editButton.FocusCuesEnabled = false;
        this.editButton.Name = StringDecoder.Decode(-870409397);
        this.editButton.Style = eDotNetBarStyle.StyleManagerControlled;
        this.editButton.Click += new EventHandler(this.buttonX2_Click);
        // 
        // onlyNotificationsCheck
        // 
        this.onlyNotificationsCheck.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.onlyNotificationsCheck.BackgroundStyle.CornerType = eCornerType.Square;
        this.onlyNotificationsCheck.FocusCuesEnabled = false;
        resources.ApplyResources(this.onlyNotificationsCheck, StringDecoder.Decode(-870417487));
        this.onlyNotificationsCheck.Name = StringDecoder.Decode(-870417487);
        this.onlyNotificationsCheck.Style = eDotNetBarStyle.StyleManagerControlled;
        // 
        // superTooltip1
        // 
        this.superTooltip1.HoverDelayMultiplier = 0;
        this.superTooltip1.LicenseKey = StringDecoder.Decode(-870413251);
        // 
        // labelX2
        // 
        resources.ApplyResources(this.labelX2, StringDecoder.Decode(-870417492));
        this.labelX2.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        this.labelX2.BackgroundStyle.CornerType = eCornerType.Square;
        this.labelX2.Image = ImageResources.ResourceBitmap089();
        this.labelX2.Name = StringDecoder.Decode(-870417492);
        this.superTooltip1.SetSuperTooltip(this.labelX2, new SuperTooltipInfo(
            LStrings.ToolTipScheduleInfoText,
            LStrings.ToolTipScheduleInfoText,
            LStrings.ToolTipScheduleInfoText,
            ImageResources.ResourceBitmap089(),
            (Image)resources.GetObject(StringDecoder.Decode(-870417466)),
            (eTooltipColor)resources.GetObject(StringDecoder.Decode(-870417435)),
            (bool)resources.GetObject(StringDecoder.Decode(-870418423)),
            (bool)resources.GetObject(StringDecoder.Decode(-870418387)),
            (Size)resources.GetObject(StringDecoder.Decode(-870418319))));
        // 
        // ScheduleOptionsPanel
        // 
        resources.ApplyResources(this, StringDecoder.Decode(-870413125));
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.labelX2);
        this.Controls.Add(this.onlyNotificationsCheck);
        this.Controls.Add(this.editButton);
        this.Controls.Add(this.removeButton);
        this.Controls.Add(this.scheduleLabel);
        this.Controls.Add(this.enableCheck);
        this.Controls.Add(this.disableCheck);
        this.Controls.Add(this.headerLabel);
        this.Controls.Add(this.alwaysCheck);
        this.Controls.Add(this.addButton);
        this.Controls.Add(this.itemPanel1);
        this.Name = StringDecoder.Decode(-870397285);
        this.ResumeLayout(false);
    }

    #endregion
}
#endregion
