using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace BelroRia
{
    public class HttpRequestHelper
    {
        public string PerformGet(string url, IWebProxy proxy, CookieContainer cookies, string userAgent, string contentType, Dictionary<string, string> headers, bool allowRedirect, bool keepAlive)
        {
            HttpWebRequest request = CreateRequest(url, "GET", proxy, cookies, userAgent, contentType, headers, keepAlive);
            request.AllowAutoRedirect = allowRedirect;
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                return ReadBody(response);
            }
        }

        /// <summary>Posts form data; answers the response body, or its cookies when returnBody is false.</summary>
        public string PerformPost(string url, string postData, IWebProxy proxy, CookieContainer cookies, string userAgent, bool returnBody, bool keepAlive, Dictionary<string, string> headers)
        {
            HttpWebRequest request = CreateRequest(url, "POST", proxy, cookies, userAgent, "application/x-www-form-urlencoded", headers, keepAlive);
            byte[] data = Encoding.UTF8.GetBytes(postData);
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(data, 0, data.Length);
            }
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                return returnBody ? ReadBody(response) : response.Headers[HttpResponseHeader.SetCookie] ?? string.Empty;
            }
        }

        /// <summary>Uploads a file as multipart/form-data; true when the server answers 2xx.</summary>
        public bool HttpUploadFile(string url, string fileName, string filePath, string archivePath)
        {
            string boundary = "----------" + System.DateTime.Now.Ticks.ToString("x");
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            byte[] head = Encoding.UTF8.GetBytes("--" + boundary + "\r\nContent-Disposition: form-data; name=\"file\"; filename=\"" + fileName + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
            byte[] tail = Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");
            byte[] file = File.ReadAllBytes(filePath);
            using (Stream stream = request.GetRequestStream())
            {
                stream.Write(head, 0, head.Length);
                stream.Write(file, 0, file.Length);
                stream.Write(tail, 0, tail.Length);
            }
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            {
                return (int)response.StatusCode / 100 == 2;
            }
        }

        private static HttpWebRequest CreateRequest(string url, string method, IWebProxy proxy, CookieContainer cookies, string userAgent, string contentType, Dictionary<string, string> headers, bool keepAlive)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = method;
            request.KeepAlive = keepAlive;
            if (proxy != null)
            {
                request.Proxy = proxy;
            }
            request.CookieContainer = cookies;
            request.UserAgent = userAgent;
            request.ContentType = contentType;
            if (headers != null)
            {
                foreach (KeyValuePair<string, string> header in headers)
                {
                    request.Headers[header.Key] = header.Value;
                }
            }
            return request;
        }

        private static string ReadBody(HttpWebResponse response)
        {
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
