/*
 * Holds a detached copy of one account's editable settings and writes them back onto an account
 * object. Values go in and out through paired Get/Set methods. The two ApplyTo overloads decide
 * how much is copied. The PasswordAccount form also copies the user name and plain password, and
 * the web URL when the target is an IServerEndpoint. The Account form copies only the shared
 * display and scheduling settings.
 */
using GmailNotifierPro;

internal sealed class AccountSettingsData
{
  private string description;
  private string user;
  private string password;
  private bool enabled;
  private bool disableNotifications;
  private int themeId;
  /// <summary>
  /// The custom-interval flag and the interval value are stored and copied independently, and
  /// nothing here checks the interval's range or ties it to the flag.
  /// </summary>
  private bool useCustomUpdateInterval;
  private int updateInterval;
  private bool showInNotificationArea;
  private bool includeInTotalUnreadCount;
  private string webUrl;

  public AccountSettingsData()
  {
  }

  public string GetDescription() => this.description;

  public void SetDescription(string value) => this.description = value;

  public string GetUser() => this.user;

  public void SetUser(string value) => this.user = value;

  public string GetPassword() => this.password;

  public void SetPassword(string value) => this.password = value;

  public bool GetEnabled() => this.enabled;

  public void SetEnabled(bool value) => this.enabled = value;

  public bool GetDisableNotifications() => this.disableNotifications;

  public void SetDisableNotifications(bool value) => this.disableNotifications = value;

  public int GetThemeId() => this.themeId;

  public void SetThemeId(int value) => this.themeId = value;

  public bool GetUseCustomUpdateInterval() => this.useCustomUpdateInterval;

  public void SetUseCustomUpdateInterval(bool value) => this.useCustomUpdateInterval = value;

  public int GetUpdateInterval() => this.updateInterval;

  public void SetUpdateInterval(int value) => this.updateInterval = value;

  public bool GetShowInNotificationArea() => this.showInNotificationArea;

  public void SetShowInNotificationArea(bool value) => this.showInNotificationArea = value;

  public bool GetIncludeInTotalUnreadCount() => this.includeInTotalUnreadCount;

  public void SetIncludeInTotalUnreadCount(bool value) => this.includeInTotalUnreadCount = value;

  public string GetWebUrl() => this.webUrl;

  public void SetWebUrl(string value) => this.webUrl = value;

  /// <summary>
  /// Overwrites every copied field on the target with this object's current values, null strings
  /// included, so a draft whose fields were never set clears those fields on the account.
  /// </summary>
  public void ApplyTo(PasswordAccount account)
  {
    account.Description = this.GetDescription();
    account.User = this.GetUser();
    account.PlainPassword = this.GetPassword();
    account.Enabled = this.GetEnabled();
    account.DisableNotifications = this.GetDisableNotifications();
    account.ThemeID = this.GetThemeId();
    account.UseCustomUpdateInterval = this.GetUseCustomUpdateInterval();
    account.UpdateInterval = this.GetUpdateInterval();
    account.ShowInNotificationArea = this.GetShowInNotificationArea();
    account.IncludeInTotalUnreadCount = this.GetIncludeInTotalUnreadCount();
    // The web URL is written only for targets that implement IServerEndpoint; for any other
    // PasswordAccount it is dropped and the target keeps its old URL.
    IServerEndpoint endpoint = account as IServerEndpoint;
    if (endpoint != null)
      endpoint.WebUrl = this.GetWebUrl();
  }

  /// <summary>
  /// The overload is chosen by the argument's compile-time type. A PasswordAccount passed through
  /// an Account-typed variable lands here, and its user, password and web URL stay unchanged.
  /// </summary>
  public void ApplyTo(Account account)
  {
    account.Description = this.GetDescription();
    account.Enabled = this.GetEnabled();
    account.DisableNotifications = this.GetDisableNotifications();
    account.ThemeID = this.GetThemeId();
    account.UseCustomUpdateInterval = this.GetUseCustomUpdateInterval();
    account.UpdateInterval = this.GetUpdateInterval();
    account.ShowInNotificationArea = this.GetShowInNotificationArea();
    account.IncludeInTotalUnreadCount = this.GetIncludeInTotalUnreadCount();
  }
}
