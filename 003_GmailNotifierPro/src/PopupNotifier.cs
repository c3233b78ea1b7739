using System;
using System.Windows.Forms;
using BelroRia;
using System.Threading;
using System.Timers;

class PopupNotifier
{
	private const int SW_SHOWNOACTIVATE = 4;

	//Models
	private AccountManager accountManager;
	private ReminderForm reminderForm;
	private MainApplicationContext context;

	public PopupNotifier()
	{
		context = MainApplicationContext.GetInstance();
		accountManager = context.GetAlertManager();

		reminderForm = new ReminderForm();
		var handle = reminderForm.Handle; //creates the window handle, so the form can be invoked from the monitor thread

		Thread eventMonitor = new Thread(new ThreadStart(() =>
		{
			while (true)
			{
				lock (ReminderForm.SyncRoot)
				{
					try
					{
						if (AppController.CanShowPopup())
						{
							if (GmailNotifierPro.GNconfig.Data.DisablePopup == false)
							{
								if (HasActiveNonNotified())
								{
									ShowReminderWindow();
								}
							}
						}
					}
					catch (Exception x)
					{
						BelroRia.Logger.LogException(x, true, null);
					}
				}
				if (MainApplicationContext.IsRestarting())
					break;
				System.Threading.Thread.Sleep(2000);
			}
		}));

		eventMonitor.IsBackground = true;
		eventMonitor.Start();
	}

	private bool HasActiveNonNotified()
	{
		bool result = false;
		foreach (var account in accountManager.GetAccountsSorted())
		{
			var custAcc = account as GmailNotifierPro.GenericCalendarAccount;

			if (custAcc != null)
			{
				result = custAcc.IsActiveNonNotified();
				if (result)
					break; //at least 1 not notified record found
			}
		}
		return result;
	}

	private bool HasActiveEntries()
	{
		bool result = false;
		foreach (var account in accountManager.GetAccountsSorted())
		{
			var custAcc = account as GmailNotifierPro.GenericCalendarAccount;

			if (custAcc != null)
			{
				result = custAcc.GetActiveEntries().Count > 0;
				if (result)
					break; //at least 1 active record found
			}
		}
		return result;
	}

	private void ShowReminderWindow()
	{
		if (reminderForm.IsHandleCreated)
		{
			reminderForm.BeginInvoke((MethodInvoker)delegate
			{
				if (!reminderForm.Visible)
				{
					//window created invisible first: this time we have to make it visible, when we do this,
					//the WM does not reset the Z order: the config form can be visible behind the notification form.
					reminderForm.TopMost = true; //showing it as a topmost window brings it to the top.
					NativeMethods.ShowWindow(reminderForm.Handle, SW_SHOWNOACTIVATE); //show without activating it

					reminderForm.ShowReminders(true);
					reminderForm.TopMost = GmailNotifierPro.GNconfig.Data.CalendarSettings.AlwaysOnTop;
				}
			});
		}
	}
}
