// A Google account's services reached with ClientLogin (www.google.com/accounts/ClientLogin): the sign-in check and the address book (Contacts feed).
using System;
using System.Collections.Generic;
using System.Net;
using System.Web;
using BelroRia;
using GmailNotifierPro;
using Newtonsoft.Json.Linq;

internal sealed class GmailApiClient
{
    private const string ContactsUrl = "https://www.google.com/m8/feeds/contacts/default/full?alt=json&max-results=5000";
    private readonly PasswordAccount account;
    private string auth;

    public GmailApiClient(PasswordAccount account)
    {
        this.account = account;
    }

    public AuthResult CheckAccount(PasswordAccount account, bool force)
    {
        try
        {
            auth = ClientLogin(account, "cp");
            return AuthResult.Success;
        }
        catch (WebException ex)
        {
            Logger.LogException(ex, false, "ClientLogin " + account);
            return IsRefused(ex) ? AuthResult.AuthFailed : AuthResult.ConnectionFailed;
        }
    }

    public List<ContactItem> GetContacts()
    {
        if (auth == null)
        {
            auth = ClientLogin(account, "cp");
        }
        List<ContactItem> contacts = new List<ContactItem>();
        JToken entries = JObject.Parse(Get(ContactsUrl, auth)).SelectToken("feed.entry");
        if (entries is JArray)
        {
            foreach (JToken entry in entries)
            {
                string name = (string)entry.SelectToken("title.$t");
                JToken emails = entry["gd$email"];
                if (emails is JArray)
                {
                    foreach (JToken email in emails)
                    {
                        contacts.Add(new ContactItem(name, (string)email["address"]));
                    }
                }
            }
        }
        return contacts;
    }

    // The Auth value of a ClientLogin answer ("SID=...\nLSID=...\nAuth=...").
    internal static string ClientLogin(PasswordAccount account, string service)
    {
        string post = "accountType=HOSTED_OR_GOOGLE&Email=" + HttpUtility.UrlEncode(account.User) + "&Passwd=" + HttpUtility.UrlEncode(account.PlainPassword)
            + "&service=" + service + "&source=GmailNotifierPro";
        string answer = new HttpRequestHelper().PerformPost("https://www.google.com/accounts/ClientLogin", post, ProxyHelper.CreateProxy(), null, null, true, false, null);
        foreach (string line in answer.Split('\n'))
        {
            if (line.StartsWith("Auth="))
            {
                return line.Substring(5).Trim();
            }
        }
        throw new WebException("ClientLogin answered no Auth value");
    }

    internal static string Get(string url, string auth)
    {
        Dictionary<string, string> headers = new Dictionary<string, string> { { "Authorization", "GoogleLogin auth=" + auth } };
        return new HttpRequestHelper().PerformGet(url, ProxyHelper.CreateProxy(), null, "GmailNotifierPro", null, headers, true, false);
    }

    internal static bool IsRefused(WebException ex)
    {
        HttpWebResponse response = ex.Response as HttpWebResponse;
        return response != null && (response.StatusCode == HttpStatusCode.Forbidden || response.StatusCode == HttpStatusCode.Unauthorized);
    }
}
