/*
 * Checks a Google+ account for new notifications and reports the result to the shared account
 * manager. SaveToAccount logs in through GetCookies, fetches the stream page through GPlusBaseUrl
 * and scrapes its list entries in ParseStream, then hands the status and the items to
 * ApplyProviderUpdate. TestConnection runs the same login and fetch, but lets GPlusBaseUrl open an
 * authorization dialog when the page asks for a prompt. BuildFeed is a separate path: it reads
 * activities and comments of subscribed entities through a GooglePlusClient and trims them to the
 * configured item limit. The manager and the tray form are taken from the application context
 * once, in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BelroRia;
using GmailNotifierPro;
using GmailNotifierPro.Properties;
using System.Windows.Forms;
using System.Net;
using Google.Apis.Plus.v1;
using Google.Apis.Plus.v1.Data;

sealed class GPlusAccountUpdater : AccountEditorBase
{
    /// <summary>
    /// Receives each check's status and items; it is fetched from the application context when the
    /// updater is constructed.
    /// </summary>
    private AccountManager adc;
    /// <summary>
    /// Used to move the authorization dialog onto its UI thread when GPlusBaseUrl runs off that
    /// thread.
    /// </summary>
    private NotifierForm add;

    /// <summary>
    /// Initializes a new instance of the <see cref="GPlusAccountUpdater"/> class.
    /// </summary>
    public GPlusAccountUpdater()
    {
        adc = MainApplicationContext.GetInstance().GetAlertManager();
        add = MainApplicationContext.GetInstance().GetTrayIcon();
    }

    /// <summary>
    /// Checks the account for new items.
    /// </summary>
    /// <param name="a">The account.</param>
    /// <param name="b">if set to <c>true</c> is manual mark.</param>
    public override void SaveToAccount(GmailNotifierPro.Account a, bool b)
    {
        // Accounts that are not GPlusAccount are ignored, and nothing is reported for them.
        GPlusAccount account = a as GPlusAccount;

        if (account != null)
        {
            try
            {
                Logger.LogInfo("Checking " + account.ToString());
                // Starts as an empty result, so a failed login or fetch still reports the account,
                // with no scraped items.
                AccountItems data = new AccountItems(account);
                ConnectionStatus2 exc = new ConnectionStatus2();

                // The inner try turns login or fetch failures into an UnknownError status carrying
                // the exception message, so the manager still gets an update.
                try
                {
                    ConnectionStatus reason;
                    System.Net.CookieContainer Cookies = GetCookies(account, false, out reason);

                    if (Cookies != null)
                    {
                        Logger.LogInfoI("Obtained cookie data");
                        data = ParseStream(account, Cookies);
                    }

                    // reason carries the login outcome from GetCookies even when no cookies came
                    // back.
                    exc.Update(reason);
                }
                catch (Exception ex)
                {
                    Logger.LogException(ex, true, null);
                    exc.UpdateStateAndError(AuthResult.UnknownError, ex.Message);
                }

                // Status and items are applied together; the outer catch only logs failures of
                // this step or of the setup above.
                adc.ApplyProviderUpdate(account.ID, exc, data);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true, null);
            }
        }
    }

    /// <summary>
    /// Tests the account.
    /// </summary>
    /// <param name="a">The account.</param>
    /// <returns></returns>
    public override AuthResult TestConnection(GmailNotifierPro.Account a)
    {
        // Defaults to UnknownError; the login status becomes the result only when the fetched page
        // contains a closing body tag.
        AuthResult exc = AuthResult.UnknownError;
        GPlusAccount account = a as GPlusAccount;

        if (account != null)
        {
            try
            {
                ConnectionStatus reason;
                // Passes forceAuth as true to the login, unlike the periodic check in
                // SaveToAccount.
                System.Net.CookieContainer Cookies = GetCookies(account, true, out reason);
                
                if (Cookies != null)
                {
                    // authorize is true here, so a login prompt opens the interactive dialog
                    // instead of throwing.
                    string data = GPlusBaseUrl(account, Cookies, true);

                    if (!string.IsNullOrEmpty(data))
                    {
                        if (data.Contains("</body>"))
                        {
                            exc = reason.GetStatus();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true, null);
            }
        }

        return exc;
    }

    /// <summary>
    /// Builds the items of the subscribed GPlus entities.
    /// </summary>
    /// <param name="client">The GPlus client.</param>
    /// <param name="account">The GPlus account.</param>
    /// <returns></returns>
    public AccountItems BuildFeed(GooglePlusClient client, GPlusAccount account)
    {
        AccountItems data = new AccountItems(account);
        data.items = new List<ItemInfo>();

        ActivityFeed actsuperdata;

        foreach (GPlusEntity entity in account.SubscribeEntities)
        {
            // One ListActivities call is made per subscribed entity; a null feed skips that
            // entity.
            actsuperdata = client.ListActivities(entity.ID);
            if (actsuperdata != null)
            {
                foreach (Activity item in actsuperdata.Items)
                {
                    GPlusItemInfo gpitem = new GPlusItemInfo();
                    gpitem.SetSource(ItemKind.Activity);
                    gpitem.SetAccountId(account.ID);
                    gpitem.ItemID = item.Id;
                    gpitem.Issued = XmlHelper.GetXmlDate(item.Updated);
                    gpitem.Link = item.Url;
                    gpitem.Title = AppHelpers.TruncateText(TextHelper.StripHtml(item.Title), 50);
                    gpitem.SetSummary(item.Object.Content);
                    gpitem.SetEntity(new GPlusEntity(item.Actor));

                    // The reply count is stored as the item's timestamp and is later compared with
                    // the previous check to decide whether comments need fetching.
                    if (item.Object.Replies.TotalItems != null)
                        gpitem.SetTimestamp(item.Object.Replies.TotalItems.Value);

                    data.items.Add(gpitem);


                    if (GNconfig.Data.GPlusSettings.IncludeComments && gpitem.GetTimestamp() > 0)
                    {
                        string nextPageToken = null;

                        GPlusItemInfo prevItem = null;

                        // Looks up the same activity in the previous result so that its reply
                        // count can be compared.
                        if (account.GPlusData != null && account.GPlusData.items != null)
                            prevItem = account.GPlusData.items.Find(a => (a as GPlusItemInfo).ItemID == gpitem.ItemID) as GPlusItemInfo;

                        // An unchanged reply count skips the comment request; the activity itself
                        // has already been added.
                        if (prevItem != null && prevItem.GetTimestamp() == gpitem.GetTimestamp())
                            continue;

                        // With more replies than the item limit, the difference is sent as the
                        // page token. For example, 35 replies and a limit of 20 give "15";
                        // otherwise the token stays null.
                        if (gpitem.GetTimestamp() > GNconfig.Data.GPlusSettings.GetItems)
                            nextPageToken = (gpitem.GetTimestamp() - GNconfig.Data.GPlusSettings.GetItems).ToString();

                        CommentFeed comments = client.ListComments(item.Id, nextPageToken);

                        if (comments != null)
                        {
                            foreach (Comment comment in comments.Items)
                            {
                                gpitem = new GPlusItemInfo();
                                gpitem.SetSource(ItemKind.Comment);
                                gpitem.SetAccountId(account.ID);
                                gpitem.ItemID = comment.Id;
                                gpitem.Issued = XmlHelper.GetXmlDate(comment.Updated);
                                // Comments link to their parent activity's URL and are titled with
                                // a localized prefix plus up to 50 characters of stripped content.
                                gpitem.Link = item.Url;
                                gpitem.Title = ResourceLocalizer.Translate(LStrings.Comment, false) + ": " + AppHelpers.TruncateText(TextHelper.StripHtml(comment.Object.Content), 50);
                                gpitem.SetSummary(comment.Object.Content);
                                gpitem.SetEntity(new GPlusEntity(comment.Actor));

                                data.items.Add(gpitem);
                            }
                        }
                    }
                }
            }
        }

        // Sorts newest first, because b is compared to a.
        data.items.Sort(delegate(ItemInfo a, ItemInfo b) { return (b as GPlusItemInfo).Issued.CompareTo((a as GPlusItemInfo).Issued); });

        // Keeps only the configured number of newest items. With 25 items and a limit of 20,
        // RemoveRange(20, 5) drops the five oldest.
        if (data.items.Count > GNconfig.Data.GPlusSettings.GetItems)
        {
            data.items.RemoveRange(GNconfig.Data.GPlusSettings.GetItems, data.items.Count - GNconfig.Data.GPlusSettings.GetItems);
        }

        // The unread count equals the number of items kept.
        data.SetAtomUnreadCount(data.items.Count);

        return data;
    }

    /// <summary>
    /// Logs in through GoogleSession and, on success, requests the Google+ home page through the
    /// session's redirect URL, so the returned container holds the site cookies. It returns null
    /// when the login fails or throws; reason then holds TryLogin's status or UnknownError with the
    /// message. After a successful login a container is returned even if the page came back empty,
    /// and reason then stays as TryLogin set it.
    /// </summary>
    private CookieContainer GetCookies(GPlusAccount account, bool forceAuth, out ConnectionStatus reason)
    {
        CookieContainer Cookies = null;
        reason = new ConnectionStatus();

        try
        {
            GoogleSession authh = new GoogleSession();
            bool gotid = authh.TryLogin(account, forceAuth, out reason);

            if (gotid)
            {
                string url = authh.BuildRedirectUrl("https://plus.google.com/");

                Cookies = new CookieContainer();
                HttpRequestHelper rs = new HttpRequestHelper();
                string data = rs.PerformGet(url, ProxyHelper.CreateProxy(), Cookies, "Mozilla/5.0", null, null, false, false);
                // A non-empty response upgrades the status to Success.
                if (!string.IsNullOrEmpty(data))
                    reason.Set(AuthResult.Success, null);
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, false, "Account:" + account.ToString());
            reason.Set(AuthResult.UnknownError, ex.Message);
        }

        return Cookies;
    }

    /// <summary>
    /// Fetches the stream page with the given cookies and returns its HTML, or an empty string in
    /// place of null. If the page contains ":Prompt", authorize decides what happens. When true, it
    /// shows AuthorizationDialog and fetches again only if the user confirms with OK, leaving an
    /// empty string otherwise. When false, it throws "Login required", which SaveToAccount records
    /// as an error status.
    /// </summary>
    private string GPlusBaseUrl(GPlusAccount account, System.Net.CookieContainer cookies, bool authorize)
    {
        HttpRequestHelper rs = new HttpRequestHelper();
        string result = rs.PerformGet("https://plus.google.com/stream", ProxyHelper.CreateProxy(), cookies, "Mozilla/5.0", null, null, false, false);

        if (!string.IsNullOrEmpty(result) && result.Contains(":Prompt"))
        {
            if (authorize)
            {
                result = string.Empty;

                // The dialog is created and shown on the tray form's UI thread, so callers on
                // another thread go through Invoke, which blocks until the delegate has set
                // result.
                if (add.InvokeRequired)
                {
                    add.Invoke(new MethodInvoker(delegate
                    {
                        AuthorizationDialog ask = new AuthorizationDialog(account, "https://plus.google.com/stream");
                        if (ask.ShowDialog() == DialogResult.OK)
                        {
                            result = rs.PerformGet("https://plus.google.com/stream", ProxyHelper.CreateProxy(), cookies, "Mozilla/5.0", null, null, false, false);
                        }
                    }));
                }
                else
                {
                    AuthorizationDialog ask = new AuthorizationDialog(account, "https://plus.google.com/stream");
                    if (ask.ShowDialog() == DialogResult.OK)
                    {
                        result = rs.PerformGet("https://plus.google.com/stream", ProxyHelper.CreateProxy(), cookies, "Mozilla/5.0", null, null, false, false);
                    }
                }
            }
            else
            {
                throw new Exception("Login required");
            }
        }

        return result ?? string.Empty;
    }

    /// <summary>
    /// Scrapes notification entries from the stream HTML. The page is cut at the closing body tag,
    /// and a page without one yields an empty item list. Each entry becomes an item whose ID is a
    /// checksum of its title.
    /// </summary>
    private AccountItems ParseStream(GPlusAccount account, System.Net.CookieContainer cookies)
    {
        AccountItems data = new AccountItems(account);
        data.items = new List<ItemInfo>();

        string page = GPlusBaseUrl(account, cookies, false);
        int end = page.IndexOf("</body>");

        if (end > 0)
            page = page.Substring(0, end);
        else
            page = string.Empty;

        if (!string.IsNullOrEmpty(page))
        {
            // Splits on list-item openings; the loop starts at index 3, so the first three pieces
            // are never read.
            string[] parts = page.Split(new string[] { "<li" }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 3; i < parts.Length; i++)
            {
                // Entry text comes from the span at index 1 of the nested spans; entries without
                // such text are skipped.
                string text = TextHelper.ExtractTagName(TextHelper.ExtractNested(parts[i], "span", 1));

                if (!string.IsNullOrEmpty(text))
                {
                    GPlusItemInfo item = new GPlusItemInfo();
                    item.SetAccountId(account.ID);
                    item.Title = AppHelpers.TruncateText(TextHelper.StripHtml(text), 50);
                    item.SetSummary(text);
                    item.SetSource(ItemKind.Notification);

                    // The first anchor's href decides the kind: a link ending in /mentions or
                    // /shares overrides Notification.
                    string link = TextHelper.ExtractBetween(TextHelper.ExtractNested(parts[i], "<a", 0), "href=\"");

                    if (!string.IsNullOrEmpty(link))
                    {
                        if (link.EndsWith("/mentions"))
                            item.SetSource(ItemKind.Mention);
                        else if (link.EndsWith("/shares"))
                            item.SetSource(ItemKind.Share);
                    }

                    // The ID is the SHA-1 of the truncated title, so entries whose first 50 title
                    // characters match collapse into the first one found.
                    string checksum = ChecksumProvider.GetSHA1(item.Title);

                    if (data.items.Find(a => a.ItemID.Equals(checksum)) == null)
                    {
                        item.ItemID = checksum;
                        data.items.Add(item);
                    }
                }
            }
        }

        return data;
    }
}
