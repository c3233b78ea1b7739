// Stand-in for the old beta Google.Apis core: the request exception, enum string values and the base of a service that GETs JSON from googleapis.com.
using System;
using System.IO;
using System.Net;
using System.Reflection;
using Google.Apis.Authentication;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Google
{
    public class GoogleApiRequestException : Exception
    {
        public GoogleApiRequestException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}

namespace Google.Apis.Util
{
    [AttributeUsage(AttributeTargets.Field)]
    public class StringValueAttribute : Attribute
    {
        public StringValueAttribute(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }
    }

    public static class Utilities
    {
        public static string GetStringValue(this Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            StringValueAttribute attribute = (StringValueAttribute)Attribute.GetCustomAttribute(field, typeof(StringValueAttribute));
            return attribute != null ? attribute.Text : value.ToString();
        }
    }
}

namespace Google.Apis.Services
{
    public abstract class BaseClientService
    {
        public class Initializer
        {
            public IAuthenticator Authenticator { get; set; }
        }

        protected BaseClientService(Initializer initializer)
        {
            Authenticator = initializer.Authenticator;
        }

        public IAuthenticator Authenticator { get; private set; }

        internal T GetJson<T>(string url)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            if (Authenticator != null)
            {
                Authenticator.ApplyAuthenticationToRequest(request);
            }
            string text;
            try
            {
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    text = reader.ReadToEnd();
                }
            }
            catch (WebException ex) when (ex.Response != null)
            {
                string message = ex.Message;
                using (StreamReader reader = new StreamReader(ex.Response.GetResponseStream()))
                {
                    try
                    {
                        message = (string)JObject.Parse(reader.ReadToEnd()).SelectToken("error.message") ?? message;
                    }
                    catch (JsonException)
                    {
                    }
                }
                throw new GoogleApiRequestException(message, ex);
            }
            JsonSerializerSettings settings = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None };
            return JsonConvert.DeserializeObject<T>(text, settings);
        }
    }
}
