// GETs a Windows Live API URL (OneDrive, Outlook calendar) with the account's bearer token: a sign-in code is first exchanged at login.live.com, an expired or refused token refreshed once.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using BelroRia;
using GmailNotifierPro;
using Newtonsoft.Json.Linq;

internal static class SkyDriveHttpClient
{
    private const string TokenUrl = "https://login.live.com/oauth20_token.srf";
    private const string ClientId = "YOUR_CLIENT_ID";
    private const string ClientSecret = "YOUR_CLIENT_SECRET";
    private const string RedirectUri = "http://localhost";

    public static string FetchWithTokenRefresh(string url, Account account, bool refresh, out ConnectionStatus status)
    {
        status = new ConnectionStatus();
        IExpiringOAuthTokens tokens = (IExpiringOAuthTokens)account;
        IOAuthTokens code = (IOAuthTokens)account;
        try
        {
            if (!string.IsNullOrEmpty(code.AuthorizationCode))
            {
                RequestToken(tokens, "grant_type=authorization_code&code=" + HttpUtility.UrlEncode(code.AuthorizationCode));
                code.AuthorizationCode = null;
            }
            else if (refresh && !string.IsNullOrEmpty(tokens.RefreshToken) && tokens.AccessTokenExpirationUtc.HasValue
                && tokens.AccessTokenExpirationUtc.Value <= DateTime.UtcNow.AddMinutes(1))
            {
                RequestToken(tokens, "grant_type=refresh_token&refresh_token=" + HttpUtility.UrlEncode(tokens.RefreshToken));
            }
            if (string.IsNullOrEmpty(tokens.AccessToken))
            {
                status.Set(AuthResult.NotAuthorized, "Sign-in required");
                return null;
            }
            string text;
            try
            {
                text = Get(url, tokens.AccessToken);
            }
            catch (WebException ex)
            {
                HttpWebResponse response = ex.Response as HttpWebResponse;
                if (!refresh || string.IsNullOrEmpty(tokens.RefreshToken) || response == null || response.StatusCode != HttpStatusCode.Unauthorized)
                {
                    throw;
                }
                RequestToken(tokens, "grant_type=refresh_token&refresh_token=" + HttpUtility.UrlEncode(tokens.RefreshToken));
                text = Get(url, tokens.AccessToken);
            }
            status.Set(AuthResult.Success, null);
            return text;
        }
        catch (WebException ex)
        {
            Logger.LogException(ex, false, "Live request " + url);
            HttpWebResponse response = ex.Response as HttpWebResponse;
            bool refused = response != null && (response.StatusCode == HttpStatusCode.Unauthorized || response.StatusCode == HttpStatusCode.BadRequest);
            status.Set(refused ? AuthResult.NotAuthorized : AuthResult.ConnectionFailed, ex.Message);
        }
        return null;
    }

    private static string Get(string url, string accessToken)
    {
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
        request.Proxy = ProxyHelper.CreateProxy();
        request.Headers[HttpRequestHeader.Authorization] = "Bearer " + accessToken;
        using (WebResponse response = request.GetResponse())
        using (StreamReader reader = new StreamReader(response.GetResponseStream()))
        {
            return reader.ReadToEnd();
        }
    }

    private static void RequestToken(IExpiringOAuthTokens tokens, string grant)
    {
        byte[] body = Encoding.UTF8.GetBytes(grant + "&client_id=" + ClientId + "&client_secret=" + ClientSecret
            + "&redirect_uri=" + HttpUtility.UrlEncode(RedirectUri));
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(TokenUrl);
        request.Method = "POST";
        request.Proxy = ProxyHelper.CreateProxy();
        request.ContentType = "application/x-www-form-urlencoded";
        using (Stream stream = request.GetRequestStream())
        {
            stream.Write(body, 0, body.Length);
        }
        JObject answer;
        using (WebResponse response = request.GetResponse())
        using (StreamReader reader = new StreamReader(response.GetResponseStream()))
        {
            answer = JObject.Parse(reader.ReadToEnd());
        }
        tokens.AccessToken = (string)answer["access_token"];
        tokens.RefreshToken = (string)answer["refresh_token"] ?? tokens.RefreshToken;
        tokens.AccessTokenIssueDateUtc = DateTime.UtcNow;
        int? expiresIn = (int?)answer["expires_in"];
        tokens.AccessTokenExpirationUtc = expiresIn.HasValue ? DateTime.UtcNow.AddSeconds(expiresIn.Value) : (DateTime?)null;
    }
}
