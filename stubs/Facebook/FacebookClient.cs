// Stand-in for the Facebook C# SDK's FacebookClient: Graph API calls over HTTPS to graph.facebook.com, login URL and OAuth redirect parsing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Facebook
{
    public class FacebookClient
    {
        private const string GraphUrl = "https://graph.facebook.com/";
        private const string LoginDialogUrl = "https://www.facebook.com/dialog/oauth";

        public FacebookClient()
        {
        }

        public FacebookClient(string accessToken)
        {
            AccessToken = accessToken;
        }

        public string AccessToken { get; set; }

        public object Get(string path)
        {
            return Get(path, null);
        }

        public object Get(string path, IDictionary<string, object> parameters)
        {
            string url = GraphUrl + path.TrimStart('/');
            string query = BuildQuery(parameters, true);
            if (query.Length > 0)
            {
                url += (url.Contains("?") ? "&" : "?") + query;
            }
            return Send((HttpWebRequest)WebRequest.Create(url), null);
        }

        public object Post(string path, IDictionary<string, object> parameters)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(GraphUrl + path.TrimStart('/'));
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            return Send(request, Encoding.UTF8.GetBytes(BuildQuery(parameters, true)));
        }

        public Uri GetLoginUrl(IDictionary<string, object> parameters)
        {
            return new Uri(LoginDialogUrl + "?" + BuildQuery(parameters, false));
        }

        public FacebookOAuthResult ParseOAuthCallbackUrl(Uri url)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (string part in new[] { url.Query, url.Fragment })
            {
                foreach (string pair in part.TrimStart('?', '#').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    string[] kv = pair.Split(new[] { '=' }, 2);
                    values[HttpUtility.UrlDecode(kv[0])] = kv.Length > 1 ? HttpUtility.UrlDecode(kv[1]) : string.Empty;
                }
            }
            string value;
            if (values.TryGetValue("access_token", out value))
            {
                string expiresIn;
                long seconds;
                DateTime expires = values.TryGetValue("expires_in", out expiresIn) && long.TryParse(expiresIn, out seconds) && seconds > 0
                    ? DateTime.Now.AddSeconds(seconds) : DateTime.MaxValue;
                return new FacebookOAuthResult(true, value, expires, null);
            }
            if (values.ContainsKey("error") || values.ContainsKey("error_reason"))
            {
                string description;
                if (!values.TryGetValue("error_description", out description) && !values.TryGetValue("error_reason", out description))
                {
                    description = values["error"];
                }
                return new FacebookOAuthResult(false, null, DateTime.MinValue, description);
            }
            return null;
        }

        private string BuildQuery(IDictionary<string, object> parameters, bool withToken)
        {
            List<string> pairs = new List<string>();
            if (parameters != null)
            {
                foreach (KeyValuePair<string, object> p in parameters)
                {
                    string text = p.Value as string ?? JsonConvert.SerializeObject(p.Value).Trim('"');
                    pairs.Add(HttpUtility.UrlEncode(p.Key) + "=" + HttpUtility.UrlEncode(text));
                }
            }
            if (withToken && !string.IsNullOrEmpty(AccessToken) && (parameters == null || !parameters.ContainsKey("access_token")))
            {
                pairs.Add("access_token=" + HttpUtility.UrlEncode(AccessToken));
            }
            return string.Join("&", pairs);
        }

        private static object Send(HttpWebRequest request, byte[] body)
        {
            string text;
            try
            {
                if (body != null)
                {
                    request.ContentLength = body.Length;
                    using (Stream stream = request.GetRequestStream())
                    {
                        stream.Write(body, 0, body.Length);
                    }
                }
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    text = reader.ReadToEnd();
                }
            }
            catch (WebException ex)
            {
                JObject error = null;
                if (ex.Response != null)
                {
                    using (StreamReader reader = new StreamReader(ex.Response.GetResponseStream()))
                    {
                        try
                        {
                            error = JObject.Parse(reader.ReadToEnd())["error"] as JObject;
                        }
                        catch (JsonException)
                        {
                        }
                    }
                }
                if (error == null)
                {
                    throw new WebExceptionWrapper(ex);
                }
                string message = (string)error["message"];
                if ((string)error["type"] == "OAuthException")
                {
                    throw new FacebookOAuthException(message, (int?)error["code"] ?? 0);
                }
                throw new InvalidOperationException(message, ex);
            }
            using (JsonTextReader json = new JsonTextReader(new StringReader(text)) { DateParseHandling = DateParseHandling.None })
            {
                return Convert(JToken.ReadFrom(json));
            }
        }

        private static object Convert(JToken token)
        {
            JObject obj = token as JObject;
            if (obj != null)
            {
                JsonObject result = new JsonObject();
                foreach (JProperty p in obj.Properties())
                {
                    result[p.Name] = Convert(p.Value);
                }
                return result;
            }
            JArray array = token as JArray;
            if (array != null)
            {
                JsonArray result = new JsonArray();
                result.AddRange(array.Select(Convert));
                return result;
            }
            return ((JValue)token).Value;
        }
    }
}
