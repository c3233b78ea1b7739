/*
 * A user control for editing one feed account. The constructor copies a FeedAccount into the
 * controls: it fills the language and topic combos from two string tables and the theme combo with
 * rendered previews. It then calls UpdateComponentStatus so that only the inputs that apply are
 * enabled. The control never writes back to the account; callers read the edited values through
 * the getter methods, and IsPresentable validates them first. Every checkbox handler re-runs
 * UpdateComponentStatus, and the test button checks a temporary account built from the current
 * inputs.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

internal sealed class EditFeedAccountForm : BaseUserControl
{
	/// <summary>
	/// The account being edited. Its ID is left out of the description uniqueness check, and its
	/// AccountType is copied into the test account.
	/// </summary>
	private FeedAccount _Account;
	private AccountManager _AccountManager;
	private ThemeProvider _ThemeManager;
	private ComboBinder<string> _NewsLanguageList;
	private ComboBinder<string> _NewsTopicList;
	private System.ComponentModel.IContainer components;
	private DevComponents.DotNetBar.Controls.ComboBoxEx _Theme;
	private DevComponents.DotNetBar.Controls.TextBoxX _Description;
	private DevComponents.DotNetBar.Controls.TextBoxX _URL;
	private DevComponents.DotNetBar.Controls.ComboBoxEx _NewsLanguage;
	private DevComponents.DotNetBar.Controls.ComboBoxEx _NewsTopic;
	private DevComponents.DotNetBar.SuperTooltip _ToolTip;
	private DevComponents.DotNetBar.LabelX _GoogleNewsToolTipIcon;
	internal DevComponents.DotNetBar.LabelX optionalSettingsLabel;
	internal DevComponents.DotNetBar.LabelX secondaryHeaderLabel;
	internal DevComponents.DotNetBar.LabelX themeLabel;
	internal DevComponents.DotNetBar.Controls.CheckBoxX enabledCheck;
	internal DevComponents.DotNetBar.ButtonX testSettingsButton;
	internal DevComponents.DotNetBar.LabelX descriptionLabel;
	internal DevComponents.DotNetBar.LabelX _URLLabel;
	internal DevComponents.DotNetBar.Controls.CheckBoxX rssCheck;
	internal DevComponents.DotNetBar.Controls.CheckBoxX googleNewsCheck;
	internal DevComponents.DotNetBar.LabelX newsSectionLabel;
	internal DevComponents.DotNetBar.LabelX languageLabel;
	internal DevComponents.DotNetBar.LabelX topicLabel;
	private DevComponents.Editors.IntegerInput _UpdateInterval;
	internal DevComponents.DotNetBar.Controls.CheckBoxX customIntervalCheck;
	internal DevComponents.DotNetBar.Controls.CheckBoxX notificationsCheck;
	internal DevComponents.DotNetBar.Controls.CheckBoxX notificationAreaCheck;
	internal DevComponents.DotNetBar.Controls.CheckBoxX totalUnreadCheck;

	public EditFeedAccountForm(FeedAccount other) : base()
	{
		InitializeComponent();
		InitializeTextResources();
		_AccountManager = MainApplicationContext.GetInstance().GetAlertManager();
		_ThemeManager = MainApplicationContext.GetInstance().GetHotkeyManager();
		_Account = other;

		List<ComboItem<string>> newsLanguages = new List<ComboItem<string>>();
		foreach (var item in StringTables.PrimaryTable)
		{
			newsLanguages.Add(new ComboItem<string>(item.Key, item.Value));
		}

		_NewsLanguageList = new ComboBinder<string>(_NewsLanguage, newsLanguages.ToArray());

		// A null or empty language falls back to a fixed default value instead of leaving the
		// combo without a selection.
		if (!string.IsNullOrEmpty(other.NewsLanguage))
		{
			_NewsLanguageList.SelectValue(other.NewsLanguage);
		}
		else
		{
			_NewsLanguageList.SelectValue(StringDecoder.Decode(-870400162));
		}

		List<ComboItem<string>> newsTopics = new List<ComboItem<string>>();
		foreach (var item in StringTables.SecondaryTable)
		{
			newsTopics.Add(new ComboItem<string>(item.Key, item.Value));
		}

		_NewsTopicList = new ComboBinder<string>(_NewsTopic, newsTopics.ToArray());

		if (!string.IsNullOrEmpty(other.NewsTopic))
		{
			_NewsTopicList.SelectValue(other.NewsTopic);
		}
		else
		{
			// With no stored topic, the entry whose value is the empty string is selected.
			_NewsTopicList.SelectValue(string.Empty);
		}

		_Description.Text = other.Description;
		rssCheck.Checked = (other.FeedType == FeedType.RSS);
		googleNewsCheck.Checked = (other.FeedType == FeedType.GoogleNews);
		// The URL box is filled only for RSS feeds; for Google News it keeps whatever
		// InitializeComponent gave it.
		if (other.FeedType == FeedType.RSS)
		{
			_URL.Text = other.URL;
		}

		enabledCheck.Checked = other.Enabled;
		notificationsCheck.Checked = !other.DisableNotifications;
		customIntervalCheck.Checked = other.UseCustomUpdateInterval;
		// The account stores seconds but the input edits minutes, and the division truncates. For
		// example, 150 seconds shows as 2, and GetUpdateIntervalSeconds then returns 120.
		_UpdateInterval.Value = other.UpdateInterval / 60;
		notificationAreaCheck.Checked = other.ShowInNotificationArea;
		totalUnreadCheck.Checked = other.IncludeInTotalUnreadCount;
	
		_Theme.Items.Clear();

		// Stays 0 when no theme ID matches, so the first sorted theme is selected by default.
		int selectedIndex = 0;
		foreach (var item in _ThemeManager.GetEditThemesSorted())
		{
			DevComponents.Editors.ComboItem citem = new DevComponents.Editors.ComboItem(item.Name);
			citem.Tag = item;
			citem.Image = _ThemeManager.RenderThemePreview(item, 12, 16);
			_Theme.Items.Add(citem);
			if (other != null && other.ThemeID == item.ID)
			{
				selectedIndex = _Theme.Items.Count - 1;
			}
		}

		// Guards the empty-list case, where setting SelectedIndex to 0 would be out of range.
		if (_Theme.Items.Count > selectedIndex)
		{
			_Theme.SelectedIndex = selectedIndex;
		}

		// Must run last, because it reads the checkbox states that were set above.
		UpdateComponentStatus();
	}

	public string GetDescription()
	{
		return _Description.Text;
	}
	public string GetUrl()
	{
		return _URL.Text;
	}
	public bool IsEnabled()
	{
		return enabledCheck.Checked;
	}
	public bool AreNotificationsDisabled()
	{
		return !notificationsCheck.Checked;
	}
	public int GetThemeId()
	{
		// Reads the Theme object stored in the item's Tag by the constructor.
		return ((_Theme.SelectedItem as DevComponents.Editors.ComboItem).Tag as Theme).ID;
	}
	public FeedType GetFeedType()
	{
		// The two checks are radio-style, so anything other than RSS counts as Google News.
		return rssCheck.Checked ? FeedType.RSS : FeedType.GoogleNews;
	}
	public string GetNewsLanguage()
	{
		return _NewsLanguageList.GetSelectedValue();
	}
	public string GetNewsTopic()
	{
		return _NewsTopicList.GetSelectedValue();
	}
	public bool UsesCustomUpdateInterval()
	{
		return customIntervalCheck.Checked;
	}
	public int GetUpdateIntervalSeconds()
	{
		// Converts minutes back to seconds, for example 5 becomes 300.
		return _UpdateInterval.Value * 60;
	}
	public bool ShowsInNotificationArea()
	{
		return notificationAreaCheck.Checked;
	}
	public bool IncludedInTotalUnreadCount()
	{
		return totalUnreadCheck.Checked;
	}
	private void InitializeTextResources()
	{
		// Generic translations go first so that the explicit assignments below override them.
		ResourceLocalizer.ApplyControlTranslations(this);
		this.descriptionLabel.Text = ResourceLocalizer.Translate(LStrings.EditAccountDescription, false);
		this.enabledCheck.Text = ResourceLocalizer.Translate(LStrings.Enabled, false);
		this.notificationsCheck.Text = ResourceLocalizer.Translate(LStrings.EnableNotifications, false);
		this.themeLabel.Text = ResourceLocalizer.Translate(LStrings.EditAccountTheme, false);
		this.optionalSettingsLabel.Text = ResourceLocalizer.Translate(LStrings.EditAccountOptionalSettings, false);
		this.testSettingsButton.Text = ResourceLocalizer.Translate(LStrings.EditAccountTestSettings, false);
		this.googleNewsCheck.Text = ResourceStrings.GetText28();
		this.customIntervalCheck.Text = ResourceLocalizer.Translate(LStrings.CustomUpdateCheck, false);
		this.notificationAreaCheck.Text = ResourceLocalizer.Translate(LStrings.ShowAsAdditionalIconInNotificationArea, false);
		this.totalUnreadCheck.Text = ResourceLocalizer.Translate(LStrings.IncludeInTotalUnreadCount, false);

		// tooltips
		((DevComponents.DotNetBar.SuperTooltipInfo)this._ToolTip.SuperTooltipInfoTable[this._GoogleNewsToolTipIcon]).HeaderText = ResourceStrings.GetText28();
		((DevComponents.DotNetBar.SuperTooltipInfo)this._ToolTip.SuperTooltipInfoTable[this._GoogleNewsToolTipIcon]).BodyText = ResourceLocalizer.Translate(LStrings.ToolTipGoogleNewsText, false);
	}
	/// <summary>
	/// Returns false and shows an error dialog when the input is not acceptable. Required fields
	/// are checked first. A description made only of whitespace counts as empty, and the URL is
	/// required only for RSS. The uniqueness check runs only once the fields pass, and it uses the
	/// untrimmed text. With no account, exceptAccountID stays 0.
	/// </summary>
	public override bool IsPresentable()
	{
		bool result = true;

		int exceptAccountID = 0;

		if (_Account != null)
		{
			exceptAccountID = _Account.ID;
		}

		if (_Description.Text.Trim().Length == 0 || (_URL.Text.Trim().Length == 0 && rssCheck.Checked))
		{
			MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.ErrorNotAllFields, false), null);
			result = false;
		}
		else if (!_AccountManager.IsDescriptionUnique(_Description.Text, exceptAccountID))
		{
			MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.ErrorDescExists, false), null);
			result = false;
		}
		
		return result;
	}
	/// <summary>
	/// The URL box applies only to RSS, the language and topic combos only to Google News, and the
	/// interval input only to a custom interval. The notifications option is available only while
	/// the account is enabled.
	/// </summary>
	private void UpdateComponentStatus()
	{
		_URL.Enabled = rssCheck.Checked;
		_NewsLanguage.Enabled = googleNewsCheck.Checked;
		_NewsTopic.Enabled = googleNewsCheck.Checked;
		_UpdateInterval.Enabled = customIntervalCheck.Checked;
		notificationsCheck.Enabled = enabledCheck.Checked;
	}
	private void FeedType_CheckedChanged(object sender, EventArgs e)
	{
		UpdateComponentStatus();
	}
	private void CustomInterval_CheckedChanged(object sender, EventArgs e)
	{
		UpdateComponentStatus();			
	}
	private void Enabled_CheckedChanged(object sender, EventArgs e)
	{
		UpdateComponentStatus();	
	}
	private void TestSettings_Click(object sender, EventArgs e)
	{
		// Only the account type, URL, feed type and news language are copied into the test
		// account. On failure, the status text for the returned result is appended to the error
		// message.
		AccountUpdateScheduler scheduler = MainApplicationContext.GetInstance().GetPopupNotifier();
		FeedType type = FeedType.RSS;
		if (googleNewsCheck.Checked)
		{
			type = FeedType.GoogleNews;
		}
		FeedAccount account = new FeedAccount { AccountType = _Account.AccountType, URL = _URL.Text, FeedType = type, NewsLanguage = _NewsLanguageList.GetSelectedValue() };

		AuthResult result = scheduler.GetCheckResult(account);

		if (result == AuthResult.OK)
		{
			MessageDialogs.ShowInformation(ResourceLocalizer.Translate(LStrings.AccountSettingsOK, false), null);
		}
		else
		{
			MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.AccountSettingsNOK, false) + ConnectionStatus2.GetStatusText(result), null);
		}
	}
	protected override void Dispose(bool disposing)
	{
		// components is disposed only on an explicit dispose and only if the designer created it.
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}
	/// <summary>
	/// Builds and lays out the controls and wires the CheckedChanged and Click handlers. The
	/// designer defaults are RSS selected, the interval input limited to 1–600 minutes with a value
	/// of 2, and the enabled, notification and unread checks all checked. The constructor then
	/// overwrites these defaults from the account. BeginInit and EndInit bracket the interval input
	/// so its range and value are applied together.
	/// </summary>
	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditFeedAccountForm));
		this._ToolTip = new DevComponents.DotNetBar.SuperTooltip();
		this._GoogleNewsToolTipIcon = new DevComponents.DotNetBar.LabelX();
		this.notificationAreaCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.notificationsCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.customIntervalCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this._UpdateInterval = new DevComponents.Editors.IntegerInput();
		this.optionalSettingsLabel = new DevComponents.DotNetBar.LabelX();
		this.secondaryHeaderLabel = new DevComponents.DotNetBar.LabelX();
		this.themeLabel = new DevComponents.DotNetBar.LabelX();
		this._Theme = new DevComponents.DotNetBar.Controls.ComboBoxEx();
		this.enabledCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.testSettingsButton = new DevComponents.DotNetBar.ButtonX();
		this.descriptionLabel = new DevComponents.DotNetBar.LabelX();
		this._Description = new DevComponents.DotNetBar.Controls.TextBoxX();
		this._URLLabel = new DevComponents.DotNetBar.LabelX();
		this._URL = new DevComponents.DotNetBar.Controls.TextBoxX();
		this.rssCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.googleNewsCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
		this.newsSectionLabel = new DevComponents.DotNetBar.LabelX();
		this._NewsLanguage = new DevComponents.DotNetBar.Controls.ComboBoxEx();
		this.languageLabel = new DevComponents.DotNetBar.LabelX();
		this.topicLabel = new DevComponents.DotNetBar.LabelX();
		this._NewsTopic = new DevComponents.DotNetBar.Controls.ComboBoxEx();
		this.totalUnreadCheck = new DevComponents.DotNetBar.Controls.CheckBoxX();
		((System.ComponentModel.ISupportInitialize)(this._UpdateInterval)).BeginInit();
		this.SuspendLayout();
		// 
		// _ToolTip
		// 
		resources.ApplyResources(this._ToolTip, StringDecoder.Decode(-870409009));
		this._ToolTip.HoverDelayMultiplier = 0;
		this._ToolTip.LicenseKey = StringDecoder.Decode(-870413251);
		// 
		// _GoogleNewsToolTipIcon
		// 
		this._GoogleNewsToolTipIcon.BackgroundStyle.Class = StringDecoder.Decode(-870412557);
		this._GoogleNewsToolTipIcon.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this._GoogleNewsToolTipIcon.Image = ImageResources.ResourceBitmap089();
		resources.ApplyResources(this._GoogleNewsToolTipIcon, StringDecoder.Decode(-870408990));
		this._GoogleNewsToolTipIcon.Name = StringDecoder.Decode(-870408990);
		this._ToolTip.SetSuperTooltip(this._GoogleNewsToolTipIcon, new DevComponents.DotNetBar.SuperTooltipInfo(
			resources.GetString(StringDecoder.Decode(-870408944)),
			resources.GetString(StringDecoder.Decode(-870408909)),
			resources.GetString(StringDecoder.Decode(-870408877)),
			ImageResources.ResourceBitmap089(),
			(System.Drawing.Image)resources.GetObject(StringDecoder.Decode(-870408845)),
			(DevComponents.DotNetBar.eTooltipColor)resources.GetObject(StringDecoder.Decode(-870408813)),
			(bool)resources.GetObject(StringDecoder.Decode(-870408781)),
			(bool)resources.GetObject(StringDecoder.Decode(-870408749)),
			(System.Drawing.Size)resources.GetObject(StringDecoder.Decode(-870408717))));
		// 
		// notificationAreaCheck
		// 
		this.notificationAreaCheck.BackgroundStyle.Class = LStrings.To;
		this.notificationAreaCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.notificationAreaCheck.Checked = true;
		this.notificationAreaCheck.CheckState = CheckState.Checked;
		this.notificationAreaCheck.CheckValue = StringDecoder.Decode(-870413010);
		this.notificationAreaCheck.FocusCuesEnabled = false;
		resources.ApplyResources(this.notificationAreaCheck, StringDecoder.Decode(-870412906));
		this.notificationAreaCheck.Name = StringDecoder.Decode(-870412906);
		this.notificationAreaCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		// 
		// notificationsCheck
		// 
		this.notificationsCheck.BackgroundStyle.Class = LStrings.To;
		this.notificationsCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.notificationsCheck.Checked = true;
		this.notificationsCheck.CheckState = CheckState.Checked;
		this.notificationsCheck.CheckValue = StringDecoder.Decode(-870413010);
		this.notificationsCheck.FocusCuesEnabled = false;
		resources.ApplyResources(this.notificationsCheck, StringDecoder.Decode(-870412857));
		this.notificationsCheck.Name = StringDecoder.Decode(-870412857);
		this.notificationsCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		this.notificationsCheck.CheckedChanged += new EventHandler(this.Enabled_CheckedChanged);
		// 
		// customIntervalCheck
		// 
		this.customIntervalCheck.BackgroundStyle.Class = StringDecoder.Decode(-870412557);
		this.customIntervalCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.customIntervalCheck.Checked = true;
		this.customIntervalCheck.CheckState = CheckState.Checked;
		this.customIntervalCheck.CheckValue = StringDecoder.Decode(-870413010);
		this.customIntervalCheck.FocusCuesEnabled = false;
		resources.ApplyResources(this.customIntervalCheck, StringDecoder.Decode(-870415851));
		this.customIntervalCheck.Name = StringDecoder.Decode(-870415851);
		this.customIntervalCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		this.customIntervalCheck.CheckedChanged += new EventHandler(this.CustomInterval_CheckedChanged);
		// 
		// _UpdateInterval
		// 
		this._UpdateInterval.BackgroundStyle.Class = StringDecoder.Decode(-870412422);
		this._UpdateInterval.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this._UpdateInterval.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
		resources.ApplyResources(this._UpdateInterval, StringDecoder.Decode(-870415791));
		this._UpdateInterval.MaxValue = 600;
		this._UpdateInterval.MinValue = 1;
		this._UpdateInterval.Name = StringDecoder.Decode(-870415791);
		this._UpdateInterval.ShowUpDown = true;
		this._UpdateInterval.Value = 2;
		// 
		// optionalSettingsLabel
		// 
		resources.ApplyResources(this.optionalSettingsLabel, StringDecoder.Decode(-870415803));
		this.optionalSettingsLabel.BackColor = Color.FromArgb(240, 242, 248);
		this.optionalSettingsLabel.BackgroundStyle.Class = StringDecoder.Decode(-870412557);
		this.optionalSettingsLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.optionalSettingsLabel.ForeColor = Color.DarkSlateGray;
		this.optionalSettingsLabel.Name = StringDecoder.Decode(-870415803);
		this.optionalSettingsLabel.PaddingLeft = 6;
		// 
		// secondaryHeaderLabel
		// 
		resources.ApplyResources(this.secondaryHeaderLabel, StringDecoder.Decode(-870411757));
		this.secondaryHeaderLabel.BackColor = Color.FromArgb(240, 242, 248);
		this.secondaryHeaderLabel.BackgroundStyle.Class = StringDecoder.Decode(-870412557);
		this.secondaryHeaderLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.secondaryHeaderLabel.ForeColor = Color.DarkSlateGray;
		this.secondaryHeaderLabel.Name = StringDecoder.Decode(-870411757);
		this.secondaryHeaderLabel.PaddingLeft = 6;
		// 
		// themeLabel
		// 
		this.themeLabel.BackgroundStyle.Class = StringDecoder.Decode(-870412557);
		this.themeLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		resources.ApplyResources(this.themeLabel, StringDecoder.Decode(-870415705));
		this.themeLabel.Name = StringDecoder.Decode(-870415705);
		// 
		// _Theme
		// 
		this._Theme.DisplayMember = StringDecoder.Decode(-870390456);
		this._Theme.DrawMode = DrawMode.OwnerDrawFixed;
		this._Theme.DropDownStyle = ComboBoxStyle.DropDownList;
		this._Theme.FocusCuesEnabled = false;
		this._Theme.FormattingEnabled = true;
		resources.ApplyResources(this._Theme, StringDecoder.Decode(-870415679));
		this._Theme.Name = StringDecoder.Decode(-870415679);
		this._Theme.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		// 
		// enabledCheck
		// 
		this.enabledCheck.BackgroundStyle.Class = StringDecoder.Decode(-870412557);
		this.enabledCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.enabledCheck.Checked = true;
		this.enabledCheck.CheckState = CheckState.Checked;
		this.enabledCheck.CheckValue = StringDecoder.Decode(-870413010);
		this.enabledCheck.FocusCuesEnabled = false;
		resources.ApplyResources(this.enabledCheck, StringDecoder.Decode(-870415632));
		this.enabledCheck.Name = StringDecoder.Decode(-870415632);
		this.enabledCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		this.enabledCheck.CheckedChanged += new EventHandler(this.Enabled_CheckedChanged);
		// 
		// testSettingsButton
		// 
		this.testSettingsButton.AccessibleRole = AccessibleRole.PushButton;
		this.testSettingsButton.AntiAlias = true;
		this.testSettingsButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
		this.testSettingsButton.FocusCuesEnabled = false;
		resources.ApplyResources(this.testSettingsButton, StringDecoder.Decode(-870415599));
		this.testSettingsButton.Name = StringDecoder.Decode(-870415599);
		this.testSettingsButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		this.testSettingsButton.Click += new EventHandler(this.TestSettings_Click);
		// 
		// descriptionLabel
		// 
		this.descriptionLabel.BackgroundStyle.Class = StringDecoder.Decode(-870412557);
		this.descriptionLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		resources.ApplyResources(this.descriptionLabel, StringDecoder.Decode(-870412537));
		this.descriptionLabel.Name = StringDecoder.Decode(-870412537);
		// 
		// _Description
		// 
		this._Description.Border.Class = StringDecoder.Decode(-870412499);
		this._Description.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		resources.ApplyResources(this._Description, StringDecoder.Decode(-870412479));
		this._Description.Name = StringDecoder.Decode(-870412479);
		// 
		// _URLLabel
		// 
		this._URLLabel.BackgroundStyle.Class = StringDecoder.Decode(-870412557);
		this._URLLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		resources.ApplyResources(this._URLLabel, StringDecoder.Decode(-870411771));
		this._URLLabel.Name = StringDecoder.Decode(-870411771);
		// 
		// _URL
		// 
		this._URL.Border.Class = StringDecoder.Decode(-870412499);
		this._URL.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		resources.ApplyResources(this._URL, StringDecoder.Decode(-870411718));
		this._URL.Name = StringDecoder.Decode(-870411718);
		// 
		// rssCheck
		// 
		this.rssCheck.BackgroundStyle.Class = StringDecoder.Decode(-870412557);
		this.rssCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.rssCheck.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
		this.rssCheck.Checked = true;
		this.rssCheck.CheckState = CheckState.Checked;
		this.rssCheck.CheckValue = StringDecoder.Decode(-870413010);
		this.rssCheck.FocusCuesEnabled = false;
		resources.ApplyResources(this.rssCheck, StringDecoder.Decode(-870411737));
		this.rssCheck.Name = StringDecoder.Decode(-870411737);
		this.rssCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		this.rssCheck.CheckedChanged += new EventHandler(this.FeedType_CheckedChanged);
		// 
		// googleNewsCheck
		// 
		this.googleNewsCheck.BackgroundStyle.Class = StringDecoder.Decode(-870412557);
		this.googleNewsCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.googleNewsCheck.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
		this.googleNewsCheck.FocusCuesEnabled = false;
		resources.ApplyResources(this.googleNewsCheck, StringDecoder.Decode(-870411693));
		this.googleNewsCheck.Name = StringDecoder.Decode(-870411693);
		this.googleNewsCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		this.googleNewsCheck.TabStop = false;
		this.googleNewsCheck.CheckedChanged += new EventHandler(this.FeedType_CheckedChanged);
		// 
		// newsSectionLabel
		// 
		this.newsSectionLabel.BackgroundStyle.Class = StringDecoder.Decode(-870412557);
		this.newsSectionLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		resources.ApplyResources(this.newsSectionLabel, StringDecoder.Decode(-870411706));
		this.newsSectionLabel.Name = StringDecoder.Decode(-870411706);
		// 
		// _NewsLanguage
		// 
		this._NewsLanguage.DisplayMember = StringDecoder.Decode(-870390456);
		this._NewsLanguage.DrawMode = DrawMode.OwnerDrawFixed;
		this._NewsLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
		this._NewsLanguage.FocusCuesEnabled = false;
		this._NewsLanguage.FormattingEnabled = true;
		resources.ApplyResources(this._NewsLanguage, StringDecoder.Decode(-870411654));
		this._NewsLanguage.Name = StringDecoder.Decode(-870411654);
		this._NewsLanguage.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		// 
		// languageLabel
		// 
		this.languageLabel.BackgroundStyle.Class = StringDecoder.Decode(-870412557);
		this.languageLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		resources.ApplyResources(this.languageLabel, StringDecoder.Decode(-870411676));
		this.languageLabel.Name = StringDecoder.Decode(-870411676);
		// 
		// topicLabel
		// 
		this.topicLabel.BackgroundStyle.Class = StringDecoder.Decode(-870412557);
		this.topicLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		resources.ApplyResources(this.topicLabel, StringDecoder.Decode(-870411628));
		this.topicLabel.Name = StringDecoder.Decode(-870411628);
		// 
		// _NewsTopic
		// 
		this._NewsTopic.DisplayMember = StringDecoder.Decode(-870390456);
		this._NewsTopic.DrawMode = DrawMode.OwnerDrawFixed;
		this._NewsTopic.DropDownStyle = ComboBoxStyle.DropDownList;
		this._NewsTopic.FocusCuesEnabled = false;
		this._NewsTopic.FormattingEnabled = true;
		resources.ApplyResources(this._NewsTopic, StringDecoder.Decode(-870411637));
		this._NewsTopic.Name = StringDecoder.Decode(-870411637);
		this._NewsTopic.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		// 
		// totalUnreadCheck
		// 
		this.totalUnreadCheck.BackgroundStyle.Class = LStrings.To;
		this.totalUnreadCheck.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
		this.totalUnreadCheck.Checked = true;
		this.totalUnreadCheck.CheckState = CheckState.Checked;
		this.totalUnreadCheck.CheckValue = StringDecoder.Decode(-870413010);
		this.totalUnreadCheck.FocusCuesEnabled = false;
		resources.ApplyResources(this.totalUnreadCheck, StringDecoder.Decode(-870412970));
		this.totalUnreadCheck.Name = StringDecoder.Decode(-870412970);
		this.totalUnreadCheck.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
		// 
		// EditFeedAccountForm
		// 
		resources.ApplyResources(this, StringDecoder.Decode(-870413125));
		this.AutoScaleMode = AutoScaleMode.Font;
		this.Controls.Add(this.totalUnreadCheck);
		this.Controls.Add(this.notificationAreaCheck);
		this.Controls.Add(this.notificationsCheck);
		this.Controls.Add(this.customIntervalCheck);
		this.Controls.Add(this._UpdateInterval);
		this.Controls.Add(this._GoogleNewsToolTipIcon);
		this.Controls.Add(this.topicLabel);
		this.Controls.Add(this._NewsTopic);
		this.Controls.Add(this.languageLabel);
		this.Controls.Add(this._NewsLanguage);
		this.Controls.Add(this.newsSectionLabel);
		this.Controls.Add(this.googleNewsCheck);
		this.Controls.Add(this.rssCheck);
		this.Controls.Add(this.optionalSettingsLabel);
		this.Controls.Add(this.secondaryHeaderLabel);
		this.Controls.Add(this.themeLabel);
		this.Controls.Add(this._Theme);
		this.Controls.Add(this.enabledCheck);
		this.Controls.Add(this.testSettingsButton);
		this.Controls.Add(this.descriptionLabel);
		this.Controls.Add(this._Description);
		this.Controls.Add(this._URLLabel);
		this.Controls.Add(this._URL);
		this.Name = StringDecoder.Decode(-870396321);
		((System.ComponentModel.ISupportInitialize)(this._UpdateInterval)).EndInit();
		this.ResumeLayout(false);
	}
}
