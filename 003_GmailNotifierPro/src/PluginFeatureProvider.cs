/*
 * Connects the application to its loaded plugins. LoadPlugins takes the plugin instances that
 * PathHelper finds in "*.dll" files, stores each one, gives it a reference back to this host and
 * calls its OnInit. StartPlugins does nothing until plugins have been loaded. It then subscribes
 * to configuration hints, account changes, completed sends and mail change notifications, converts
 * the mail involved into plugin Mail objects and passes them to every plugin, and finally calls
 * OnRun on each. Plugins call back through SendMail, GetAdditionalFeatures and
 * GetAccountIDByDescription.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelroRia;
using GmailNotifierPro;
using GmailNotifierPro.PluginInterface;
using Rebex.Mail;
using Rebex.Mime.Headers;


sealed class PluginFeatureHost : IPluginFeatureProvider {
	
	#region Variables
	private List<PluginBase> plugins;
	/// <summary>
	/// Both delegates are kept in static fields and passed to List.ForEach for every notification.
	/// </summary>
	private static readonly Action<PluginBase> confUpdatedAction = p => p.OnConfigurationChange();
	private static readonly Action<PluginBase> onInitAction = p => p.OnRun();
	#endregion

	#region Accessors
	public List<PluginBase> GetPlugins() {
		return plugins;
	}

	public void SetPlugins(List<PluginBase> value) {
		plugins = value;
	}
	#endregion

	#region Constructors
	/// <summary>
	/// The list starts empty, so HasPlugins stays false until LoadPlugins adds entries.
	/// </summary>
	public PluginFeatureHost() {
		SetPlugins(new List<PluginBase>());
	}
	#endregion

	#region Methods
	public bool HasPlugins() {
		return GetPlugins() != null && GetPlugins().Count > 0;
	}

	public void LoadPlugins() {
		List<NamedValue<PluginBase>> installedPlugins = PathHelper.LoadPlugins<PluginBase>("*.dll");
		foreach (NamedValue<PluginBase> pi in installedPlugins) {
			Logger.LogMessage("Loading plugin from provider: " + pi.GetName());
			// The host reference is assigned before OnInit, so a plugin can already use the
			// provider methods during its own initialisation.
			GetPlugins().Add(pi.GetValue());
			pi.GetValue().PluginFeatureProvider = this;
			pi.GetValue().OnInit();
		}
	}
	
	public void StartPlugins() {
		if (this.HasPlugins()) {
			// Create callbacks here
			GmailNotifierPro.GNconfig.ChangeHintEvent += (a,b) => {
				this.GetPlugins().ForEach(confUpdatedAction);
			};

			MainApplicationContext.GetInstance().GetAlertManager().SubscribeAccountChanged((a,b)=>{
				try {
					// Account ids of zero or below are ignored. The account must be a MailAccount
					// with MailData loaded, and only items that are MailInfo are converted. Every
					// plugin receives the same list. Exceptions are logged rather than passed back
					// to the alert manager.
					if (b.GetAccountId() > 0) {
						MailAccount account = MainApplicationContext.GetInstance().GetAlertManager().GetAccount(b.GetAccountId()) as MailAccount;
						if (account != null && account.MailData != null) {
							List<GmailNotifierPro.PluginInterface.Mail> mails = new List<GmailNotifierPro.PluginInterface.Mail>();
							foreach (ItemInfo i in account.MailData.items) {
								var m = i as MailInfo;
								if (m != null) {
									mails.Add(rebexMsgFromMailInfo(m));
								}
							}
							this.GetPlugins().ForEach(p => p.OnAccountUpdate(mails));
						}
					}
				}
				catch (Exception ex) {
					Logger.LogException(ex, true);
				}
			});

			MailSender2.AddSendCompletedHandler((a,b)=>{
				try {
					Rebex.Mail.MailMessage m = b.GetMailMessage();
					GmailNotifierPro.PluginInterface.Mail mail = rebexMsgFromRbxMsg(m);
					// The Rebex conversion has no account to fill in, so the id is taken from the
					// send-completed event arguments.
					mail.AccountID = b.GetAccountId();
					
					this.GetPlugins().ForEach( p => p.OnMailSent(mail));
				}
				catch (Exception ex) {
					Logger.LogException(ex, true);
				}
			});

			// OnRun is called only after all handlers are registered.
			MailCommandHandler.AddGlobalChangeListener(OnMailMarkRead);

			// Run plugins
			this.GetPlugins().ForEach(onInitAction);
		}
	}

	private void OnMailMarkRead(object sender, ItemNotificationEventArgs e) {
		// Because the conversion runs inside the lambda, each plugin gets its own Mail instance.
		this.GetPlugins().ForEach(p => p.OnMailMarkedRead(this.rebexMsgFromMailInfo(e.GetItem() as MailInfo)));
	}

	private Mail rebexMsgFromRbxMsg(Rebex.Mail.MailMessage m) {
		Mail mail = new Mail();
		// The HTML body is preferred, and the plain text is used when it is null. Only the first
		// From address is kept. Date is the time of conversion, not a date read from the message.
		mail.Body = m.BodyHtml ?? m.BodyText;
		if (m.From.Count > 0)
			mail.From = m.From[0].Address;
		mail.Date = DateTime.Now;
		mail.Subject = m.Subject;
		if (m.To != null && m.To.Count > 0) {
			foreach (MailAddress a in m.To)
				mail.ToList.Add(a.Address);
		}
		if (m.CC != null && m.CC.Count > 0) {
			foreach (MailAddress a in m.CC)
				mail.CcList.Add(a.Address);
		}
		if (m.Bcc != null && m.Bcc.Count > 0) {
			foreach (MailAddress a in m.Bcc)
				mail.BccList.Add(a.Address);
		}
		return mail;
	}

	private Mail rebexMsgFromMailInfo(MailInfo m) {
		Mail mail = new Mail();
		mail.AccountID = m.GetAccountID();
		mail.Body = m.GetBodyHtml();
		if (m.Author != null) {
			mail.From = m.Author.Email;
		}
		mail.ItemID = m.ItemID;
		mail.Link = m.Link;
		mail.Date = m.Issued;
		mail.Subject = m.Title;
		// Each recipient list is replaced only when the source list is non-null; otherwise the
		// Mail object keeps its own default.
		if (m.BccList != null) {
			mail.BccList = new List<string>();
			foreach (ContactItem c in m.BccList) {
				mail.BccList.Add(c.Email);
			}
		}
		if (m.CcList != null) {
			mail.CcList = new List<string>();
			foreach (ContactItem c in m.CcList) {
				mail.CcList.Add(c.Email);
			}
		}
		if (m.ToList != null) {
			mail.ToList = new List<string>();
			foreach (ContactItem c in m.ToList) {
				mail.ToList.Add(c.Email);
			}
		}
		return mail;

	}
	#endregion
	#region PluginFeatureProvider implementation
	public string GetAdditionalFeatures() {
		return GNconfig.Data.AdditionalFeatures;
	}
	
	/// <summary>
	/// Returns false when the id does not resolve to a MailAccount or when sending throws. The
	/// message is sent with an empty attachment list.
	/// </summary>
	public bool SendMail(GmailNotifierPro.PluginInterface.Mail msg) {
		bool ret = false;
		try {
			MailSender mss = new MailSender(new MailSender2());
			MailAccount account = MainApplicationContext.GetInstance().GetAlertManager().GetAccount(msg.AccountID) as MailAccount;
			if (account != null) {
				SenderContactResolver info = new SenderContactResolver(account, null);
				ret = mss.SendMessage(info, msg.ToList, msg.CcList, msg.BccList, msg.Subject, msg.Body, true, new List<MailAttachment>(), null, 0);
			}
		}
		catch (Exception ex) {
			Logger.LogException(ex, true);
		}
		return ret;
	}

	public int GetAccountIDByDescription(string accountDescription) {
        int ret = -1;
		try {
            if (MainApplicationContext.GetInstance().GetAlertManager() != null) {
                // The match is exact and case-sensitive, and with duplicate descriptions the first
                // account in sorted order wins. The method returns -1 when there is no alert
                // manager, no match, or an exception.
                Account a = MainApplicationContext.GetInstance().GetAlertManager().GetAccountsSorted().Find(acc => acc.Description.Equals(accountDescription));
                if (a != null) {
                    ret = a.ID;
                }
            }
		} catch (Exception ex) {
			Logger.LogException(ex, true);
		}
		return ret;
	}
	#endregion
}
