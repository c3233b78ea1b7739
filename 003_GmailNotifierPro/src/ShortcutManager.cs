/*
 * Manages the global hotkeys kept in the configuration's shortcut list and turns key presses into
 * ShortcutAction callbacks. The constructor hooks disposal at shutdown, stores the tray window and
 * registers every shortcut. Registration gives each shortcut without a handler a HotKeyFilter,
 * assigning an ID when it has none. It wires the filter's pressed event to the shared static
 * action handler unless actions are suppressed. Static binding tables (system, popup and their
 * union) map action types to display text and parameter kinds for the lookup helpers. Subscribers
 * join or leave through lock-free loops on one static delegate field.
 */
using BelroRia;
using GmailNotifierPro;
using GmailNotifierPro.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Shortcut = GmailNotifierPro.Shortcut;

internal sealed partial class ShortcutManager
{
	/// <summary>
	/// Order matters: appWindow must be set before RegisterShortcuts, because registration passes
	/// it to HandleControl for each shortcut.
	/// </summary>
	public ShortcutManager ()
	{
		MainApplicationContext context = MainApplicationContext.GetInstance();
		context.AddShutdownHandler(new EventHandler(this.ShutdownEventHandler));
		this.appWindow = context.GetTrayIcon();
		this.RegisterShortcuts (ShortcutManager.ShortcutScope.ACT_MODIFY_ALL);
	}

	/// <summary>
	/// Lock-free subscribe. It combines the handler with a snapshot, then publishes the result only
	/// if the field still holds that snapshot. If another thread changed the field in between,
	/// CompareExchange returns the newer value, the loop retries with it, and no concurrent add is
	/// lost.
	/// </summary>
	public static void AddActionHandler (ShortcutManager.ShortcutActionHandler handler)
	{
		ShortcutManager.ShortcutActionHandler current = ShortcutManager.actionHandler;
		ShortcutManager.ShortcutActionHandler expected;
		do
		{
			expected = current;
			ShortcutManager.ShortcutActionHandler value = (ShortcutManager.ShortcutActionHandler)Delegate.Combine(expected, handler);
			current = System.Threading.Interlocked.CompareExchange<ShortcutManager.ShortcutActionHandler>(ref ShortcutManager.actionHandler, value, expected);
		}
		while (current != expected);
	}

	/// <summary>
	/// Mirror of AddActionHandler. Removing a handler that is not subscribed leaves the list
	/// unchanged. Removing the last one sets the field to null, which RaiseShortcutAction checks
	/// before invoking.
	/// </summary>
	public static void RemoveActionHandler (ShortcutManager.ShortcutActionHandler handler)
	{
		ShortcutManager.ShortcutActionHandler current = ShortcutManager.actionHandler;
		ShortcutManager.ShortcutActionHandler expected;
		do
		{
			expected = current;
			ShortcutManager.ShortcutActionHandler value = (ShortcutManager.ShortcutActionHandler)Delegate.Remove(expected, handler);
			current = System.Threading.Interlocked.CompareExchange<ShortcutManager.ShortcutActionHandler>(ref ShortcutManager.actionHandler, value, expected);
		}
		while (current != expected);
	}

	public static bool GetActionsSuppressed ()
	{
		return ShortcutManager.actionsSuppressed;
	}

	/// <summary>
	/// The flag is read only at press time inside the handler attached in RegisterShortcuts. While
	/// it is set, hotkeys stay hooked and presses are ignored.
	/// </summary>
	public static void SetActionsSuppressed (bool suppressed)
	{
		ShortcutManager.actionsSuppressed = suppressed;
	}

	/// <summary>
	/// Runs at application shutdown and disposes every shortcut in the configured list.
	/// </summary>
	private void ShutdownEventHandler (object sender, EventArgs e)
	{
		foreach (Shortcut shortcut in GNconfig.Data.ShortcutList)
		{
			shortcut.Dispose ();
		}
	}

