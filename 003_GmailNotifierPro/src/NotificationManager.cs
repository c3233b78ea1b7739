// Pops up items: the new ones of a check and, on request or every notify-again interval, all unread ones; applies the on-notification rules (ActionMatcher), the popup settings and the schedule (AppController.CanShowPopup through ScheduleChecker), the theme and its sound.
using System;
using System.Collections.Generic;
using System.IO;
using System.Media;
using System.Windows.Forms;
using BelroRia;
using GmailNotifierPro;

internal sealed class NotificationManager
{
    private readonly ActionMatcher matcher = new ActionMatcher();
    private readonly System.Threading.Timer notifyAgainTimer;
    private NotificationPopup popup;
    private DateTime lastNotifyAgain = DateTime.Now;

    public NotificationManager()
    {
        notifyAgainTimer = new System.Threading.Timer(OnNotifyAgainTimer, null, 10000, 10000);
    }

    // Shows every unread item of the accounts that notify (tray click, shortcut, menu).
    public void NotifyUnread()
    {
        lastNotifyAgain = DateTime.Now;
        List<ItemInfo> items = new List<ItemInfo>();
        foreach (Account account in MainApplicationContext.GetInstance().GetAlertManager().GetAccountsSorted())
        {
            IDataProvider provider = account as IDataProvider;
            if (account.Enabled && !account.DisableNotifications && provider != null && provider.SupportPopup() && provider.GetProviderData() != null)
            {
                items.AddRange(provider.GetProviderData().GetViewableItems().FindAll(i => i.State == ItemState.Unread));
            }
        }
        Notify(items);
    }

    // The unread items of a check that were not shown before (AccountManager.ApplyProviderUpdate).
    public void NotifyNewItems(List<ItemInfo> items)
    {
        Notify(items);
    }

    private void OnNotifyAgainTimer(object state)
    {
        if (MainApplicationContext.IsRestarting())
        {
            notifyAgainTimer.Dispose();
            return;
        }
        int interval = GNconfig.Data.PreferencesPopup.NotifyAgainInterval;
        if (interval > 0 && lastNotifyAgain.AddSeconds(interval) <= DateTime.Now)
        {
            NotifyUnread();
        }
    }

    private void Notify(List<ItemInfo> items)
    {
        // popups off, a full-screen program, the flyout open, or the quiet-hours schedule (ScheduleChecker)
        if (items.Count == 0 || !AppController.CanShowPopup())
        {
            return;
        }
        // the rules: DisableNotification drops the item, SetTheme picks its theme
        List<ItemInfo> shown = new List<ItemInfo>();
        int themeId = -1;
        foreach (ItemInfo item in items)
        {
            bool disabled = false;
            int itemTheme = -1;
            foreach (NotificationAction action in matcher.GetMatchingActions(item, ActionTrigger.OnNotificaton))
            {
                if (action.ActionType == OnNotificationActionType.DisableNotification)
                {
                    disabled = true;
                }
                else if (action.ActionType == OnNotificationActionType.SetTheme)
                {
                    itemTheme = action.ThemeID;
                }
            }
            if (disabled)
            {
                continue;
            }
            if (itemTheme < 0)
            {
                Account account = item.GetAccount();
                itemTheme = account != null ? account.ThemeID : 0;
            }
            if (shown.Count == 0)
            {
                themeId = itemTheme;
            }
            shown.Add(item);
        }
        if (shown.Count == 0)
        {
            return;
        }
        if (GNconfig.Data.NotifyOldestFirst)
        {
            shown.Sort((a, b) => a.Issued.CompareTo(b.Issued));
        }
        else
        {
            shown.Sort((a, b) => b.Issued.CompareTo(a.Issued));
        }
        MainApplicationContext context = MainApplicationContext.GetInstance();
        Theme theme = context.GetHotkeyManager().GetLiveThemeOrDefault(themeId);
        context.GetTrayIcon().BeginInvoke(new MethodInvoker(delegate
        {
            try
            {
                Show(shown, theme);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true, null);
            }
        }));
    }

    // On the UI thread: one popup, to which items are added while it is open.
    private void Show(List<ItemInfo> items, Theme theme)
    {
        bool open = popup != null && !popup.IsDisposed && popup.Visible;
        if (!open || !GNconfig.Data.PreferencesPopup.PlaySoundOnce)
        {
            PlaySound(theme);
        }
        if (GNconfig.Data.PreferencesPopup.SoundOnly)
        {
            return;
        }
        if (open)
        {
            List<ItemInfo> all = new List<ItemInfo>(popup.GetItems());
            all.AddRange(items.FindAll(i => !all.Contains(i)));
            items = all;
        }
        else if (popup == null || popup.IsDisposed)
        {
            popup = new NotificationPopup();
        }
        popup.ShowItems(items, theme);
    }

    // The theme's own wave file, or a system sound for the built-in ones.
    private static void PlaySound(Theme theme)
    {
        if (theme.SoundNotificationType == SoundType.None)
        {
            return;
        }
        if (theme.SoundNotificationType == SoundType.Custom && File.Exists(theme.WaveFile))
        {
            AppHelpers.OpenTarget(theme.WaveFile, true);
        }
        else
        {
            SystemSounds.Asterisk.Play();
        }
    }
}
