/*
 * Logs in by POSTing the configured business username and decrypted password, both URL-encoded,
 * then sends the sixth field of the reply in a header on a GET to a feed URL built from the
 * account's domain and user. From that XML it reads one attribute. RequestAppsToken returns null
 * when the POST fails or the reply has fewer than six fields, and an empty string when the GET
 * returns nothing. Otherwise it returns what ParseAuthToken finds, which is null when no entry
 * holds the wanted element.
 */
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Xml;
using BelroRia;
using GmailNotifierPro;

internal sealed class GoogleAppsTokenService
{
    public GoogleAppsTokenService()
    {
    }

    public string RequestAppsToken(GAccount account)
    {
        HttpRequestHelper requestHelper = new HttpRequestHelper();
        string token = null;

        string userName = HttpUtility.UrlEncode(GNconfig.Data.GoogleAppsBusinessUsername);
        string password = HttpUtility.UrlEncode(PasswordProtector.Decrypt(GNconfig.Data.GoogleAppsBusinessPassword));
        string postData = string.Format(StringDecoder.Decode(-870396055), userName, password, StringDecoder.Decode(-870387818));

        string response = requestHelper.PerformPost(StringDecoder.Decode(-870395943), postData, ProxyHelper.CreateProxy(), null, null, true, false, null);
        if (response != null)
        {
            // Trimming the trailing newline stops a last empty field. Example: "A=x\nB=y\nC=z\n"
            // splits into A,x,B,y,C,z, so parts[5] is z, the value on the third line.
            response = response.TrimEnd('\n');
            string[] parts = response.Split('\n', '=');

            string feedUrl = string.Format(StringDecoder.Decode(-870395921), account.GetAppsDomain(), account.GetAppsUser());

            // The null and empty results differ: null means the login step gave no usable reply,
            // empty means the feed GET gave nothing.
            if (parts.Length >= 6)
            {
                Dictionary<string, string> headers = new Dictionary<string, string>();
                headers.Add(StringDecoder.Decode(-870396834), StringDecoder.Decode(-870396814) + parts[5]);

                response = requestHelper.PerformGet(feedUrl, ProxyHelper.CreateProxy(), null, null, StringDecoder.Decode(-870396822), headers, false, false);

                if (!string.IsNullOrEmpty(response))
                    token = ParseAuthToken(response);
                else
                    token = string.Empty;
            }
        }

        return token;
    }

    public string ParseAuthToken(string xml)
    {
        string token = null;

        TextReader reader = new StringReader(xml);
        XmlDocument document = new XmlDocument();
        // A null resolver stops the loader from fetching external DTDs or entities named in the
        // response.
        document.XmlResolver = null;
        document.Load(reader);

        XmlNodeList entries = document.GetElementsByTagName(StringDecoder.Decode(-870396799));
        // Only the first matching element of the first entry that has one is read. Later entries
        // are ignored.
        foreach (XmlNode entry in entries)
        {
            XmlElement entryElement = (XmlElement)entry;
            XmlNodeList properties = entryElement.GetElementsByTagName(StringDecoder.Decode(-870396787));
            if (properties != null && properties.Count > 0)
            {
                XmlElement property = (XmlElement)properties[0];
                token = XmlHelper.GetXmlAttribute(property, StringDecoder.Decode(-870396767));
                break;
            }
        }

        return token;
    }
}
