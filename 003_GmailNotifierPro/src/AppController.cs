/*
 * Routes global shortcut actions, power-resume events and UI requests to the account manager,
 * popup notifier, main window and configuration, all through static members. Initialize must run
 * first: it registers OnShortcutAction with ShortcutManager, caches the application context and
 * its account manager, and subscribes to power-mode changes. Most other methods dereference these
 * cached fields. The resume handler records resumeTime, which CanAutoCheck later reads to hold off
 * automatic checks for 18 seconds. Settings changes made here raise the settingsChanged event,
 * which listeners join through AddSettingsChanged and RemoveSettingsChanged.
 */
using System;
using System.Collections.Generic;
using GmailNotifierPro;
using BelroRia;

/// <summary>
/// Manages the execution of certain actions as a response to a system wide shortcut
/// </summary>
static class AppController
{
  #region Static Variables and Events

  /// <summary>
  /// Private multicast delegate that subscribers reach only through AddSettingsChanged and
  /// RemoveSettingsChanged; it stays null while nobody is subscribed.
  /// </summary>
  static EventHandler settingsChanged;
  /// <summary>
  /// Set by Initialize from the context's GetAlertManager and null before that, so the resume and
  /// shortcut handlers depend on Initialize having run.
  /// </summary>
  static AccountManager accountManager;
  static MainApplicationContext context;
  // Time when the computer woke up from suspend/hibernate
  static DateTime resumeTime = DateTime.MinValue;

  public static void AddSettingsChanged(EventHandler handler)
  {
    settingsChanged += handler;
  }

  public static void RemoveSettingsChanged(EventHandler handler)
  {
    settingsChanged -= handler;
  }

  #endregion

