/*
 * Edits a Google+ account by embedding an AccountEditControl for the common fields, while keeping
 * the OAuth token values and subscribed entity list in its own fields. The constructor gives that
 * control two callbacks: CreateGPlusAccount builds an account from the draft plus the held tokens,
 * and LoadFromAccount copies tokens back from an account. The notifications button opens an entity
 * dialog on a freshly built account and then pulls its tokens back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

internal sealed class GPlusAccountEditor : BaseUserControl
{
  private bool showNotificationTab;
  private IContainer components;
  internal ButtonX NotificationsButton;
  private AccountEditControl pwAccTab;
  private string _accessToken;
  private string _refreshToken;
  private DateTime? _expTimeUtc;
  private DateTime? _issueTimeUtc;
  private List<GPlusEntity> _entities;

  public GPlusAccountEditor(GPlusAccount currentAccount, bool showNotificationTab = false)
  {
    // InitializeComponent must run first, because it creates pwAccTab and NotificationsButton,
    // which CustomizeLabels and LoadAccount use.
    this.InitializeComponent();
    this.CustomizeLabels();
    this.pwAccTab.LoadAccount((PasswordAccount) currentAccount, new AccountEditControl.AccountProvider(this.CreateGPlusAccount), new AccountEditControl.AccountSaveHandler(this.LoadFromAccount));
    this.showNotificationTab = showNotificationTab;
    // Token values and entities are read from currentAccount only here; afterwards the editor
    // works from its own copies.
    this.SetAccessToken(currentAccount.AccessToken);
    this.SetRefreshToken(currentAccount.RefreshToken);
    this.SetAccessTokenExpiration(currentAccount.AccessTokenExpirationUtc);
    this.SetAccessTokenIssueDate(currentAccount.AccessTokenIssueDateUtc);
    this.SetSubscribeEntities(currentAccount.SubscribeEntities);
  }

  public AccountSettingsData GetSettings()
  {
    return this.pwAccTab.ToAccountDraft();
  }

  public string GetAccessToken() => this._accessToken;

  public void SetAccessToken(string value) => this._accessToken = value;

  public string GetRefreshToken() => this._refreshToken;

  public void SetRefreshToken(string value) => this._refreshToken = value;

  public DateTime? GetAccessTokenExpiration() => this._expTimeUtc;

  public void SetAccessTokenExpiration(DateTime? value) => this._expTimeUtc = value;

  public DateTime? GetAccessTokenIssueDate() => this._issueTimeUtc;

  public void SetAccessTokenIssueDate(DateTime? value) => this._issueTimeUtc = value;

  public List<GPlusEntity> GetSubscribeEntities() => this._entities;

  public void SetSubscribeEntities(List<GPlusEntity> value) => this._entities = value;

  private void CustomizeLabels()
  {
    ResourceLocalizer.ApplyControlTranslations((object) this);
    this.NotificationsButton.Text = ResourceLocalizer.Translate(LStrings.Notifications, false) + "...";
  }

  public override bool IsPresentable()
  {
    // The validation result is returned unchanged, and the busy state is cleared whether
    // validation passed or failed.
    bool isValid = this.pwAccTab.Validate();
    this.pwAccTab.SetBusy(false);
    return isValid;
  }

  /// <summary>
  /// Only User and PlainPassword come from the draft, so description, enabled state and the other
  /// shared settings are not set on the returned account. The entity list is assigned by reference,
  /// not copied.
  /// </summary>
  public GPlusAccount CreateGPlusAccount()
  {
    AccountSettingsData accountSettings = this.pwAccTab.ToAccountDraft();
    GPlusAccount passwordAccount = new GPlusAccount()
    {
      User = accountSettings.GetUser(),
      PlainPassword = accountSettings.GetPassword()
    };
    passwordAccount.AccessToken = this.GetAccessToken();
    passwordAccount.RefreshToken = this.GetRefreshToken();
    passwordAccount.AccessTokenExpirationUtc = this.GetAccessTokenExpiration();
    passwordAccount.AccessTokenIssueDateUtc = this.GetAccessTokenIssueDate();
    passwordAccount.SubscribeEntities = this.GetSubscribeEntities();
    return passwordAccount;
  }

  public void LoadFromAccount(Account acc)
  {
    GPlusAccount gplusAccount = acc as GPlusAccount;
    // Any other account type is ignored, and the subscribed entities are never updated here, only
    // the four token values.
    if (gplusAccount == null)
      return;
    this.SetAccessToken(gplusAccount.AccessToken);
    this.SetRefreshToken(gplusAccount.RefreshToken);
    this.SetAccessTokenExpiration(gplusAccount.AccessTokenExpirationUtc);
    this.SetAccessTokenIssueDate(gplusAccount.AccessTokenIssueDateUtc);
  }

  protected override void Dispose(bool disposing)
  {
    if (disposing && this.components != null)
      this.components.Dispose();
    base.Dispose(disposing);
  }

  /// <summary>
  /// In the notifications click handler, the entity list changes only when the dialog returns OK.
  /// The tokens are read back from the temporary account whatever the result, so token changes made
  /// to it while the dialog was open are kept.
  /// </summary>
  private void InitializeComponent()
  {
    ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (GPlusAccountEditor));
    this.pwAccTab = new AccountEditControl();
    this.NotificationsButton = new ButtonX();
    this.SuspendLayout();
    componentResourceManager.ApplyResources((object) this.pwAccTab, "pwAccTab");
    this.pwAccTab.Name = "pwAccTab";
    this.pwAccTab.Load += (EventHandler) ((sender, e) => { });
    this.NotificationsButton.AccessibleRole = AccessibleRole.PushButton;
    this.NotificationsButton.AntiAlias = true;
    this.NotificationsButton.ColorTable = eButtonColor.MagentaWithBackground;
    this.NotificationsButton.FocusCuesEnabled = false;
    componentResourceManager.ApplyResources((object) this.NotificationsButton, "notificationButton");
    this.NotificationsButton.Name = "notificationButton";
    this.NotificationsButton.Style = eDotNetBarStyle.Metro;
    this.NotificationsButton.Click += (EventHandler) ((sender, e) =>
    {
      GPlusAccount passwordAccount = this.CreateGPlusAccount();
      GPlusEntitiesForm notificationForm = new GPlusEntitiesForm(passwordAccount);
      if (((Form) notificationForm).ShowDialog() == DialogResult.OK)
        this.SetSubscribeEntities(notificationForm.GetEntities());
      this.SetAccessToken(passwordAccount.AccessToken);
      this.SetRefreshToken(passwordAccount.RefreshToken);
      this.SetAccessTokenExpiration(passwordAccount.AccessTokenExpirationUtc);
      this.SetAccessTokenIssueDate(passwordAccount.AccessTokenIssueDateUtc);
    });
    componentResourceManager.ApplyResources((object) this, "$this");
    this.AutoScaleMode = AutoScaleMode.Font;
    this.Controls.Add((Control) this.pwAccTab);
    this.Controls.Add((Control) this.NotificationsButton);
    this.Name = nameof (GPlusAccountEditor);
    this.ResumeLayout(false);
  }
}
