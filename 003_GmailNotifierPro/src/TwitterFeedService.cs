// Twitter's REST API 1.1 with OAuth 1.0a (HMAC-SHA1) at api.twitter.com: the credentials check, the PIN sign-in (authorize page in the browser, PIN typed back) and the home timeline as items.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Windows.Forms;
using BelroRia;
using GmailNotifierPro;
using Newtonsoft.Json.Linq;

internal sealed class TwitterFeedService
{
    private const string ApiUrl = "https://api.twitter.com/";
    private const string ConsumerKey = "YOUR_CONSUMER_KEY";
    private const string ConsumerSecret = "YOUR_CONSUMER_SECRET";

    // Success, NotAuthorized (missing or refused token: sign in again), AuthorizationError (forbidden) or ConnectionFailed.
    public AuthResult ValidateCredentials(string token, string secret)
    {
        if (string.IsNullOrEmpty(token) || string.IsNullOrEmpty(secret))
        {
            return AuthResult.NotAuthorized;
        }
        try
        {
            Request("GET", ApiUrl + "1.1/account/verify_credentials.json", null, token, secret, null);
            return AuthResult.Success;
        }
        catch (WebException ex)
        {
            Logger.LogException(ex, false, "Twitter credentials");
            return GetFailure(ex);
        }
    }

    // Without the user (interactive false) nothing can be done: the account needs a sign-in.
    public ConnectionState SyncAccount(TwitterAccount account, bool interactive)
    {
        if (!interactive)
        {
            return ConnectionState.ConnectionFailure;
        }
        try
        {
            NameValueCollection requestToken = HttpUtility.ParseQueryString(Request("POST", ApiUrl + "oauth/request_token", null, null, null, "oob"));
            BrowserLauncher.OpenUrl(ApiUrl + "oauth/authorize?oauth_token=" + HttpUtility.UrlEncode(requestToken["oauth_token"]));
            InputDialog.InputResult pin = InputDialog.Show(MainApplicationContext.GetInstance().GetActiveForm(), "Twitter", "PIN:", string.Empty, null, null, true, false);
            if (pin.DialogResult != DialogResult.OK || string.IsNullOrEmpty(pin.ConfirmedURL))
            {
                return ConnectionState.ConnectionFailure;
            }
            NameValueCollection access = HttpUtility.ParseQueryString(Request("POST", ApiUrl + "oauth/access_token",
                "oauth_verifier=" + Encode(pin.ConfirmedURL.Trim()), requestToken["oauth_token"], requestToken["oauth_token_secret"], null));
            account.AccessToken = access["oauth_token"];
            account.AccessTokenSecret = access["oauth_token_secret"];
            return ConnectionState.Ready;
        }
        catch (WebException ex)
        {
            Logger.LogException(ex, false, "Twitter sign-in");
            return ConnectionState.ConnectionFailure;
        }
    }

    public List<ItemInfo> FetchTimelineItems(TwitterAccount account, out ConnectionStatus status)
    {
        status = new ConnectionStatus();
        List<ItemInfo> items = new List<ItemInfo>();
        try
        {
            string json = Request("GET", ApiUrl + "1.1/statuses/home_timeline.json?count=" + account.MaxItems, null, account.AccessToken, account.AccessTokenSecret, null);
            foreach (JToken tweet in JArray.Parse(json))
            {
                MailItemInfo item = new MailItemInfo();
                item.SetAccountId(account.ID);
                item.ItemID = (string)tweet["id_str"];
                item.FromName = (string)tweet.SelectToken("user.name");
                item.Title = (string)tweet["text"];
                item.SetSummary(item.Title);
                item.Link = "https://twitter.com/" + (string)tweet.SelectToken("user.screen_name") + "/status/" + item.ItemID;
                item.Issued = DateTimeOffset.ParseExact((string)tweet["created_at"], "ddd MMM dd HH:mm:ss zzz yyyy", CultureInfo.InvariantCulture).LocalDateTime;
                items.Add(item);
            }
            status.Set(AuthResult.Success, null);
        }
        catch (WebException ex)
        {
            Logger.LogException(ex, false, "Twitter timeline");
            status.Set(GetFailure(ex), ex.Message);
        }
        return items;
    }

    private static AuthResult GetFailure(WebException ex)
    {
        HttpWebResponse response = ex.Response as HttpWebResponse;
        if (response == null)
        {
            return AuthResult.ConnectionFailed;
        }
        return response.StatusCode == HttpStatusCode.Forbidden ? AuthResult.AuthorizationError : AuthResult.NotAuthorized;
    }

    private static string Encode(string text)
    {
        return Uri.EscapeDataString(text ?? string.Empty);
    }

    // Sends a request signed with the consumer key and the given token (none for a request token); body is form data.
    private static string Request(string method, string url, string body, string token, string tokenSecret, string callback)
    {
        SortedDictionary<string, string> oauth = new SortedDictionary<string, string>(StringComparer.Ordinal);
        oauth["oauth_consumer_key"] = ConsumerKey;
        oauth["oauth_nonce"] = Guid.NewGuid().ToString("N");
        oauth["oauth_signature_method"] = "HMAC-SHA1";
        oauth["oauth_timestamp"] = ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString();
        oauth["oauth_version"] = "1.0";
        if (token != null)
        {
            oauth["oauth_token"] = token;
        }
        if (callback != null)
        {
            oauth["oauth_callback"] = callback;
        }

        Uri uri = new Uri(url);
        List<string> pairs = new List<string>();
        foreach (KeyValuePair<string, string> p in oauth)
        {
            pairs.Add(Encode(p.Key) + "=" + Encode(p.Value));
        }
        foreach (string part in (uri.Query.TrimStart('?') + "&" + body).Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string[] kv = part.Split(new[] { '=' }, 2);
            pairs.Add(Encode(HttpUtility.UrlDecode(kv[0])) + "=" + Encode(kv.Length > 1 ? HttpUtility.UrlDecode(kv[1]) : string.Empty));
        }
        pairs.Sort(StringComparer.Ordinal);
        string signatureBase = method + "&" + Encode(uri.GetLeftPart(UriPartial.Path)) + "&" + Encode(string.Join("&", pairs.ToArray()));
        using (HMACSHA1 hmac = new HMACSHA1(Encoding.ASCII.GetBytes(Encode(ConsumerSecret) + "&" + Encode(tokenSecret))))
        {
            oauth["oauth_signature"] = Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(signatureBase)));
        }
        List<string> header = new List<string>();
        foreach (KeyValuePair<string, string> p in oauth)
        {
            header.Add(Encode(p.Key) + "=\"" + Encode(p.Value) + "\"");
        }

        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
        request.Method = method;
        request.Proxy = ProxyHelper.CreateProxy();
        request.Headers[HttpRequestHeader.Authorization] = "OAuth " + string.Join(", ", header.ToArray());
        if (method == "POST")
        {
            byte[] data = Encoding.UTF8.GetBytes(body ?? string.Empty);
            request.ContentType = "application/x-www-form-urlencoded";
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }
        }
        using (WebResponse response = request.GetResponse())
        using (StreamReader reader = new StreamReader(response.GetResponseStream()))
        {
            return reader.ReadToEnd();
        }
    }
}