	/// <summary>
	/// Returns GetArgument() of the first binding in AllActions whose type matches. A null
	/// shortcut, a null action or an unknown type yields an empty string.
	/// </summary>
	public static string GetActionName (Shortcut shortcut)
	{
		string result = string.Empty;
		if (shortcut != null && shortcut.Action != null)
		{
			foreach (ShortcutBinding binding in ShortcutManager.AllActions)
			{
				if (shortcut.Action.Type == binding.GetActionType())
				{
					result = binding.GetArgument();
					break;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Only account-targeted bindings produce text: param1 is converted to an int account ID and
	/// the account's Description is returned. editable selects GetEditableAccount instead of
	/// GetAccount. Any exception along the way is logged and leaves the result empty, for example
	/// an unknown type (null binding) or a param1 Convert.ToInt32 cannot parse.
	/// </summary>
	public static string GetActionTargetName (Shortcut shortcut, bool editable)
	{
		string result = string.Empty;
		if (shortcut != null && shortcut.Action != null)
		{
			try
			{
				ShortcutBinding binding = ShortcutManager.FindActionInfo (shortcut.Action.Type);
				if (binding.GetTarget() == ActionParamKind.ent_Account)
				{
					AccountManager accountManager = MainApplicationContext.GetInstance().GetAlertManager();
					Account account = null;
					if (editable)
					{
						account = accountManager.GetEditableAccount(Convert.ToInt32(shortcut.Action.param1));
					}
					else
					{
						account = accountManager.GetAccount(Convert.ToInt32(shortcut.Action.param1));
					}
					result = account.Description;
				}
			}
			catch (Exception ex)
			{
				Logger.LogException(ex, true, null);
			}
		}
		return result;
	}

	/// <summary>
	/// Linear search returning the first match, or null when the type is in neither table. System
	/// bindings are searched before popup bindings, following the order of AllActions.
	/// </summary>
	public static ShortcutBinding FindActionInfo (ShortcutActionType actionType)
	{
		ShortcutBinding result = null;
		foreach (ShortcutBinding binding in ShortcutManager.AllActions)
		{
			if (binding.GetActionType() == actionType)
			{
				result = binding;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Falls back to ent_PlainString for types that have no binding.
	/// </summary>
	public static ActionParamKind GetActionTargetKind (ShortcutActionType actionType)
	{
		ActionParamKind result = ActionParamKind.ent_PlainString;
		ShortcutBinding binding = ShortcutManager.FindActionInfo(actionType);
		if (binding != null)
		{
			result = binding.GetTarget();
		}
		return result;
	}

	/// <summary>
	/// Modifiers are always written in the order Control, Shift, Alt, whatever order the value was
	/// built in. For example, Keys.Alt | Keys.Control | Keys.F5 gives "Control+Alt+F5".
	/// </summary>
	public static string FormatKeys (Keys key)
	{
		string text = string.Empty;
		if ((key & Keys.Control) != 0)
		{
			text += "Control+";
		}
		if ((key & Keys.Shift) != 0)
		{
			text += "Shift+";
		}
		if ((key & Keys.Alt) != 0)
		{
			text += "Alt+";
		}
		if (text.Length == 0)
		{
			text = "None";
		}
		// Clears the three modifier bits so that only the key code is left for ToString.
		key = (key & ~Keys.Control & ~Keys.Alt & ~Keys.Shift);
		if ((int)key != 0)
		{
			text += key.ToString();
		}
		return text;
	}

	/// <summary>
	/// Returns the configuration's own list, so changes made by callers change the configuration
	/// directly.
	/// </summary>
	public List<Shortcut> GetShortcutList ()
	{
		return GNconfig.Data.ShortcutList;
	}

	/// <summary>
	/// Only appends. The new shortcut gets no hotkey until RegisterShortcuts runs again, as it does
	/// from ReplaceShortcuts.
	/// </summary>
	public void AddShortcut (Shortcut shortcut)
	{
		GNconfig.Data.ShortcutList.Add (shortcut);
	}

	/// <summary>
	/// Old shortcuts are matched to new ones by ID. Those whose ID is missing from the new list are
	/// disposed; those with a matching ID are left alive, since the new list may reuse them.
	/// Re-registration then hooks shortcuts that have no handler and rehooks those with modified
	/// keys.
	/// </summary>
	public void ReplaceShortcuts (List<Shortcut> shortcuts)
	{
		foreach (Shortcut shortcut in GNconfig.Data.ShortcutList)
		{
			if (shortcuts.Find(x => x.ID == shortcut.ID) == null)
			{
				shortcut.Dispose();
			}
		}
		GNconfig.Data.ShortcutList = shortcuts;
		this.RegisterShortcuts (ShortcutManager.ShortcutScope.ACT_MODIFY_ALL);
	}

	/// <summary>
	/// ACT_MODIFY_ALL accepts every type. POPUP and NONPOPUP accept only types in PopupActions and
	/// SystemActions respectively. Any other scope value accepts nothing.
	/// </summary>
	private bool IsInScope(ShortcutActionType actionType, ShortcutManager.ShortcutScope scope)
	{
		bool result = false;
		if (scope == ShortcutManager.ShortcutScope.ACT_MODIFY_ALL)
		{
			result = true;
		}
		else if (scope == ShortcutManager.ShortcutScope.ACT_MODIFY_POPUP)
		{
			foreach (ShortcutBinding binding in ShortcutManager.PopupActions)
			{
				if (binding.GetActionType() == actionType)
				{
					result = true;
					break;
				}
			}
		}
		else if (scope == ShortcutManager.ShortcutScope.ACT_MODIFY_NONPOPUP)
		{
			foreach (ShortcutBinding binding2 in ShortcutManager.SystemActions)
			{
				if (binding2.GetActionType() == actionType)
				{
					result = true;
					break;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Calls TryUnhook on each configured shortcut whose action type falls in the scope.
	/// </summary>
	private void UnregisterShortcuts(ShortcutManager.ShortcutScope scope)
	{
		foreach (Shortcut shortcut in GNconfig.Data.ShortcutList)
		{
			if (this.IsInScope(shortcut.Action.Type, scope))
			{
				shortcut.TryUnhook ();
			}
		}
	}

	/// <summary>
	/// Reads shortcut.Action.Type for every entry, so each configured shortcut must have a non-null
	/// Action.
	/// </summary>
	private void RegisterShortcuts (ShortcutManager.ShortcutScope scope)
	{
		foreach (Shortcut shortcut in GNconfig.Data.ShortcutList)
		{
			if (this.IsInScope(shortcut.Action.Type, scope))
			{
				// The modifier flags and the bare key code are split apart because HotKeyFilter
				// and SetHotKey take them as separate arguments.
				bool shift = (shortcut.Keys & Keys.Shift) != 0;
				bool control = (shortcut.Keys & Keys.Control) != 0;
				bool alt = (shortcut.Keys & Keys.Alt) != 0;
				Keys k = shortcut.Keys & ~Keys.Control & ~Keys.Alt & ~Keys.Shift;
				if (shortcut.GetHandler() == null)
				{
					// An ID of 0 means none is assigned yet. It is given max+1, so existing IDs 3
					// and 7 lead to 8.
					if (shortcut.ID == 0)
					{
						shortcut.ID = this.GetNextShortcutId();
					}
					shortcut.SetHandler(new HotKeyFilter(k, shortcut.ID, shift, control, alt, false, shortcut));
					// The sender must be a Shortcut to trigger anything. Other senders, and
					// presses while actions are suppressed, are dropped.
					shortcut.GetHandler().AddHotKeyPressedHandler(new HandledEventHandler((object sender, HandledEventArgs e) => {
						Shortcut pressed = sender as Shortcut;
						if (pressed != null && !ShortcutManager.GetActionsSuppressed())
						{
							this.RaiseShortcutAction(pressed.Action);
						}
					}));
					shortcut.HandleControl (this.appWindow);
				}
				else if (shortcut.IsKeyModified)
				{
					shortcut.TryUnhook ();
					shortcut.GetHandler().SetHotKey (k, shift, control, alt, false);
					shortcut.HandleControl (this.appWindow);
				}
			}
		}
	}

	/// <summary>
	/// Returns the largest ID in the list plus one. An empty list, or one where every ID is 0,
	/// gives 1.
	/// </summary>
	private int GetNextShortcutId ()
	{
		int result = 0;
		foreach (Shortcut shortcut in GNconfig.Data.ShortcutList)
		{
			if (shortcut.ID > result)
			{
				result = shortcut.ID;
			}
		}
		return result + 1;
	}

	/// <summary>
	/// Does nothing when there are no subscribers or the action is null. Otherwise every subscribed
	/// handler runs in the order it was added.
	/// </summary>
	private void RaiseShortcutAction (ShortcutAction action)
	{
		if (ShortcutManager.actionHandler != null && action != null)
		{
			ShortcutManager.actionHandler (action);
		}
	}

	/// <summary>
	/// Bindings for actions outside the notification popup. The display strings are translated
	/// once, when the type initializes. Only the account entries take an account as their
	/// parameter.
	/// </summary>
	public static List<ShortcutBinding> SystemActions = new List<ShortcutBinding>
	{
	new ShortcutBinding(ShortcutActionType.OpenAccount, ActionParamKind.ent_Account, ResourceLocalizer.Translate(LStrings.OpenInWebBrowser, false)),
	new ShortcutBinding(ShortcutActionType.EnableAccount, ActionParamKind.ent_Account, ResourceLocalizer.Translate(LStrings.EnableCheckAccount, false)),
	new ShortcutBinding(ShortcutActionType.DisableAccount, ActionParamKind.ent_Account, ResourceLocalizer.Translate(LStrings.DisableAccount, false)),
	new ShortcutBinding(ShortcutActionType.EnableNotifications, ActionParamKind.ent_PlainString, ResourceLocalizer.Translate(LStrings.EnableNotifications, false)),
	new ShortcutBinding(ShortcutActionType.DisableNotifications, ActionParamKind.ent_PlainString, ResourceLocalizer.Translate(LStrings.DisableNotifications, false)),
	new ShortcutBinding(ShortcutActionType.CheckNow, ActionParamKind.ent_PlainString, ResourceLocalizer.Translate(LStrings.ClickActionCheckNow, false)),
	new ShortcutBinding(ShortcutActionType.NotifyUnread, ActionParamKind.ent_PlainString, ResourceLocalizer.Translate(LStrings.ClickActionNotifyAgain, false)),
	new ShortcutBinding(ShortcutActionType.OpenMainWindow, ActionParamKind.ent_PlainString, ResourceLocalizer.Translate(LStrings.ClickActionShowWindow, false)),
	new ShortcutBinding(ShortcutActionType.ShowFlyout, ActionParamKind.ent_PlainString, ResourceLocalizer.Translate(LStrings.ShowFlyout, false)),
	new ShortcutBinding(ShortcutActionType.NewMail, ActionParamKind.ent_PlainString, ResourceLocalizer.Translate(LStrings.ClickActionComposeMail, false)),
	new ShortcutBinding(ShortcutActionType.StopBlink, ActionParamKind.ent_PlainString, ResourceLocalizer.Translate(LStrings.StopScrollLockBlink, false)),
	new ShortcutBinding(ShortcutActionType.OpenAccountProperties, ActionParamKind.ent_PlainString, ResourceLocalizer.Translate(LStrings.EditAccountSettings, false)),
	new ShortcutBinding(ShortcutActionType.Exit, ActionParamKind.ent_PlainString, ResourceLocalizer.Translate(LStrings.Exit, false))
	};

	/// <summary>
	/// Bindings for popup buttons, all with a plain-string parameter, labelled through
	/// TranslateClean.
	/// </summary>
	public static List<ShortcutBinding> PopupActions = new List<ShortcutBinding>
	{
	new ShortcutBinding(ShortcutActionType.PopupOpen, ActionParamKind.ent_PlainString, ResourceLocalizer.TranslateClean(LStrings.OpenBtn)),
	new ShortcutBinding(ShortcutActionType.PopupOpenMainWindow, ActionParamKind.ent_PlainString, ResourceLocalizer.TranslateClean(LStrings.OpenInGmailNotifierPro)),
	new ShortcutBinding(ShortcutActionType.PopupReply, ActionParamKind.ent_PlainString, ResourceLocalizer.TranslateClean(LStrings.ReplyBtn)),
	new ShortcutBinding(ShortcutActionType.PopupReplyAll, ActionParamKind.ent_PlainString, ResourceLocalizer.TranslateClean(LStrings.ReplyAllBtn)),
	new ShortcutBinding(ShortcutActionType.PopupForward, ActionParamKind.ent_PlainString, ResourceLocalizer.TranslateClean(LStrings.ForwardBtn)),
	new ShortcutBinding(ShortcutActionType.PopupMarkRead, ActionParamKind.ent_PlainString, ResourceLocalizer.TranslateClean(LStrings.MarkReadBtn)),
	new ShortcutBinding(ShortcutActionType.PopupAddStar, ActionParamKind.ent_PlainString, ResourceLocalizer.TranslateClean(LStrings.AddStarBtn)),
	new ShortcutBinding(ShortcutActionType.PopupRemoveStar, ActionParamKind.ent_PlainString, ResourceLocalizer.TranslateClean(LStrings.RemoveStarBtn)),
	new ShortcutBinding(ShortcutActionType.PopupSpam, ActionParamKind.ent_PlainString, ResourceLocalizer.TranslateClean(LStrings.MarkSpamBtn)),
	new ShortcutBinding(ShortcutActionType.PopupArchive, ActionParamKind.ent_PlainString, ResourceLocalizer.TranslateClean(LStrings.ArchiveBtn)),
	new ShortcutBinding(ShortcutActionType.PopupDelete, ActionParamKind.ent_PlainString, ResourceLocalizer.TranslateClean(LStrings.DeleteBtn)),
	new ShortcutBinding(ShortcutActionType.PopupClose, ActionParamKind.ent_PlainString, ResourceLocalizer.TranslateClean(LStrings.CloseBtn))
	};

	/// <summary>
	/// Filled by the static constructor. Field initializers run before that body, so both source
	/// tables already exist when it runs.
	/// </summary>
	public static List<ShortcutBinding> AllActions = new List<ShortcutBinding>();

	/// <summary>
	/// Label for each parameter kind. Plain-string parameters get an empty label and account
	/// parameters the translated word for account.
	/// </summary>
	public static Dictionary<ActionParamKind, string> ActionLabels = new Dictionary<ActionParamKind, string>
	{
	{
		ActionParamKind.ent_PlainString,
		string.Empty
	},
	{
		ActionParamKind.ent_Account,
		ResourceLocalizer.Translate(LStrings.Account, false)
	}
	};

	/// <summary>
	/// Tray window handed to each shortcut's HandleControl during registration.
	/// </summary>
	private NotifierForm appWindow;

	/// <summary>
	/// Multicast delegate shared by all instances, changed only through the compare-exchange loops.
	/// </summary>
	private static ShortcutManager.ShortcutActionHandler actionHandler;

	private static bool actionsSuppressed;

	/// <summary>
	/// Builds AllActions as the system bindings followed by the popup bindings. That order decides
	/// which binding FindActionInfo and GetActionName return first.
	/// </summary>
	static ShortcutManager()
	{
		foreach (ShortcutBinding item in ShortcutManager.SystemActions)
		{
			ShortcutManager.AllActions.Add(item);
		}
		foreach (ShortcutBinding item2 in ShortcutManager.PopupActions)
		{
			ShortcutManager.AllActions.Add(item2);
		}
	}

	/// <summary>
	/// Signature that subscribers use to receive the action of a pressed shortcut.
	/// </summary>
	public delegate void ShortcutActionHandler(ShortcutAction action);
}