  public static void Initialize()
  {
    // After this registration every shortcut action reaches OnShortcutAction.
    ShortcutManager.AddActionHandler(new ShortcutManager.ShortcutActionHandler(OnShortcutAction));
    context = MainApplicationContext.GetInstance();
    accountManager = MainApplicationContext.GetInstance().GetAlertManager();

    // Each call adds another handler to the static event, so calling Initialize twice would run
    // the resume logic twice per resume.
    Microsoft.Win32.SystemEvents.PowerModeChanged += new Microsoft.Win32.PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);
  }

  /// <summary>
  /// Called when the power mode changes, acts after the computer is resumed
  /// </summary>
  static void SystemEvents_PowerModeChanged(object sender, Microsoft.Win32.PowerModeChangedEventArgs e)
  {
    // Only Resume is acted on; suspend and status-change modes are ignored.
    if (e.Mode == Microsoft.Win32.PowerModes.Resume)
    {
      resumeTime = DateTime.Now;
      Logger.LogInfo(StringDecoder.Decode(-870388313));

      List<Account> accounts = accountManager.GetAccountsSorted();

      foreach (Account account in accounts)
      {
        // Accounts that are idle and were last updated 18 or more seconds ago are skipped. An
        // account still updating, or updated less than 18 seconds ago (for example 10 seconds
        // before resume), is flagged UpdateAfterResume instead.
        if (!account.Updating && account.UpdateTime.AddSeconds(18d) <= DateTime.Now)
          continue;

        account.UpdateAfterResume = true;
      }
    }
  }

  // Called after a shortcut action is executed
  static void OnShortcutAction(ShortcutAction action)
  {
    if (action == null)
      return;

    try
    {
      Account account = null;
      // An account is looked up only when the action type targets accounts and param1 is
      // non-empty; a non-numeric param1 makes Convert.ToInt32 throw, and the catch below logs
      // that.
      if (ShortcutManager.GetActionTargetKind(action.Type) == ActionParamKind.ent_Account && !string.IsNullOrEmpty(action.param1))
      {
        account = accountManager.GetAccount(Convert.ToInt32(action.param1));
      }

      // The branches are exclusive. Account-based branches do nothing when no account was
      // resolved, and unknown types fall through silently.
      if (action.Type == ShortcutActionType.EnableNotifications)
      {
        SetPopupDisabled(false);
      }
      else if (action.Type == ShortcutActionType.DisableNotifications)
      {
        SetPopupDisabled(true);
      }
      else if (action.Type == default(ShortcutActionType) && account != null)
      {
        BrowserLauncher.OpenAccountPage(account);
      }
      else if (action.Type == ShortcutActionType.EnableAccount && account != null)
      {
        accountManager.EnableAccount(account);
      }
      else if (action.Type == ShortcutActionType.DisableAccount && account != null)
      {
        accountManager.DisableAccount(account);
      }
      else if (action.Type == ShortcutActionType.CheckNow)
      {
        CheckNow();
      }
      else if (action.Type == ShortcutActionType.NotifyUnread)
      {
        NotifyUnread();
      }
      else if (action.Type == ShortcutActionType.OpenMainWindow)
      {
        OpenMainWindow();
      }
      else if (action.Type == ShortcutActionType.ShowFlyout)
      {
        ShowFlyout();
      }
      else if (action.Type == ShortcutActionType.NewMail)
      {
        AttachmentHelper.SendNewMail(null);
      }
      else if (action.Type == ShortcutActionType.Exit)
      {
        context.ShutdownApplication();
      }
      else if (action.Type == ShortcutActionType.OpenAccountProperties)
      {
        OpenAccountProperties();
      }
    }
    catch (Exception ex)
    {
      // Exceptions from any action are logged rather than propagated back into ShortcutManager.
      Logger.LogException(ex, true, null);
    }
  }

  // Opens the main window
  public static void OpenMainWindow()
  {
    context.ShowMainWindow(false, false);
  }

  // Enables or Disables the popup notifications
  public static void SetPopupDisabled(bool disable)
  {
    // The flag changes and listeners are notified only when PasswordGuard grants access to this
    // area; a refusal leaves everything unchanged.
    if (new PasswordGuard().RequestAccess(ConfigArea.EnableDisablePopup))
    {
      GNconfig.Data.DisablePopup = disable;
      NotifySettingsChanged();
    }
  }

  public static void CheckNow()
  {
    context.GetPopupNotifier().RequestImmediateCheck();
  }

  public static void NotifyUnread()
  {
    context.GetCommandManager().NotifyUnread();
  }

  /// <summary>
  /// Checks if a popup notification may be shown
  /// </summary>
  public static bool CanShowPopup()
  {
    // Because of the short-circuit, IsFullscreenAppRunning is evaluated only when
    // DisableWhenFullscreen is on.
    bool allowed = !GNconfig.Data.PreferencesPopup.DisableWhenFullscreen || !MessageDialogs.IsFullscreenAppRunning();
    // The fullscreen result decides only when the flyout has no instance or its mode is nonzero,
    // popups are not disabled and the schedule allows mail checks. For example, with popups
    // enabled, DisableWhenFullscreen set and a fullscreen app running, the result is false.
    if (!FlyoutForm.HasInstance() || GNconfig.Data.FlyoutSettings.FlyoutMode != 0)
    {
      if (!GNconfig.Data.DisablePopup && ScheduleChecker.IsMailCheckAllowed())
      {
        return allowed;
      }
    }
    return false;
  }

  public static bool HasMarkReadAllAccount()
  {
    bool res = false;
    // Scans every account without stopping early; the result is true if any enabled account has
    // the MarkReadAll feature flag.
    foreach (Account account in context.GetAlertManager().GetAccountsSorted())
    {
      if (account.Enabled && EnumExtensions.ContainsFlagValue<Features>(account.GetEnabledFeatures(), Features.MarkReadAll))
      {
        res = true;
      }
    }
    return res;
  }

  public static void MarkAllRead()
  {
    if (new PasswordGuard().RequestAccess(ConfigArea.MarkReadAll))
    {
      // One group is reused: it is cleared and refilled with a single account before each
      // MarkAllRead call, so each qualifying account is marked separately.
      FeatureProviderGroup providers = new FeatureProviderGroup();
      foreach (Account account in context.GetAlertManager().GetAccountsSorted())
      {
        if (account.Enabled && EnumExtensions.ContainsFlagValue<Features>(account.GetEnabledFeatures(), Features.MarkReadAll))
        {
          providers.Clear();
          providers.Add(account);
          context.GetProfileSettings().MarkAllRead(providers);
        }
      }
    }
  }

  // Opens a flyout which shows the recent items
  public static void ShowFlyout()
  {
    FlyoutForm flyout = FlyoutForm.GetInstance();
    flyout.Show();
    flyout.Activate();
  }

  /// <summary>
  /// Fires the event
  /// </summary>
  private static void NotifySettingsChanged()
  {
    // The null check is needed because the delegate is null with no subscribers; sender is null
    // since the class is static.
    if (settingsChanged != null)
    {
      settingsChanged(null, EventArgs.Empty);
    }
  }

  /// <summary>
  /// Removes the features that the current settings do not allow
  /// </summary>
  public static Features FilterFeatures(Features features)
  {
    // Disable popup notifications?
    if (GNconfig.Data.DisablePopup)
    {
      // A bit cleared here stays cleared through the mask below, because AND can only remove
      // flags, never restore them.
      features &= ~Features.NotifyAgain;
    }

    // Restrict features?
    if (GNconfig.Data.ReadOnlyAccounts)
    {
      // Whitelist mask: any flag not listed here, such as MarkReadAll, is removed for read-only
      // accounts.
      features &= Features.Open | Features.Reply | Features.ReplyAll |
        Features.NewMail | Features.OpenReminders | Features.CheckNow | Features.Forward | Features.Attachment | Features.NotifyAgain
        | Features.OpenInMainWindow | Features.View | Features.Print;
    }

    return features;
  }

  /// <summary>
  /// Checks if email accounts can can be checked
  /// </summary>
  public static bool CanAutoCheck()
  {
    bool skipCheck = true;

    // resumeTime starts at DateTime.MinValue, so before any resume this test is false. Example:
    // after a resume at 10:00:00, a call at 10:00:10 sees 10:00:18 > 10:00:10 and blocks checks,
    // while a call at 10:00:20 does not.
    if (resumeTime.AddSeconds(18d) > DateTime.Now)
    {
      // It's too early to check accounts yet
      skipCheck = false;
    }

    // Outside the resume window, auto-check must still be enabled and the schedule must allow
    // notifications, otherwise the result is false.
    if (GNconfig.Data.AutoCheckAccounts && ScheduleChecker.IsNotificationAllowed())
    {
      return skipCheck;
    }

    return false;
  }

  /// <summary>
  /// Opens a given inbox item in the main window
  /// </summary>
  public static void ShowItem(ItemInfo item)
  {
    // The main window is shown before the item is handed to its MainForm.
    MainApplicationContext.GetInstance().ShowMainWindow(false, false);
    MainApplicationContext.GetInstance().MainForm.ShowItem(item);
  }

  /// <summary>
  /// Try to close the main window if it's open
  /// </summary>
  public static void CloseMainWindow()
  {
    // Does nothing when no main form exists.
    if (MainApplicationContext.GetInstance().MainForm != null)
    {
      MainApplicationContext.GetInstance().MainForm.Close();
    }
  }

  public static void ShowAccountNotifications(Account account)
  {
    MainApplicationContext.GetInstance().GetPopupNotifier().ShowAccountNotifications(account, true);
  }

  public static void ClearNotifiedList(Account account)
  {
    // Accounts that do not implement IDataProvider are ignored, and so is a null account.
    IDataProvider provider = account as IDataProvider;
    if (provider != null)
    {
      provider.ClearNotifiedList();
    }
  }

  /// <summary>
  /// Opens account properties
  /// </summary>
  public static void OpenAccountProperties()
  {
    List<Account> accounts = context.GetAlertManager().GetAccountsSorted();

    // A single account opens its editor directly and several open the options dialog on the
    // accounts panel; with no accounts, nothing happens.
    if (accounts.Count == 1)
    {
      AccountEditor.EditAccount(accounts[0]);
      return;
    }

    if (accounts.Count > 1)
    {
      OptionsForm.ShowOptions(MainApplicationContext.GetInstance().GetActiveForm(), typeof(AccountsSettingsPanel));
    }
  }
}
