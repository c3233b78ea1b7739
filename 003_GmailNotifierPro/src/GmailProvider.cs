/*
 * Checks a Gmail account by requesting its mail feed over HTTP with the account's credentials,
 * optionally scoped to a label. It retries once against a domain-based address when a Google Apps
 * account gets a 401. TestConnection only maps the outcome to an AuthResult, while SaveToAccount
 * also parses the XML into MailInfo items and passes status and items to the shared
 * AccountManager.
 */
using System;
using System.Linq;
using System.Xml;
using System.Net;
using System.IO;
using System.Collections.Generic;
using GmailNotifierPro;
using BelroRia;
using Microsoft.VisualBasic;

internal sealed class GmailProvider : AccountEditorBase
{
	private AccountManager accountManager;

	public GmailProvider()
	{
		accountManager = MainApplicationContext.GetInstance().GetAlertManager();
	}

	public override AuthResult TestConnection(Account a)
	{
		// Starts as failed, so a non-GAccount or an exception reports Res_Failed.
		AuthResult result = AuthResult.Res_Failed;

		GAccount acc = a as GAccount;

		if (acc != null)
		{
			try
			{
				ConnectionStatus tag;
				WebResponse response = RequestFeed(acc, out tag);

				result = tag.GetStatus();

				// An OK status without a response counts as failed; a response that did arrive is
				// closed because only its status matters here.
				if (response == null && result == AuthResult.Res_OK)
				{
					result = AuthResult.Res_Failed;
				}
				else if (response != null)
				{
					response.Close();
				}
			}
			catch (Exception ex)
			{ BelroRia.Logger.LogException(ex, true, null); }
		}

		return result;
	}


	public override PairList CreateAccountOptions(Account a)
	{
		// Each server host is added with itself as both key and value.
		PairList list = new PairList();

		foreach (string lbl in ServerDefaults.serverHosts)
		{
			list.AddPair(lbl, lbl);
		}

		return list;
	}


	private WebResponse RequestFeed(GAccount acc, out ConnectionStatus tag)
	{
		WebResponse webResponseReturn = null;
		tag = new ConnectionStatus();

		string label = string.Empty;
		// The label suffix is appended only when a custom label is enabled and non-empty;
		// otherwise the URL is the base alone.
		if (acc.UseCustomLabel && !string.IsNullOrEmpty(acc.Label))
		{
			label = StringDecoder.Decode(-870388515) + acc.Label;
		}

		webResponseReturn = RequestFeedFrom(acc, StringDecoder.Decode(-870439701), label, out tag);

		// The second call's status replaces the first in tag, so the caller sees only the retry's
		// outcome.
		if (tag.GetStatus() == AuthResult.Res_401Unauthorized && acc.IsGoogleApps())
		{
			BelroRia.Logger.LogMessage(StringDecoder.Decode(-870439628) + acc.ToString());
			webResponseReturn = RequestFeedFrom(acc, string.Format(StringDecoder.Decode(-870439611), acc.GetAppsDomain()), label, out tag);
		}
		return webResponseReturn;
	}

	private WebResponse RequestFeedFrom(GAccount acc, string urlBase, string label, out ConnectionStatus tag)
	{
		WebResponse webResponseReturn = null;
		tag = new ConnectionStatus();

		try
		{
			HttpWebRequest webReq = (HttpWebRequest)WebRequest.Create(urlBase + label);
			webReq.Credentials = new NetworkCredential(acc.User, acc.PlainPassword);
			// The helper's proxy is used when it returns one; on null the request keeps its
			// default proxy.
			webReq.Proxy = ProxyHelper.CreateProxy() ?? webReq.Proxy;
			webResponseReturn = (HttpWebResponse)webReq.GetResponse();
			tag.Set(AuthResult.Res_OK, null);
		}
		catch (WebException e)
		{
			BelroRia.Logger.LogException(e, false, StringDecoder.Decode(-870439529) + acc.ToString());
			// A 401 marks bad credentials, and every other web failure, including one with no
			// response at all, is reported as network or site unavailable. Both paths return null.
			if (e.Response != null && e.Response is HttpWebResponse && (e.Response as HttpWebResponse).StatusCode == HttpStatusCode.Unauthorized)
			{
				tag.Set(AuthResult.Res_401Unauthorized, e.Message);
			}
			else
			{
				tag.Set(AuthResult.Res_InternetUnavailableOrWebsiteDown, e.Message);
			}
		}
		catch (Exception ex)
		{
			BelroRia.Logger.LogException(ex, false, StringDecoder.Decode(-870439529) + acc.ToString());
			tag.Set(AuthResult.Res_Failed, ex.Message);
		}
		return webResponseReturn;
	}


