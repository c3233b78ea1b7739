/*
 * Edits the general options of one account. LoadAccount copies an Account's flags, theme and
 * update interval into the checkboxes, combo box and integer input, and CollectSettings reads them
 * back into a new AccountSettingsData. Two values change on the way: the notifications box shows
 * the opposite of DisableNotifications, and the interval is shown in minutes but stored in
 * seconds. UpdateControlStatus ties the enabled state of the interval input and the notifications
 * box to their governing checkboxes; it runs after loading and whenever either of those checkboxes
 * changes. TestAccount gets an account through the getter given to LoadAccount, checks it through
 * the scheduler and hands it to the setter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using BelroRia;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

internal sealed class AccountSettingsPanel2 : UserControl
{
  private Account account;
  /// <summary>
  /// Set by LoadAccount; TestAccount calls it to get the account to check and stops if it returns
  /// null.
  /// </summary>
  private AccountEditControl.AccountProvider pwAccGetter;
  /// <summary>
  /// When this is null, TestAccount still runs the check but passes the account nowhere afterwards.
  /// </summary>
  private AccountEditControl.AccountSaveHandler pwAccSetter;
  private AccountManager accountManager;
  private ThemeProvider themeProvider;
  private IContainer components;
  internal CheckBoxX IncludeInTotalCheckBox;
  internal CheckBoxX ShowAsIconCheckBox;
  internal CheckBoxX NotificationsCheckBox;
  internal CheckBoxX CustomUpdateCheckBox;
  private IntegerInput updateIntervalUpDown;
  internal LabelX OptionalSettingsLabel;
  internal LabelX ThemeLabel;
  private ComboBoxEx themeBox;
  internal CheckBoxX EnabledCheckBox;
  internal ButtonX TestButton;

  public AccountSettingsPanel2()
  {
    this.InitializeComponent();
    // When no application context exists, the labels keep the placeholder texts set in
    // InitializeComponent and both manager fields stay null.
    MainApplicationContext context = MainApplicationContext.GetInstance();
    if (context == null)
      return;
    this.CustomizeLabels();
    this.accountManager = context.GetAlertManager();
    this.themeProvider = context.GetHotkeyManager();
  }

  public AccountSettingsData CollectSettings()
  {
    AccountSettingsData accountSettings = new AccountSettingsData();
    accountSettings.SetEnabled(this.EnabledCheckBox.Checked);
    accountSettings.SetDisableNotifications(!this.NotificationsCheckBox.Checked);
    accountSettings.SetThemeId(ComboBoxHelper.GetSelectedThemeId(this.themeBox));
    accountSettings.SetUseCustomUpdateInterval(this.CustomUpdateCheckBox.Checked);
    // The input holds minutes, so 5 becomes 300 seconds.
    accountSettings.SetUpdateInterval(this.updateIntervalUpDown.Value * 60);
    accountSettings.SetShowInNotificationArea(this.ShowAsIconCheckBox.Checked);
    accountSettings.SetIncludeInTotalUnreadCount(this.IncludeInTotalCheckBox.Checked);
    return accountSettings;
  }

  private void CustomizeLabels()
  {
    this.EnabledCheckBox.Text = ResourceLocalizer.Translate(LStrings.Enabled, false);
    this.ThemeLabel.Text = ResourceLocalizer.Translate(LStrings.EditAccountTheme, false);
    this.OptionalSettingsLabel.Text = ResourceLocalizer.Translate(LStrings.EditAccountOptionalSettings, false);
    this.TestButton.Text = ResourceLocalizer.Translate(LStrings.EditAccountTestSettings, false);
    this.CustomUpdateCheckBox.Text = ResourceLocalizer.Translate(LStrings.CustomUpdateCheck, false);
    this.NotificationsCheckBox.Text = ResourceLocalizer.Translate(LStrings.EnableNotifications, false);
    this.ShowAsIconCheckBox.Text = ResourceLocalizer.Translate(LStrings.ShowAsAdditionalIconInNotificationArea, false);
    this.IncludeInTotalCheckBox.Text = ResourceLocalizer.Translate(LStrings.IncludeInTotalUnreadCount, false);
  }

  internal void LoadAccount(Account currentAccount, AccountEditControl.AccountProvider getter, AccountEditControl.AccountSaveHandler setter)
  {
    this.account = currentAccount;
    this.pwAccGetter = getter;
    this.pwAccSetter = setter;
    // These account kinds get no test button.
    if (currentAccount is IServerEndpoint || currentAccount is ExchangeAccount)
      this.TestButton.Visible = false;
    this.EnabledCheckBox.Checked = currentAccount.Enabled;
    this.NotificationsCheckBox.Checked = !currentAccount.DisableNotifications;
    this.CustomUpdateCheckBox.Checked = currentAccount.UseCustomUpdateInterval;
    // Integer division drops partial minutes: 90 seconds shows as 1, and CollectSettings would
    // then return 60.
    this.updateIntervalUpDown.Value = currentAccount.UpdateInterval / 60;
    this.ShowAsIconCheckBox.Checked = currentAccount.ShowInNotificationArea;
    this.IncludeInTotalCheckBox.Checked = currentAccount.IncludeInTotalUnreadCount;
    ComboBoxHelper.SelectAccountTheme(this.themeBox, currentAccount);
    // Called directly so the enabled states match the loaded values even when no checkbox change
    // event fired.
    this.UpdateControlStatus();
  }

  private void UpdateControlStatus()
  {
    this.updateIntervalUpDown.Enabled = this.CustomUpdateCheckBox.Checked;
    this.NotificationsCheckBox.Enabled = this.EnabledCheckBox.Checked;
  }

  public void TestAccount(bool confirmUserName)
  {
    Account account = this.pwAccGetter();
    if (account == null)
      return;
    AccountUpdateScheduler scheduler = MainApplicationContext.GetInstance().GetPopupNotifier();
    AuthResult status;
    // The check runs synchronously on the calling thread, and the wait cursor shows until it
    // returns.
    using (new WaitCursor())
      status = scheduler.GetCheckResult(account);
    // With false, the check still runs and the setter is still called, but no result is shown.
    if (confirmUserName)
    {
      if (status == AuthResult.Ok)
        MessageDialogs.ShowInformation(ResourceLocalizer.Translate(LStrings.AccountSettingsOK, false), null);
      else
        TroubleshootingForm.ShowTroubleshooting(this.ParentForm, status);
    }
    if (this.pwAccSetter == null)
      return;
    this.pwAccSetter(account);
  }

  private void testButton_Click(object sender, EventArgs e)
  {
    this.TestAccount(true);
  }

  private void updateIntervalChanged(object sender, EventArgs e) => this.UpdateControlStatus();

  private void CheckedChanged(object sender, EventArgs e) => this.UpdateControlStatus();

  protected override void Dispose(bool disposing)
  {
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  /// <summary>
  /// The interval input accepts 1 to 600 minutes and starts at 2, and its BeginInit/EndInit pair
  /// brackets these settings. The two CheckedChanged handlers wired here are what keep
  /// UpdateControlStatus in step with user clicks.
  /// </summary>
  private void InitializeComponent()
  {
    this.IncludeInTotalCheckBox = new CheckBoxX();
    this.ShowAsIconCheckBox = new CheckBoxX();
    this.NotificationsCheckBox = new CheckBoxX();
    this.CustomUpdateCheckBox = new CheckBoxX();
    this.updateIntervalUpDown = new IntegerInput();
    this.OptionalSettingsLabel = new LabelX();
    this.ThemeLabel = new LabelX();
    this.themeBox = new ComboBoxEx();
    this.EnabledCheckBox = new CheckBoxX();
    this.TestButton = new ButtonX();
    ((ISupportInitialize) this.updateIntervalUpDown).BeginInit();
    this.SuspendLayout();
    this.IncludeInTotalCheckBox.BackgroundStyle.Class = LStrings.To;
    this.IncludeInTotalCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
    this.IncludeInTotalCheckBox.Checked = true;
    this.IncludeInTotalCheckBox.CheckState = CheckState.Checked;
    this.IncludeInTotalCheckBox.CheckValue = (object) "Y";
    this.IncludeInTotalCheckBox.FocusCuesEnabled = false;
    this.IncludeInTotalCheckBox.Location = new Point(21, 163);
    this.IncludeInTotalCheckBox.Name = "checkBox3";
    this.IncludeInTotalCheckBox.Size = new Size(439, 20);
    this.IncludeInTotalCheckBox.Style = eDotNetBarStyle.Metro;
    this.IncludeInTotalCheckBox.TabIndex = 107;
    this.IncludeInTotalCheckBox.Text = "checkBox3";
    this.ShowAsIconCheckBox.BackgroundStyle.Class = LStrings.To;
    this.ShowAsIconCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
    this.ShowAsIconCheckBox.Checked = true;
    this.ShowAsIconCheckBox.CheckState = CheckState.Checked;
    this.ShowAsIconCheckBox.CheckValue = (object) "Y";
    this.ShowAsIconCheckBox.FocusCuesEnabled = false;
    this.ShowAsIconCheckBox.Location = new Point(21, 137);
    this.ShowAsIconCheckBox.Name = "checkBox4";
    this.ShowAsIconCheckBox.Size = new Size(439, 20);
    this.ShowAsIconCheckBox.Style = eDotNetBarStyle.Metro;
    this.ShowAsIconCheckBox.TabIndex = 106;
    this.ShowAsIconCheckBox.Text = "checkBox4";
    this.NotificationsCheckBox.BackgroundStyle.Class = LStrings.To;
    this.NotificationsCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
    this.NotificationsCheckBox.Checked = true;
    this.NotificationsCheckBox.CheckState = CheckState.Checked;
    this.NotificationsCheckBox.CheckValue = (object) "Y";
    this.NotificationsCheckBox.FocusCuesEnabled = false;
    this.NotificationsCheckBox.Location = new Point(21, 25);
    this.NotificationsCheckBox.Name = "checkBox5";
    this.NotificationsCheckBox.Size = new Size(283, 23);
    this.NotificationsCheckBox.Style = eDotNetBarStyle.Metro;
    this.NotificationsCheckBox.TabIndex = 101;
    this.NotificationsCheckBox.Text = "checkBox2";
    this.CustomUpdateCheckBox.BackgroundStyle.Class = LStrings.To;
    this.CustomUpdateCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
    this.CustomUpdateCheckBox.Checked = true;
    this.CustomUpdateCheckBox.CheckState = CheckState.Checked;
    this.CustomUpdateCheckBox.CheckValue = (object) "Y";
    this.CustomUpdateCheckBox.FocusCuesEnabled = false;
    this.CustomUpdateCheckBox.Location = new Point(21, 111);
    this.CustomUpdateCheckBox.Name = "checkBox6";
    this.CustomUpdateCheckBox.Size = new Size(370, 20);
    this.CustomUpdateCheckBox.Style = eDotNetBarStyle.Metro;
    this.CustomUpdateCheckBox.TabIndex = 104;
    this.CustomUpdateCheckBox.Text = "checkBox2";
    this.CustomUpdateCheckBox.CheckedChanged += new EventHandler(this.updateIntervalChanged);
    this.updateIntervalUpDown.BackgroundStyle.Class = "DateTimeInputBackground";
    this.updateIntervalUpDown.BackgroundStyle.CornerType = eCornerType.Square;
    this.updateIntervalUpDown.ButtonFreeText.Shortcut = eShortcut.F2;
    this.updateIntervalUpDown.Location = new Point(395, 111);
    this.updateIntervalUpDown.MaxValue = 600;
    this.updateIntervalUpDown.MinValue = 1;
    this.updateIntervalUpDown.Name = "updateIntervalUpDown";
    this.updateIntervalUpDown.ShowUpDown = true;
    this.updateIntervalUpDown.Size = new Size(65, 20);
    this.updateIntervalUpDown.TabIndex = 105;
    this.updateIntervalUpDown.Value = 2;
    this.OptionalSettingsLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
    this.OptionalSettingsLabel.BackColor = Color.FromArgb(240, 242, 248);
    this.OptionalSettingsLabel.BackgroundStyle.Class = LStrings.To;
    this.OptionalSettingsLabel.BackgroundStyle.CornerType = eCornerType.Square;
    this.OptionalSettingsLabel.Font = new Font("Arial", 9f, FontStyle.Bold);
    this.OptionalSettingsLabel.ForeColor = Color.DarkSlateGray;
    this.OptionalSettingsLabel.Location = new Point(12, 57);
    this.OptionalSettingsLabel.Margin = new Padding(3, 8, 3, 3);
    this.OptionalSettingsLabel.Name = "groupPanel1";
    this.OptionalSettingsLabel.PaddingLeft = 6;
    this.OptionalSettingsLabel.Size = new Size(462, 22);
    this.OptionalSettingsLabel.TabIndex = 109;
    this.OptionalSettingsLabel.Text = "groupPanel1";
    this.ThemeLabel.BackgroundStyle.Class = LStrings.To;
    this.ThemeLabel.BackgroundStyle.CornerType = eCornerType.Square;
    this.ThemeLabel.Location = new Point(24, 84);
    this.ThemeLabel.Name = "groupPanel2";
    this.ThemeLabel.Size = new Size(220, 20);
    this.ThemeLabel.TabIndex = 108;
    this.ThemeLabel.Text = "Theme";
    this.themeBox.DisplayMember = "Text";
    this.themeBox.DrawMode = DrawMode.OwnerDrawFixed;
    this.themeBox.DropDownStyle = ComboBoxStyle.DropDownList;
    this.themeBox.FocusCuesEnabled = false;
    this.themeBox.FormattingEnabled = true;
    this.themeBox.ItemHeight = 14;
    this.themeBox.Location = new Point(248, 85);
    this.themeBox.Name = "themeBox";
    this.themeBox.Size = new Size(212, 20);
    this.themeBox.Style = eDotNetBarStyle.Metro;
    this.themeBox.TabIndex = 103;
    this.EnabledCheckBox.BackgroundStyle.Class = LStrings.To;
    this.EnabledCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
    this.EnabledCheckBox.Checked = true;
    this.EnabledCheckBox.CheckState = CheckState.Checked;
    this.EnabledCheckBox.CheckValue = (object) "Y";
    this.EnabledCheckBox.FocusCuesEnabled = false;
    this.EnabledCheckBox.Location = new Point(21, 0);
    this.EnabledCheckBox.Name = "enabledBox";
    this.EnabledCheckBox.Size = new Size(221, 23);
    this.EnabledCheckBox.Style = eDotNetBarStyle.Metro;
    this.EnabledCheckBox.TabIndex = 100;
    this.EnabledCheckBox.Text = "Enabled";
    this.EnabledCheckBox.CheckedChanged += new EventHandler(this.CheckedChanged);
    this.TestButton.AccessibleRole = AccessibleRole.PushButton;
    this.TestButton.AntiAlias = true;
    this.TestButton.ColorTable = eButtonColor.MagentaWithBackground;
    this.TestButton.FocusCuesEnabled = false;
    this.TestButton.Location = new Point(310, 25);
    this.TestButton.Name = "testButton";
    this.TestButton.Size = new Size(150, 23);
    this.TestButton.Style = eDotNetBarStyle.Metro;
    this.TestButton.TabIndex = 102;
    this.TestButton.Text = "testButton";
    this.TestButton.Click += new EventHandler(this.testButton_Click);
    this.AutoScaleDimensions = new SizeF(6f, 13f);
    this.AutoScaleMode = AutoScaleMode.Font;
    this.Controls.Add((Control) this.IncludeInTotalCheckBox);
    this.Controls.Add((Control) this.ShowAsIconCheckBox);
    this.Controls.Add((Control) this.NotificationsCheckBox);
    this.Controls.Add((Control) this.CustomUpdateCheckBox);
    this.Controls.Add((Control) this.updateIntervalUpDown);
    this.Controls.Add((Control) this.OptionalSettingsLabel);
    this.Controls.Add((Control) this.ThemeLabel);
    this.Controls.Add((Control) this.themeBox);
    this.Controls.Add((Control) this.EnabledCheckBox);
    this.Controls.Add((Control) this.TestButton);
    this.Name = nameof (AccountSettingsPanel2);
    this.Size = new Size(474, 185);
    ((ISupportInitialize) this.updateIntervalUpDown).EndInit();
    this.ResumeLayout(false);
  }
}
