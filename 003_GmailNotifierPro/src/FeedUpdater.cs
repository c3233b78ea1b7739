// Checks a Google Reader account (ClientLogin, service "reader"): the unread entries of the reading list or of one label; mark read, mark all read and stars go to the server at once.
using System;
using System.Collections.Generic;
using System.Net;
using System.Web;
using BelroRia;
using GmailNotifierPro;
using Newtonsoft.Json.Linq;

internal sealed class FeedUpdater : AccountEditorBase
{
    private const string ApiUrl = "https://www.google.com/reader/api/0/";
    private const string ReadTag = "user/-/state/com.google/read";
    private const string StarTag = "user/-/state/com.google/starred";

    public override void SaveToAccount(Account account, bool force)
    {
        ReaderAccount reader = account as ReaderAccount;
        if (reader == null)
        {
            return;
        }
        Logger.LogInfo("Checking Google Reader " + account);
        AccountItems items = new AccountItems(reader);
        ConnectionStatus2 update = new ConnectionStatus2();
        try
        {
            items = ReadStream(reader, GmailApiClient.ClientLogin(reader, "reader"));
            update.UpdateStateAndError(AuthResult.Success, null);
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, false, "Google Reader " + account);
            update.UpdateStateAndError(GetFailure(ex), ex.Message);
        }
        MainApplicationContext.GetInstance().GetAlertManager().ApplyProviderUpdate(reader.ID, update, items);
    }

    public override AuthResult TestConnection(Account account)
    {
        try
        {
            GmailApiClient.ClientLogin((ReaderAccount)account, "reader");
            return AuthResult.Success;
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, false, "Google Reader test");
            return GetFailure(ex);
        }
    }

    // The account's labels, for the label picker.
    public override PairList CreateAccountOptions(Account account)
    {
        PairList labels = new PairList();
        try
        {
            string auth = GmailApiClient.ClientLogin((ReaderAccount)account, "reader");
            foreach (JToken tag in JObject.Parse(GmailApiClient.Get(ApiUrl + "tag/list?output=json", auth))["tags"])
            {
                string id = (string)tag["id"];
                int label = id.IndexOf("/label/");
                if (label >= 0)
                {
                    labels.AddPair(id.Substring(label + 7), id.Substring(label + 7));
                }
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, false, "Google Reader labels");
        }
        return labels;
    }

    // Marks one entry read, stars or unstars it, or (MarkReadAll, item null) marks the whole stream read.
    public bool EnqueueAction(ReaderAccount account, MarkOperation action, GmailItem item)
    {
        try
        {
            string auth = GmailApiClient.ClientLogin(account, "reader");
            string token = GmailApiClient.Get(ApiUrl + "token", auth).Trim();
            if (action == MarkOperation.MarkReadAll)
            {
                Post(ApiUrl + "mark-all-as-read", "s=" + HttpUtility.UrlEncode(GetStreamId(account)) + "&T=" + token, auth);
            }
            else
            {
                string tag = action == MarkOperation.MarkRead ? ReadTag : StarTag;
                Post(ApiUrl + "edit-tag", "i=" + HttpUtility.UrlEncode(item.ItemID) + (action == MarkOperation.RemoveStar ? "&r=" : "&a=")
                    + HttpUtility.UrlEncode(tag) + "&T=" + token, auth);
            }
            return true;
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, false, "Google Reader " + action);
            return false;
        }
    }

    private static string GetStreamId(ReaderAccount account)
    {
        return account.UseCustomLabel && !string.IsNullOrEmpty(account.Label) ? "user/-/label/" + account.Label : "user/-/state/com.google/reading-list";
    }

    private static AuthResult GetFailure(Exception ex)
    {
        WebException web = ex as WebException;
        if (web == null)
        {
            return AuthResult.Error;
        }
        return GmailApiClient.IsRefused(web) ? AuthResult.AuthFailed : AuthResult.ConnectionFailed;
    }

    private static void Post(string url, string data, string auth)
    {
        Dictionary<string, string> headers = new Dictionary<string, string> { { "Authorization", "GoogleLogin auth=" + auth } };
        new HttpRequestHelper().PerformPost(url, data, ProxyHelper.CreateProxy(), null, "GmailNotifierPro", true, false, headers);
    }

    private static AccountItems ReadStream(ReaderAccount account, string auth)
    {
        string url = ApiUrl + "stream/contents/" + Uri.EscapeDataString(GetStreamId(account)) + "?n=" + account.MaxItems + "&xt=" + HttpUtility.UrlEncode(ReadTag);
        JObject stream = JObject.Parse(GmailApiClient.Get(url, auth));
        AccountItems items = new AccountItems(account);
        items.title = (string)stream["title"];
        foreach (JToken entry in stream["items"] ?? new JArray())
        {
            GmailItem item = new GmailItem();
            item.SetAccountId(account.ID);
            item.ItemID = (string)entry["id"];
            item.Title = (string)entry["title"] ?? string.Empty;
            item.Link = (string)entry.SelectToken("alternate[0].href");
            item.Issued = AppHelpers.FromUnixSeconds((long?)entry["published"] ?? 0);
            item.SetAuthor((string)entry["author"]);
            item.SetCategory((string)entry.SelectToken("origin.title"));
            item.SetSummary((string)entry.SelectToken("summary.content") ?? (string)entry.SelectToken("content.content"));
            List<string> labels = new List<string>();
            foreach (JToken category in entry["categories"] ?? new JArray())
            {
                string name = (string)category;
                if (name.EndsWith("/state/com.google/starred"))
                {
                    item.SetStarred(true);
                }
                else if (name.Contains("/label/"))
                {
                    labels.Add(name.Substring(name.IndexOf("/label/") + 7));
                }
            }
            item.SetLabels(string.Join(", ", labels.ToArray()));
            items.items.Add(item);
        }
        return items;
    }
}