	/// <summary>
	/// Checks the account's feed and passes the result to the account manager.
	/// </summary>
	/// <param name="a"></param>
	public override void SaveToAccount(Account a, bool d)
	{
		GAccount acc = a as GAccount;

		if (acc != null)
		{
			try
			{
				BelroRia.Logger.LogInfo(StringDecoder.Decode(-870439517) + a.ToString());

				// Remains an empty item set when no response arrives, so the manager still
				// receives an update carrying the failure status.
				AccountItems prov = new AccountItems(a);

				ConnectionStatus2 st = new ConnectionStatus2();

				try
				{
					ConnectionStatus tag;
					WebResponse response = RequestFeed(acc, out tag);

					if (response != null)
					{
						BelroRia.Logger.LogInfoI(StringDecoder.Decode(-870392874));
						prov = ParseFeed(acc, response.GetResponseStream());

						response.Close();
					}

					// Runs after parsing, so a parse exception skips it and the catch records
					// Res_Failed with the exception message instead.
					st.Update(tag);
				}
				catch (Exception ex)
				{ BelroRia.Logger.LogException(ex, true, null); st.UpdateStateAndError(AuthResult.Res_Failed, ex.Message); }

				accountManager.ApplyProviderUpdate(acc.ID, st, prov);
			}
			catch (Exception ex)
			{ BelroRia.Logger.LogException(ex, true, null); }
		}
	}

	private AccountItems ParseFeed(GAccount a, Stream aa)
	{
		AccountItems provider = new AccountItems(a);
		provider.items = new List<ItemInfo>();

		XmlDocument checkResult = new XmlDocument();
		checkResult.XmlResolver = null;
		checkResult.Load(aa);

		// The unread count and title come from the document's last child, taken as the root
		// element; a non-numeric count throws and fails the whole parse.
		provider.SetAtomUnreadCount(Convert.ToInt32(XmlHelper.GetXmlTagText((XmlElement)checkResult.LastChild, StringDecoder.Decode(-870439485))));

		provider.title = XmlHelper.GetXmlAttribute((XmlElement)checkResult.LastChild, StringDecoder.Decode(-870399884), StringDecoder.Decode(-870398821));

		XmlNodeList entries = checkResult.GetElementsByTagName(StringDecoder.Decode(-870396799));

		foreach (XmlNode entryNode in entries)
		{
			MailInfo mailInfo = new MailInfo();
			mailInfo.SetAccountId(a.ID);
			XmlElement entry = ((XmlElement)entryNode);

			mailInfo.Title = XmlHelper.GetXmlTagText(entry, StringDecoder.Decode(-870399901));
			mailInfo.SetSummary(XmlHelper.GetXmlTagText(entry, StringDecoder.Decode(-870394558)));
			mailInfo.Link = XmlHelper.GetXmlAttribute(entry, StringDecoder.Decode(-870399884), StringDecoder.Decode(-870398821));
			if (!string.IsNullOrEmpty(mailInfo.Link))
			{
				int ptrMsgID = mailInfo.Link.IndexOf(StringDecoder.Decode(-870439437)) + StringDecoder.Decode(-870439437).Length;

				if (ptrMsgID > 0)
				{
					string linktail = mailInfo.Link.Substring(ptrMsgID);
					int idxToDelim = linktail.IndexOf(StringDecoder.Decode(-870389226));

					// The message ID is the text after the marker up to the next delimiter, and it
					// is kept only when that text is non-empty.
					if (idxToDelim > 0)
					{
						mailInfo.XGMMsgID = linktail.Substring(0, idxToDelim);
					}
				}
			}
			mailInfo.Issued = XmlHelper.GetXmlDate(XmlHelper.GetXmlTagText(entry, StringDecoder.Decode(-870439450)));

			mailInfo.ItemID = XmlHelper.GetXmlTagText(entry, StringDecoder.Decode(-870396434));


			XmlNodeList authorList = entry.GetElementsByTagName(StringDecoder.Decode(-870434285));

			if (authorList != null && authorList.Count > 0)
			{
				XmlElement author = ((XmlElement)authorList[0]);

				mailInfo.Author = new ContactItem(XmlHelper.GetXmlTagText(author, StringDecoder.Decode(-870399961)), XmlHelper.GetXmlTagText(author, StringDecoder.Decode(-870434276)));
			}

			CheckNotified(a, entry, mailInfo);

			provider.items.Add(mailInfo);
		}

		// Sorts newest first by comparing y to x; for example, entries issued at 10:00 and 09:00
		// end up in that order.
		provider.items.Sort((x, y) => ((MailInfo)y).Issued.CompareTo(((MailInfo)x).Issued));

		return provider;
	}

	private void CheckNotified(GAccount account, XmlElement mailXml, MailInfo mail)
	{
		// Only entries containing this tag can have their notified state carried over.
		if (mailXml.GetElementsByTagName(StringDecoder.Decode(-870434296)).Count > 0)
		{
			if (account.GetProviderData().items != null && !account.IsNotified(mail)) //if already notified, there is nothing to do
			{
				// Matches the earlier listing by issue time, title and summary rather than by ID;
				// earlier items with a null title or summary never match.
				MailInfo item = (account.GetProviderData().items.Find(delegate (ItemInfo i) { return i.Title != null && i.GetSummary() != null && i.Issued.Equals(mail.Issued) && i.Title.Equals(mail.Title) && i.GetSummary().Equals(mail.GetSummary()); }) as MailInfo);
				// The new entry is marked notified only when the matched earlier item's ID is in
				// the account's notified list.
				if (item != null && account.NotifiedMailList.Contains(item.ItemID)) //if found in the previous listing and was already notified, we should not notify again
				{
					account.SetNotified(mail);
				}
			}
		}
	}

}//end of class
