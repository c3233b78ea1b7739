/*
 * Builds and runs the popup-notification settings page: sliders, check boxes and combo boxes that
 * are loaded from and written back to GNconfig.Data. The constructor creates the controls, then
 * wraps each enum combo in a ComboBinder that maps the translated labels to values, and keeps a
 * private clone of the custom layout settings. __nadec2665acf062a7df973967 copies the stored
 * configuration into the controls. PrepareDisplay copies the controls back, routing the popup
 * fields through SaveTo and writing the flyout, scroll-lock and sort-order fields directly. Event
 * handlers wired in InitializeComponent keep dependent controls enabled or disabled, keep slider
 * captions current, and open the layout editor.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GmailNotifierPro;

/// <summary>
/// Settings panel whose controls mirror PreferencesPopup plus a few global flags; the binder fields
/// below hold the value mapping for each drop-down.
/// </summary>
internal sealed class PopupSettingsPanel : BaseUserControl
{
    /// <summary>
    /// Maps each translated location label to its LocationType, so the rest of the class reads and
    /// writes enum values rather than combo indexes.
    /// </summary>
    private ComboBinder<GmailNotifierPro.LocationType> locationBinder;
    private ComboBinder<GmailNotifierPro.PopupSize> sizeBinder;
    private ComboBinder<GmailNotifierPro.PopupClickOpen> clickOpenBinder;
    private ComboBinder<GmailNotifierPro.OpenIn> openInBinder;
    private ComboBinder<GmailNotifierPro.PopupMenuSide> menuSideBinder;
    /// <summary>
    /// Boolean binder for sort order, where true is the "oldest first" item and false is "newest
    /// first", matching NotifyOldestFirst.
    /// </summary>
    private ComboBinder<bool> sortOrderBinder;
    /// <summary>
    /// Working copy of the custom popup layout; the Customize dialog replaces it and SaveTo stores
    /// it, so the stored settings stay untouched until a save.
    /// </summary>
    private PopupLayoutSettings layoutSettings;
    /// <summary>
    /// Container disposed in Dispose; may be null, which Dispose checks for.
    /// </summary>
    private IContainer components;
    private DevComponents.DotNetBar.Controls.Slider transparencySlider;
    private DevComponents.DotNetBar.Controls.Slider displayTimeSlider;
    private DevComponents.DotNetBar.Controls.ComboBoxEx popupSizeComboBox;
    private DevComponents.DotNetBar.Controls.Slider notifyAgainSlider;
    private DevComponents.DotNetBar.Controls.ComboBoxEx popupLocationComboBox;
    private DevComponents.DotNetBar.Controls.ComboBoxEx clickOpenComboBox;
    internal DevComponents.DotNetBar.LabelX displayTimeUnitLabel;
    internal DevComponents.DotNetBar.LabelX displayTimeLabel;
    internal DevComponents.DotNetBar.LabelX transparencyLabel;
    internal DevComponents.DotNetBar.LabelX transparencyUnitLabel;
    internal DevComponents.DotNetBar.LabelX notifyAgainLabel;
    internal DevComponents.DotNetBar.LabelX notifyAgainIntervalLabel;
    internal DevComponents.DotNetBar.Controls.CheckBoxX notifyAgainCheckBox;
    internal DevComponents.DotNetBar.LabelX popupLocationLabel;
    internal DevComponents.DotNetBar.Controls.CheckBoxX playSoundOnceCheckBox;
    internal DevComponents.DotNetBar.Controls.CheckBoxX scrollLockCheckBox;
    internal DevComponents.DotNetBar.LabelX clickOpenLabel;
    internal DevComponents.DotNetBar.Controls.CheckBoxX pauseOnReplyCheckBox;
    internal DevComponents.DotNetBar.LabelX scrollLockInfoLabel;
    private DevComponents.DotNetBar.SuperTooltip superTooltip;
    private DevComponents.DotNetBar.ButtonX customizeButton;
    internal DevComponents.DotNetBar.LabelX popupMenuSideLabel;
    private DevComponents.DotNetBar.Controls.ComboBoxEx popupMenuSideComboBox;
    internal DevComponents.DotNetBar.LabelX openInLabel;
    private DevComponents.DotNetBar.Controls.ComboBoxEx openInComboBox;
    internal DevComponents.DotNetBar.LabelX sortOrderLabel;
    private DevComponents.DotNetBar.Controls.ComboBoxEx sortOrderComboBox;
    internal DevComponents.DotNetBar.LabelX flyoutLabel;
    private DevComponents.Editors.IntegerInput itemsInput;
    internal DevComponents.DotNetBar.LabelX itemsLabel;
    internal DevComponents.DotNetBar.Controls.CheckBoxX showAccountsCheckBox;
    internal DevComponents.DotNetBar.Controls.CheckBoxX keepOpenCheckBox;
    internal DevComponents.DotNetBar.Controls.CheckBoxX disableWhenFullscreenCheckBox;
    internal DevComponents.DotNetBar.Controls.CheckBoxX soundOnlyCheckBox;
    public PopupSettingsPanel()
    {
        // Controls must exist before TranslateTexts and the binders can touch them, so this call
        // comes first.
        InitializeComponent();
        TranslateTexts();
        locationBinder = new ComboBinder<GmailNotifierPro.LocationType>(popupLocationComboBox,
            new[]
            {
                new GmailNotifierPro.ComboItem<GmailNotifierPro.LocationType>(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.PopupLocationTopLeft, false), GmailNotifierPro.LocationType.TopLeft),
                new GmailNotifierPro.ComboItem<GmailNotifierPro.LocationType>(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.PopupLocationTopRight, false), GmailNotifierPro.LocationType.TopRight),
                new GmailNotifierPro.ComboItem<GmailNotifierPro.LocationType>(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.PopupLocationBottomLeft, false), GmailNotifierPro.LocationType.BottomLeft),
                new GmailNotifierPro.ComboItem<GmailNotifierPro.LocationType>(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.PopupLocationBottomRight, false), GmailNotifierPro.LocationType.BottomRight),
                new GmailNotifierPro.ComboItem<GmailNotifierPro.LocationType>(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.PopupLocationUserDefined, false), GmailNotifierPro.LocationType.Custom)
            });
        sizeBinder = new ComboBinder<GmailNotifierPro.PopupSize>(popupSizeComboBox,
            new[]
            {
                new GmailNotifierPro.ComboItem<GmailNotifierPro.PopupSize>(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.PopupSizeFull, false), GmailNotifierPro.PopupSize.Full),
                new GmailNotifierPro.ComboItem<GmailNotifierPro.PopupSize>(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.PopupSizeCompact, false), GmailNotifierPro.PopupSize.Compact),
                new GmailNotifierPro.ComboItem<GmailNotifierPro.PopupSize>(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.Custom, false), GmailNotifierPro.PopupSize.Custom)
            });
        clickOpenBinder = new ComboBinder<GmailNotifierPro.PopupClickOpen>(clickOpenComboBox,
            new[]
            {
                new GmailNotifierPro.ComboItem<GmailNotifierPro.PopupClickOpen>(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.Disabled, false), GmailNotifierPro.PopupClickOpen.Disabled),
                new GmailNotifierPro.ComboItem<GmailNotifierPro.PopupClickOpen>(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.SingleClick, false), GmailNotifierPro.PopupClickOpen.Single),
                new GmailNotifierPro.ComboItem<GmailNotifierPro.PopupClickOpen>(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.DoubleClick, false), GmailNotifierPro.PopupClickOpen.Double)
            });
        // Only two targets are offered, and the second label is the application name from
        // BrandingManager rather than a translated string.
        openInBinder = new ComboBinder<GmailNotifierPro.OpenIn>(openInComboBox,
            new[]
            {
                new GmailNotifierPro.ComboItem<GmailNotifierPro.OpenIn>(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.WebBrowser, false), GmailNotifierPro.OpenIn.WebBrowser),
                new GmailNotifierPro.ComboItem<GmailNotifierPro.OpenIn>(BrandingManager.GetAppName(), GmailNotifierPro.OpenIn.GmailNotifierPro)
            });
        menuSideBinder = new ComboBinder<GmailNotifierPro.PopupMenuSide>(popupMenuSideComboBox,
            new[]
            {
                new GmailNotifierPro.ComboItem<GmailNotifierPro.PopupMenuSide>(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.Default, false), GmailNotifierPro.PopupMenuSide.Default),
                new GmailNotifierPro.ComboItem<GmailNotifierPro.PopupMenuSide>(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.SideLeft, false), GmailNotifierPro.PopupMenuSide.Left),
                new GmailNotifierPro.ComboItem<GmailNotifierPro.PopupMenuSide>(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.SideRight, false), GmailNotifierPro.PopupMenuSide.Right),
                new GmailNotifierPro.ComboItem<GmailNotifierPro.PopupMenuSide>(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.SideTop, false), GmailNotifierPro.PopupMenuSide.Top),
                new GmailNotifierPro.ComboItem<GmailNotifierPro.PopupMenuSide>(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.SideBottom, false), GmailNotifierPro.PopupMenuSide.Bottom)
            });
        // Items are listed with true first, so "oldest first" appears at the top of the drop-down.
        sortOrderBinder = new ComboBinder<bool>(sortOrderComboBox,
            new[]
            {
                new GmailNotifierPro.ComboItem<bool>(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.SortOldFirst, false), true),
                new GmailNotifierPro.ComboItem<bool>(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.SortNewFirst, false), false)
            });
        // Cloned so that edits made in the layout editor do not reach the live configuration
        // before the page is saved.
        layoutSettings = GmailNotifierPro.GNconfig.Data.PreferencesPopup.CustomLayoutSettings.Clone();
    }
    private void TranslateTexts()
    {
        // Applies the generic translations first, then overrides the texts of controls that need
        // explicitly translated strings, including the scroll-lock tooltip header and body.
        ResourceLocalizer.ApplyControlTranslations(this);
        customizeButton.Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.Customize, false) + StringDecoder.Decode(-870389218);
        flyoutLabel.Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.Flyout, false);
        showAccountsCheckBox.Text = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.ShowAccounts, false);
        ((DevComponents.DotNetBar.SuperTooltipInfo) superTooltip.SuperTooltipInfoTable[scrollLockInfoLabel]).HeaderText = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.ToolTipScrollLockInfo, false);
        ((DevComponents.DotNetBar.SuperTooltipInfo) superTooltip.SuperTooltipInfoTable[scrollLockInfoLabel]).BodyText = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.ToolTipScrollLockInfoText, false);
    }
    /// <summary>
    /// Loads every control from GNconfig.Data, then recomputes enabled states and captions, because
    /// setting a value that equals the current one raises no change event.
    /// </summary>
    public override void __nadec2665acf062a7df973967()
    {
        displayTimeSlider.Value = GmailNotifierPro.GNconfig.Data.PreferencesPopup.DisplayTime;
        transparencySlider.Value = GmailNotifierPro.GNconfig.Data.PreferencesPopup.TransparancyNext;
        // An interval of 0 means "notify again" is off; any other value turns it on and is shown
        // on the slider.
        notifyAgainCheckBox.Checked = GmailNotifierPro.GNconfig.Data.PreferencesPopup.NotifyAgainInterval != 0;
        // The slider range is 300 to 86400, so 0 cannot be shown on it. When the feature is off,
        // the slider is parked at 7200 so that re-enabling starts from that value. For example, a
        // stored 0 gives an unchecked box with the slider at 7200, while a stored 1800 gives a
        // checked box with the slider at 1800.
        if (GmailNotifierPro.GNconfig.Data.PreferencesPopup.NotifyAgainInterval == 0)
        {
            notifyAgainSlider.Value = 7200;
        }
        else
        {
            notifyAgainSlider.Value = GmailNotifierPro.GNconfig.Data.PreferencesPopup.NotifyAgainInterval;
        }
        keepOpenCheckBox.Checked = GmailNotifierPro.GNconfig.Data.PreferencesPopup.KeepOpen;
        soundOnlyCheckBox.Checked = GmailNotifierPro.GNconfig.Data.PreferencesPopup.SoundOnly;
        sizeBinder.SelectValue(GmailNotifierPro.GNconfig.Data.PreferencesPopup.PopupSize);
        locationBinder.SelectValue(GmailNotifierPro.GNconfig.Data.PreferencesPopup.LocationType);
        clickOpenBinder.SelectValue(GmailNotifierPro.GNconfig.Data.PreferencesPopup.ClickOpen);
        openInBinder.SelectValue(GmailNotifierPro.GNconfig.Data.PreferencesPopup.OpenIn);
        menuSideBinder.SelectValue(GmailNotifierPro.GNconfig.Data.PreferencesPopup.PopupMenuSide);
        sortOrderBinder.SelectValue(GmailNotifierPro.GNconfig.Data.NotifyOldestFirst);
        playSoundOnceCheckBox.Checked = GmailNotifierPro.GNconfig.Data.PreferencesPopup.PlaySoundOnce;
        scrollLockCheckBox.Checked = GmailNotifierPro.GNconfig.Data.BlinkScrollLock;
        pauseOnReplyCheckBox.Checked = GmailNotifierPro.GNconfig.Data.PreferencesPopup.PauseOnReply;
        disableWhenFullscreenCheckBox.Checked = GmailNotifierPro.GNconfig.Data.PreferencesPopup.DisableWhenFullscreen;
        ((Control) notifyAgainSlider).Text = MessageDialogs.FormatInterval(notifyAgainSlider.Value);
        ((Control) displayTimeSlider).Text = MessageDialogs.FormatInterval(displayTimeSlider.Value);
        ((Control) transparencySlider).Text = transparencySlider.Value + StringDecoder.Decode(-870423512);
        // The check box shows the inverse of HideAccounts.
        showAccountsCheckBox.Checked = !GmailNotifierPro.GNconfig.Data.FlyoutSettings.HideAccounts;
        // itemsInput accepts 5 to 50.
        itemsInput.Value = GmailNotifierPro.GNconfig.Data.FlyoutSettings.Items;
        UpdateEnabledState();
        UpdateCustomizeButton();
        UpdateScrollLockIcon();
    }
    /// <summary>
    /// Writes the panel state back to the configuration. The popup preferences go through SaveTo,
    /// and the remaining values live directly on GNconfig.Data or FlyoutSettings.
    /// </summary>
    public override void PrepareDisplay()
    {
        SaveTo(GmailNotifierPro.GNconfig.Data.PreferencesPopup);
        // Inverted back, the reverse of the load step.
        GmailNotifierPro.GNconfig.Data.FlyoutSettings.HideAccounts = !showAccountsCheckBox.Checked;
        GmailNotifierPro.GNconfig.Data.FlyoutSettings.Items = itemsInput.Value;
        GmailNotifierPro.GNconfig.Data.BlinkScrollLock = scrollLockCheckBox.Checked;
        GmailNotifierPro.GNconfig.Data.NotifyOldestFirst = sortOrderBinder.GetSelectedValue();
    }
    /// <summary>
    /// Copies the control values into the given preferences object, including the working layout
    /// clone.
    /// </summary>
    private void SaveTo(PreferencesPopup preferences)
    {
        preferences.DisplayTime = displayTimeSlider.Value;
        preferences.KeepOpen = keepOpenCheckBox.Checked;
        preferences.TransparancyNext = transparencySlider.Value;
        // Reverses the load rule: an unchecked box stores 0 whatever the slider shows, and a
        // checked box stores the slider value (at least 300).
        if (notifyAgainCheckBox.Checked)
        {
            preferences.NotifyAgainInterval = notifyAgainSlider.Value;
        }
        else
        {
            preferences.NotifyAgainInterval = 0;
        }
        preferences.SoundOnly = soundOnlyCheckBox.Checked;
        preferences.LocationType = locationBinder.GetSelectedValue();
        preferences.PopupSize = sizeBinder.GetSelectedValue();
        preferences.ClickOpen = clickOpenBinder.GetSelectedValue();
        preferences.OpenIn = openInBinder.GetSelectedValue();
        preferences.PopupMenuSide = menuSideBinder.GetSelectedValue();
        preferences.PlaySoundOnce = playSoundOnceCheckBox.Checked;
        preferences.PauseOnReply = pauseOnReplyCheckBox.Checked;
        GmailNotifierPro.GNconfig.Data.PreferencesPopup.DisableWhenFullscreen = disableWhenFullscreenCheckBox.Checked;
        // Stores the reference held by this panel. Later Customize sessions edit a fresh clone and
        // replace the field, so this stored object is not changed in place.
        preferences.CustomLayoutSettings = layoutSettings;
    }
    /// <summary>
    /// The interval label and slider follow the "notify again" box. The display time is disabled
    /// while the popup is kept open, since a display duration has no effect then.
    /// </summary>
    private void UpdateEnabledState()
    {
        notifyAgainIntervalLabel.Enabled = notifyAgainCheckBox.Checked;
        notifyAgainSlider.Enabled = notifyAgainCheckBox.Checked;
        displayTimeSlider.Enabled = !keepOpenCheckBox.Checked;
    }
    /// <summary>
    /// The layout editor is only offered when the size combo selects PopupSize.Custom; it runs on
    /// load and on each selection change.
    /// </summary>
    private void UpdateCustomizeButton()
    {
        customizeButton.Enabled = (sizeBinder.GetSelectedValue() == GmailNotifierPro.PopupSize.Custom);
    }
    private void OnScrollLockCheckedChanged(object sender, System.EventArgs args)
    {
        UpdateScrollLockIcon();
    }
    /// <summary>
    /// Swaps the info label's icon so it reflects whether scroll-lock blinking is checked; the
    /// designer starts it with the unchecked image.
    /// </summary>
    private void UpdateScrollLockIcon()
    {
        if (scrollLockCheckBox.Checked)
        {
            scrollLockInfoLabel.Image = (Image) ImageResources.ResourceBitmap169();
            return;
        }
        scrollLockInfoLabel.Image = (Image) ImageResources.ResourceBitmap089();
    }
    /// <summary>
    /// Shows the scroll-lock explanation when the box is unchecked at the time Click is handled.
    /// </summary>
    private void OnScrollLockClick(object sender, System.EventArgs args)
    {
        if (!scrollLockCheckBox.Checked)
        {
            MessageDialogs.ShowInformation(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.ToolTipScrollLockInfoText, false), null);
        }
    }
    /// <summary>
    /// Keep-open affects the display-time slider, so the shared enable logic is re-run.
    /// </summary>
    private void OnKeepOpenCheckedChanged(object sender, System.EventArgs args)
    {
        UpdateEnabledState();
    }
    /// <summary>
    /// Disposes the component container when it exists, then lets the base control release the
    /// child controls.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// Designer-style setup. It creates each control, applies its resources and name, and sets the
    /// ranges: display time 2 to 60 (default 8), notify-again 300 to 86400 in steps of 300 (default
    /// 7200), transparency up to 90 in steps of 10 (default 70), and items 5 to 50 (default 10). It
    /// also hooks the change handlers, and the Customize click handler edits a clone of
    /// layoutSettings, keeping the result only when the dialog returns OK. Layout is suspended and
    /// itemsInput is wrapped in BeginInit/EndInit so these properties are applied as one batch.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PopupSettingsPanel));
        superTooltip = new DevComponents.DotNetBar.SuperTooltip();
        scrollLockInfoLabel = new DevComponents.DotNetBar.LabelX();
        disableWhenFullscreenCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
        keepOpenCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
        showAccountsCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
        itemsLabel = new DevComponents.DotNetBar.LabelX();
        itemsInput = new DevComponents.Editors.IntegerInput();
        notifyAgainCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
        notifyAgainIntervalLabel = new DevComponents.DotNetBar.LabelX();
        notifyAgainSlider = new DevComponents.DotNetBar.Controls.Slider();
        notifyAgainLabel = new DevComponents.DotNetBar.LabelX();
        popupSizeComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
        displayTimeLabel = new DevComponents.DotNetBar.LabelX();
        displayTimeSlider = new DevComponents.DotNetBar.Controls.Slider();
        displayTimeUnitLabel = new DevComponents.DotNetBar.LabelX();
        transparencyUnitLabel = new DevComponents.DotNetBar.LabelX();
        transparencySlider = new DevComponents.DotNetBar.Controls.Slider();
        transparencyLabel = new DevComponents.DotNetBar.LabelX();
        popupLocationLabel = new DevComponents.DotNetBar.LabelX();
        popupLocationComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
        playSoundOnceCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
        scrollLockCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
        clickOpenLabel = new DevComponents.DotNetBar.LabelX();
        clickOpenComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
        pauseOnReplyCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
        customizeButton = new DevComponents.DotNetBar.ButtonX();
        popupMenuSideLabel = new DevComponents.DotNetBar.LabelX();
        popupMenuSideComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
        openInLabel = new DevComponents.DotNetBar.LabelX();
        openInComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
        sortOrderLabel = new DevComponents.DotNetBar.LabelX();
        sortOrderComboBox = new DevComponents.DotNetBar.Controls.ComboBoxEx();
        flyoutLabel = new DevComponents.DotNetBar.LabelX();
        soundOnlyCheckBox = new DevComponents.DotNetBar.Controls.CheckBoxX();
        ((System.ComponentModel.ISupportInitialize) itemsInput).BeginInit();
        this.SuspendLayout();
        superTooltip.HoverDelayMultiplier = 0;
        superTooltip.LicenseKey = StringDecoder.Decode(-870413251);
        resources.ApplyResources(scrollLockInfoLabel, StringDecoder.Decode(-870409814));
        scrollLockInfoLabel.BackgroundStyle.Class = GmailNotifierPro.Properties.LStrings.ToolTipScheduleInfoText;
        scrollLockInfoLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        scrollLockInfoLabel.Image = (Image) ImageResources.ResourceBitmap089();
        scrollLockInfoLabel.Name = StringDecoder.Decode(-870409814);
        superTooltip.SetSuperTooltip(scrollLockInfoLabel, new DevComponents.DotNetBar.SuperTooltipInfo(ResourceStrings.GetText41(), ResourceStrings.GetText41(), ResourceStrings.GetText41(), (Image) resources.GetObject(StringDecoder.Decode(-870409772)), (Image) resources.GetObject(StringDecoder.Decode(-870409741)), (DevComponents.DotNetBar.eTooltipColor) resources.GetObject(StringDecoder.Decode(-870409745)), (bool) resources.GetObject(StringDecoder.Decode(-870423472)), (bool) resources.GetObject(StringDecoder.Decode(-870423476)), (System.Drawing.Size) resources.GetObject(StringDecoder.Decode(-870423448))));
        disableWhenFullscreenCheckBox.BackgroundStyle.Class = StringDecoder.Decode(-870409709);
        disableWhenFullscreenCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        disableWhenFullscreenCheckBox.FocusCuesEnabled = false;
        resources.ApplyResources(disableWhenFullscreenCheckBox, StringDecoder.Decode(-870423420));
        disableWhenFullscreenCheckBox.Name = StringDecoder.Decode(-870423420);
        disableWhenFullscreenCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        keepOpenCheckBox.BackgroundStyle.Class = StringDecoder.Decode(-870409709);
        keepOpenCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        keepOpenCheckBox.FocusCuesEnabled = false;
        resources.ApplyResources(keepOpenCheckBox, StringDecoder.Decode(-870423385));
        keepOpenCheckBox.Name = StringDecoder.Decode(-870423385);
        keepOpenCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        keepOpenCheckBox.CheckedChanged += new System.EventHandler(OnKeepOpenCheckedChanged);
        showAccountsCheckBox.BackgroundStyle.Class = StringDecoder.Decode(-870409709);
        showAccountsCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        showAccountsCheckBox.FocusCuesEnabled = false;
        resources.ApplyResources(showAccountsCheckBox, StringDecoder.Decode(-870423339));
        showAccountsCheckBox.Name = StringDecoder.Decode(-870423339);
        showAccountsCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        itemsLabel.BackColor = System.Drawing.Color.Transparent;
        itemsLabel.BackgroundStyle.Class = StringDecoder.Decode(-870409709);
        itemsLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        resources.ApplyResources(itemsLabel, StringDecoder.Decode(-870423311));
        itemsLabel.Name = StringDecoder.Decode(-870423311);
        itemsInput.BackgroundStyle.Class = StringDecoder.Decode(-870412422);
        itemsInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        itemsInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
        resources.ApplyResources(itemsInput, StringDecoder.Decode(-870423318));
        itemsInput.MaxValue = 50;
        itemsInput.MinValue = 5;
        itemsInput.Name = StringDecoder.Decode(-870423318);
        itemsInput.ShowUpDown = true;
        itemsInput.Value = 10;
        notifyAgainCheckBox.BackgroundStyle.Class = StringDecoder.Decode(-870409709);
        notifyAgainCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        notifyAgainCheckBox.FocusCuesEnabled = false;
        resources.ApplyResources(notifyAgainCheckBox, StringDecoder.Decode(-870423266));
        notifyAgainCheckBox.Name = StringDecoder.Decode(-870423266);
        notifyAgainCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        notifyAgainCheckBox.CheckedChanged += delegate(object sender, System.EventArgs args)
        {
            UpdateEnabledState();
        };
        notifyAgainIntervalLabel.BackColor = System.Drawing.Color.Transparent;
        notifyAgainIntervalLabel.BackgroundStyle.Class = StringDecoder.Decode(-870409709);
        notifyAgainIntervalLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        resources.ApplyResources(notifyAgainIntervalLabel, StringDecoder.Decode(-870423245));
        notifyAgainIntervalLabel.Name = StringDecoder.Decode(-870423245);
        notifyAgainSlider.BackColor = System.Drawing.Color.Transparent;
        notifyAgainSlider.BackgroundStyle.Class = StringDecoder.Decode(-870409709);
        notifyAgainSlider.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        notifyAgainSlider.FocusCuesEnabled = false;
        notifyAgainSlider.LabelWidth = 70;
        resources.ApplyResources(notifyAgainSlider, StringDecoder.Decode(-870423260));
        notifyAgainSlider.Maximum = 86400;
        notifyAgainSlider.Minimum = 300;
        notifyAgainSlider.Name = StringDecoder.Decode(-870423260);
        notifyAgainSlider.Step = 300;
        notifyAgainSlider.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        notifyAgainSlider.TrackMarker = false;
        notifyAgainSlider.Value = 7200;
        notifyAgainSlider.ValueChanged += delegate(object sender, System.EventArgs args)
        {
            ((Control) notifyAgainSlider).Text = MessageDialogs.FormatInterval(notifyAgainSlider.Value);
        };
        notifyAgainLabel.BackColor = System.Drawing.Color.Transparent;
        notifyAgainLabel.BackgroundStyle.Class = StringDecoder.Decode(-870409709);
        notifyAgainLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        resources.ApplyResources(notifyAgainLabel, StringDecoder.Decode(-870423204));
        notifyAgainLabel.Name = StringDecoder.Decode(-870423204);
        notifyAgainLabel.UseMnemonic = false;
        popupSizeComboBox.DisplayMember = StringDecoder.Decode(-870415333);
        popupSizeComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        popupSizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        popupSizeComboBox.FormattingEnabled = true;
        resources.ApplyResources(popupSizeComboBox, StringDecoder.Decode(-870423181));
        popupSizeComboBox.Name = StringDecoder.Decode(-870423181);
        popupSizeComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        popupSizeComboBox.SelectedIndexChanged += delegate(object sender, System.EventArgs args)
        {
            UpdateCustomizeButton();
        };
        displayTimeLabel.BackColor = System.Drawing.Color.Transparent;
        displayTimeLabel.BackgroundStyle.Class = StringDecoder.Decode(-870409709);
        displayTimeLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        resources.ApplyResources(displayTimeLabel, StringDecoder.Decode(-870423194));
        displayTimeLabel.Name = StringDecoder.Decode(-870423194);
        displayTimeSlider.BackColor = System.Drawing.Color.Transparent;
        displayTimeSlider.BackgroundStyle.Class = StringDecoder.Decode(-870409709);
        displayTimeSlider.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        displayTimeSlider.FocusCuesEnabled = false;
        displayTimeSlider.LabelWidth = 40;
        resources.ApplyResources(displayTimeSlider, StringDecoder.Decode(-870423143));
        displayTimeSlider.Maximum = 60;
        displayTimeSlider.Minimum = 2;
        displayTimeSlider.Name = StringDecoder.Decode(-870423143);
        displayTimeSlider.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        displayTimeSlider.TrackMarker = false;
        displayTimeSlider.Value = 8;
        displayTimeSlider.ValueChanged += delegate(object sender, System.EventArgs args)
        {
            ((Control) displayTimeSlider).Text = MessageDialogs.FormatInterval(displayTimeSlider.Value);
        };
        displayTimeUnitLabel.BackColor = System.Drawing.Color.Transparent;
        displayTimeUnitLabel.BackgroundStyle.Class = StringDecoder.Decode(-870409709);
        displayTimeUnitLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        resources.ApplyResources(displayTimeUnitLabel, StringDecoder.Decode(-870423119));
        displayTimeUnitLabel.Name = StringDecoder.Decode(-870423119);
        resources.ApplyResources(transparencyUnitLabel, StringDecoder.Decode(-870423130));
        transparencyUnitLabel.BackColor = System.Drawing.Color.FromArgb(240, 242, 248);
        transparencyUnitLabel.BackgroundStyle.Class = StringDecoder.Decode(-870409709);
        transparencyUnitLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        transparencyUnitLabel.ForeColor = System.Drawing.Color.DarkSlateGray;
        transparencyUnitLabel.Name = StringDecoder.Decode(-870423130);
        transparencyUnitLabel.PaddingLeft = 6;
        transparencySlider.BackColor = System.Drawing.Color.Transparent;
        transparencySlider.BackgroundStyle.Class = StringDecoder.Decode(-870409709);
        transparencySlider.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        transparencySlider.FocusCuesEnabled = false;
        transparencySlider.LabelWidth = 35;
        resources.ApplyResources(transparencySlider, StringDecoder.Decode(-870423087));
        transparencySlider.Maximum = 90;
        transparencySlider.Name = StringDecoder.Decode(-870423087);
        transparencySlider.Step = 10;
        transparencySlider.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        transparencySlider.TrackMarker = false;
        transparencySlider.Value = 70;
        transparencySlider.ValueChanged += delegate(object sender, System.EventArgs args)
        {
            ((Control) transparencySlider).Text = transparencySlider.Value + StringDecoder.Decode(-870423512);
        };
        resources.ApplyResources(transparencyLabel, StringDecoder.Decode(-870423054));
        transparencyLabel.BackColor = System.Drawing.Color.FromArgb(240, 242, 248);
        transparencyLabel.BackgroundStyle.Class = StringDecoder.Decode(-870409709);
        transparencyLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        transparencyLabel.ForeColor = System.Drawing.Color.DarkSlateGray;
        transparencyLabel.Name = StringDecoder.Decode(-870423054);
        transparencyLabel.PaddingLeft = 6;
        popupLocationLabel.BackColor = System.Drawing.Color.Transparent;
        popupLocationLabel.BackgroundStyle.Class = StringDecoder.Decode(-870409709);
        popupLocationLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        resources.ApplyResources(popupLocationLabel, StringDecoder.Decode(-870423043));
        popupLocationLabel.Name = StringDecoder.Decode(-870423043);
        popupLocationComboBox.DisplayMember = StringDecoder.Decode(-870415333);
        popupLocationComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        popupLocationComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        popupLocationComboBox.FormattingEnabled = true;
        resources.ApplyResources(popupLocationComboBox, StringDecoder.Decode(-870417900));
        popupLocationComboBox.Name = StringDecoder.Decode(-870417900);
        popupLocationComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        playSoundOnceCheckBox.BackgroundStyle.Class = StringDecoder.Decode(-870409709);
        playSoundOnceCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        playSoundOnceCheckBox.FocusCuesEnabled = false;
        resources.ApplyResources(playSoundOnceCheckBox, StringDecoder.Decode(-870417910));
        playSoundOnceCheckBox.Name = StringDecoder.Decode(-870417910);
        playSoundOnceCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        scrollLockCheckBox.BackgroundStyle.Class = StringDecoder.Decode(-870409709);
        scrollLockCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        scrollLockCheckBox.FocusCuesEnabled = false;
        resources.ApplyResources(scrollLockCheckBox, StringDecoder.Decode(-870417859));
        scrollLockCheckBox.Name = StringDecoder.Decode(-870417859);
        scrollLockCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        scrollLockCheckBox.CheckedChanged += new System.EventHandler(OnScrollLockCheckedChanged);
        scrollLockCheckBox.Click += new System.EventHandler(OnScrollLockClick);
        clickOpenLabel.BackColor = System.Drawing.Color.Transparent;
        clickOpenLabel.BackgroundStyle.Class = StringDecoder.Decode(-870409709);
        clickOpenLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        resources.ApplyResources(clickOpenLabel, StringDecoder.Decode(-870417839));
        clickOpenLabel.Name = StringDecoder.Decode(-870417839);
        clickOpenComboBox.DisplayMember = StringDecoder.Decode(-870415333);
        clickOpenComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        clickOpenComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        clickOpenComboBox.FormattingEnabled = true;
        resources.ApplyResources(clickOpenComboBox, StringDecoder.Decode(-870417848));
        clickOpenComboBox.Name = StringDecoder.Decode(-870417848);
        clickOpenComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        pauseOnReplyCheckBox.BackgroundStyle.Class = StringDecoder.Decode(-870409709);
        pauseOnReplyCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        pauseOnReplyCheckBox.FocusCuesEnabled = false;
        resources.ApplyResources(pauseOnReplyCheckBox, StringDecoder.Decode(-870417821));
        pauseOnReplyCheckBox.Name = StringDecoder.Decode(-870417821);
        pauseOnReplyCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        customizeButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        customizeButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
        resources.ApplyResources(customizeButton, StringDecoder.Decode(-870414847));
        customizeButton.Name = StringDecoder.Decode(-870414847);
        customizeButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        customizeButton.Click += delegate(object sender, System.EventArgs args)
        {
            LayoutEditor editor = new LayoutEditor(layoutSettings.Clone());
            if (NotifierPageDialog.ShowPageDialog(((ContainerControl) GetAttachedContext()).ParentForm, editor, true, true, true) == DialogResult.OK)
            {
                layoutSettings = editor.GetLayoutSettings();
            }
        };
        popupMenuSideLabel.BackColor = System.Drawing.Color.Transparent;
        popupMenuSideLabel.BackgroundStyle.Class = StringDecoder.Decode(-870409709);
        popupMenuSideLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        resources.ApplyResources(popupMenuSideLabel, StringDecoder.Decode(-870417767));
        popupMenuSideLabel.Name = StringDecoder.Decode(-870417767);
        popupMenuSideComboBox.DisplayMember = StringDecoder.Decode(-870415333);
        popupMenuSideComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        popupMenuSideComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        popupMenuSideComboBox.FormattingEnabled = true;
        resources.ApplyResources(popupMenuSideComboBox, StringDecoder.Decode(-870417744));
        popupMenuSideComboBox.Name = StringDecoder.Decode(-870417744);
        popupMenuSideComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        openInLabel.BackColor = System.Drawing.Color.Transparent;
        openInLabel.BackgroundStyle.Class = StringDecoder.Decode(-870409709);
        openInLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        resources.ApplyResources(openInLabel, StringDecoder.Decode(-870417749));
        openInLabel.Name = StringDecoder.Decode(-870417749);
        openInComboBox.DisplayMember = StringDecoder.Decode(-870415333);
        openInComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        openInComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        openInComboBox.FormattingEnabled = true;
        resources.ApplyResources(openInComboBox, StringDecoder.Decode(-870417700));
        openInComboBox.Name = StringDecoder.Decode(-870417700);
        openInComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        sortOrderLabel.BackColor = System.Drawing.Color.Transparent;
        sortOrderLabel.BackgroundStyle.Class = StringDecoder.Decode(-870409709);
        sortOrderLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        resources.ApplyResources(sortOrderLabel, StringDecoder.Decode(-870417679));
        sortOrderLabel.Name = StringDecoder.Decode(-870417679);
        sortOrderComboBox.DisplayMember = StringDecoder.Decode(-870415333);
        sortOrderComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
        sortOrderComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        sortOrderComboBox.FormattingEnabled = true;
        resources.ApplyResources(sortOrderComboBox, StringDecoder.Decode(-870417692));
        sortOrderComboBox.Name = StringDecoder.Decode(-870417692);
        sortOrderComboBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        resources.ApplyResources(flyoutLabel, StringDecoder.Decode(-870417637));
        flyoutLabel.BackColor = System.Drawing.Color.FromArgb(240, 242, 248);
        flyoutLabel.BackgroundStyle.Class = StringDecoder.Decode(-870409709);
        flyoutLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        flyoutLabel.ForeColor = System.Drawing.Color.DarkSlateGray;
        flyoutLabel.Name = StringDecoder.Decode(-870417637);
        flyoutLabel.PaddingLeft = 6;
        soundOnlyCheckBox.BackgroundStyle.Class = StringDecoder.Decode(-870409709);
        soundOnlyCheckBox.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
        soundOnlyCheckBox.FocusCuesEnabled = false;
        resources.ApplyResources(soundOnlyCheckBox, StringDecoder.Decode(-870417653));
        soundOnlyCheckBox.Name = StringDecoder.Decode(-870417653);
        soundOnlyCheckBox.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        resources.ApplyResources(this, StringDecoder.Decode(-870413125));
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(soundOnlyCheckBox);
        this.Controls.Add(disableWhenFullscreenCheckBox);
        this.Controls.Add(keepOpenCheckBox);
        this.Controls.Add(showAccountsCheckBox);
        this.Controls.Add(itemsLabel);
        this.Controls.Add(itemsInput);
        this.Controls.Add(flyoutLabel);
        this.Controls.Add(sortOrderLabel);
        this.Controls.Add(sortOrderComboBox);
        this.Controls.Add(openInLabel);
        this.Controls.Add(openInComboBox);
        this.Controls.Add(popupMenuSideLabel);
        this.Controls.Add(popupMenuSideComboBox);
        this.Controls.Add(customizeButton);
        this.Controls.Add(scrollLockInfoLabel);
        this.Controls.Add(pauseOnReplyCheckBox);
        this.Controls.Add(clickOpenLabel);
        this.Controls.Add(clickOpenComboBox);
        this.Controls.Add(scrollLockCheckBox);
        this.Controls.Add(playSoundOnceCheckBox);
        this.Controls.Add(popupLocationLabel);
        this.Controls.Add(popupLocationComboBox);
        this.Controls.Add(notifyAgainCheckBox);
        this.Controls.Add(notifyAgainIntervalLabel);
        this.Controls.Add(notifyAgainSlider);
        this.Controls.Add(notifyAgainLabel);
        this.Controls.Add(popupSizeComboBox);
        this.Controls.Add(displayTimeLabel);
        this.Controls.Add(displayTimeSlider);
        this.Controls.Add(displayTimeUnitLabel);
        this.Controls.Add(transparencyUnitLabel);
        this.Controls.Add(transparencySlider);
        this.Controls.Add(transparencyLabel);
        this.Name = StringDecoder.Decode(-870385728);
        ((System.ComponentModel.ISupportInitialize) itemsInput).EndInit();
        this.ResumeLayout(false);
    }
}
