// Checks a Feedly account (cloud.feedly.com v3): the sign-in code becomes tokens, a refused token is refreshed once; the unread entries of all feeds or of one category; marks read are queued as FeedlyAccountTask.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using BelroRia;
using GmailNotifierPro;
using Newtonsoft.Json.Linq;

internal sealed class FeedlySyncProvider : AccountEditorBase
{
    private const string ApiUrl = "https://cloud.feedly.com/v3/";
    private const string ClientSecret = "YOUR_CLIENT_SECRET";
    private AuthFlowController authFlow = new AuthFlowController(new FeedlyLoginHandler());

    public override void SaveToAccount(Account account, bool force)
    {
        FeedlyAccount feedly = account as FeedlyAccount;
        if (feedly == null)
        {
            return;
        }
        Logger.LogInfo("Checking Feedly " + account);
        AccountItems items = new AccountItems(feedly);
        ConnectionStatus2 update = new ConnectionStatus2();
        try
        {
            items = ReadStream(feedly);
            update.UpdateStateAndError(AuthResult.Success, null);
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, false, "Feedly " + account);
            update.UpdateStateAndError(GetFailure(ex), ex.Message);
        }
        MainApplicationContext.GetInstance().GetAlertManager().ApplyProviderUpdate(feedly.ID, update, items);
    }

    public override AuthResult TestConnection(Account account)
    {
        FeedlyAccount feedly = account as FeedlyAccount;
        AuthResult result = Probe(feedly);
        if (result != AuthResult.Success && authFlow.RunAuthorization(true, feedly) == ConnectionState.Ready)
        {
            result = Probe(feedly);
        }
        return result;
    }

    // The account's categories, for the label picker.
    public override PairList CreateAccountOptions(Account account)
    {
        PairList labels = new PairList();
        try
        {
            foreach (JToken category in Call((FeedlyAccount)account, "categories", null))
            {
                labels.AddPair((string)category["label"], (string)category["label"]);
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, false, "Feedly categories");
        }
        return labels;
    }

    // Queues marking one entry read, or (MarkReadAll, entry null) the whole stream.
    public bool EnqueueAction(FeedlyAccount account, MarkOperation action, AtomEntry entry)
    {
        FeedlyAccountTask task = new FeedlyAccountTask();
        task.SetAccount(account);
        task.SetProvider(action);
        task.SetToken(entry != null ? entry.ItemID : null);
        MainApplicationContext.GetInstance().GetSessionState().Enqueue(task);
        return true;
    }

    public void ApplyAction(FeedlyAccountTask task)
    {
        try
        {
            FeedlyAccount account = task.GetAccount();
            JObject marker = new JObject { ["action"] = "markAsRead" };
            if (task.GetProvider() == MarkOperation.MarkReadAll)
            {
                marker["type"] = "categories";
                marker["categoryIds"] = new JArray(GetStreamId(account));
                marker["asOf"] = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
            }
            else
            {
                marker["type"] = "entries";
                marker["entryIds"] = new JArray(task.GetToken());
            }
            Call(account, "markers", marker.ToString());
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, false, "Feedly mark read");
        }
    }

    private AuthResult Probe(FeedlyAccount account)
    {
        try
        {
            Call(account, "profile", null);
            return AuthResult.Success;
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, false, "Feedly test");
            return GetFailure(ex);
        }
    }

    private static AuthResult GetFailure(Exception ex)
    {
        WebException web = ex as WebException;
        HttpWebResponse response = web != null ? web.Response as HttpWebResponse : null;
        if (ex is UnauthorizedAccessException || (response != null && (response.StatusCode == HttpStatusCode.Unauthorized || response.StatusCode == HttpStatusCode.BadRequest)))
        {
            return AuthResult.NotAuthorized;
        }
        return web != null ? AuthResult.ConnectionFailed : AuthResult.Error;
    }

    private string GetStreamId(FeedlyAccount account)
    {
        if (string.IsNullOrEmpty(account.FeedlyUserID))
        {
            account.FeedlyUserID = (string)Call(account, "profile", null)["id"];
        }
        string category = account.UseCustomLabel && !string.IsNullOrEmpty(account.Label) ? account.Label : "global.all";
        return "user/" + account.FeedlyUserID + "/category/" + category;
    }

    private AccountItems ReadStream(FeedlyAccount account)
    {
        string path = "streams/contents?unreadOnly=true&count=" + account.MaxItems + "&streamId=" + HttpUtility.UrlEncode(GetStreamId(account));
        AccountItems items = new AccountItems(account);
        foreach (JToken entry in Call(account, path, null)["items"] ?? new JArray())
        {
            AtomEntry item = new AtomEntry();
            item.SetAccountId(account.ID);
            item.ItemID = (string)entry["id"];
            item.Title = (string)entry["title"] ?? string.Empty;
            item.Link = (string)entry.SelectToken("alternate[0].href");
            item.Issued = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddMilliseconds((long?)entry["published"] ?? 0).ToLocalTime();
            item.SetAuthor((string)entry["author"]);
            item.SetCategory((string)entry.SelectToken("origin.title"));
            item.SetSummary((string)entry.SelectToken("summary.content") ?? (string)entry.SelectToken("content.content"));
            items.items.Add(item);
        }
        return items;
    }

    // GETs (body null) or POSTs JSON to the API; exchanges a sign-in code first and refreshes a refused token once.
    private JToken Call(FeedlyAccount account, string path, string body)
    {
        if (!string.IsNullOrEmpty(account.Code))
        {
            RequestToken(account, "grant_type=authorization_code&code=" + HttpUtility.UrlEncode(account.Code)
                + "&redirect_uri=" + HttpUtility.UrlEncode(StringDecoder.Decode(-870391774)));
            account.Code = null;
        }
        if (string.IsNullOrEmpty(account.AccessToken))
        {
            throw new UnauthorizedAccessException("Sign-in required");
        }
        try
        {
            return Send(account, path, body);
        }
        catch (WebException ex)
        {
            HttpWebResponse response = ex.Response as HttpWebResponse;
            if (response == null || response.StatusCode != HttpStatusCode.Unauthorized || string.IsNullOrEmpty(account.RefreshToken))
            {
                throw;
            }
            RequestToken(account, "grant_type=refresh_token&refresh_token=" + HttpUtility.UrlEncode(account.RefreshToken));
            return Send(account, path, body);
        }
    }

    private static JToken Send(FeedlyAccount account, string path, string body)
    {
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ApiUrl + path);
        request.Proxy = ProxyHelper.CreateProxy();
        request.Headers[HttpRequestHeader.Authorization] = "OAuth " + account.AccessToken;
        if (body != null)
        {
            Write(request, "application/json", body);
        }
        return Read(request);
    }

    private static void RequestToken(FeedlyAccount account, string grant)
    {
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ApiUrl + "auth/token");
        request.Proxy = ProxyHelper.CreateProxy();
        Write(request, "application/x-www-form-urlencoded", grant + "&client_id=" + StringDecoder.Decode(-870391794) + "&client_secret=" + ClientSecret);
        JToken answer = Read(request);
        account.AccessToken = (string)answer["access_token"];
        account.RefreshToken = (string)answer["refresh_token"] ?? account.RefreshToken;
        account.FeedlyUserID = (string)answer["id"] ?? account.FeedlyUserID;
    }

    private static void Write(HttpWebRequest request, string contentType, string body)
    {
        byte[] data = Encoding.UTF8.GetBytes(body);
        request.Method = "POST";
        request.ContentType = contentType;
        using (Stream stream = request.GetRequestStream())
        {
            stream.Write(data, 0, data.Length);
        }
    }

    private static JToken Read(HttpWebRequest request)
    {
        using (WebResponse response = request.GetResponse())
        using (StreamReader reader = new StreamReader(response.GetResponseStream()))
        {
            string text = reader.ReadToEnd();
            return text.Trim().Length > 0 ? JToken.Parse(text) : new JObject();
        }
    }
}
