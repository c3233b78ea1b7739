// Facebook profile pictures of the people in the items: ids collected, queried once by FQL, downloaded and kept.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using Facebook;

namespace GmailNotifierPro
{
    public sealed class ItemCache
    {
        private readonly Dictionary<string, Image> pictures = new Dictionary<string, Image>();
        private readonly List<string> pending = new List<string>();

        public void AddContactId(string id)
        {
            lock (pictures)
            {
                if (!string.IsNullOrEmpty(id) && !pictures.ContainsKey(id) && !pending.Contains(id))
                    pending.Add(id);
            }
        }

        // The FQL query for the pictures not yet known, or "" when there are none.
        public string GetPictureQuery()
        {
            lock (pictures)
            {
                if (pending.Count == 0)
                    return string.Empty;
                return "SELECT id, url FROM profile_pic WHERE id IN (" + string.Join(",", pending) + ")";
            }
        }

        // Takes the query's rows (id, url) and downloads each picture.
        public void BuildPictureQuery(JsonArray rows)
        {
            foreach (object row in rows)
            {
                IDictionary<string, object> fields = row as IDictionary<string, object>;
                if (fields == null || !fields.ContainsKey("id") || !fields.ContainsKey("url"))
                    continue;
                string id = Convert.ToString(fields["id"]);
                try
                {
                    using (WebClient client = new WebClient())
                    {
                        WebProxy proxy = ProxyHelper.CreateProxy();
                        if (proxy != null)
                            client.Proxy = proxy;
                        Image image = Image.FromStream(new MemoryStream(client.DownloadData(Convert.ToString(fields["url"]))));
                        lock (pictures)
                        {
                            pictures[id] = image;
                            pending.Remove(id);
                        }
                    }
                }
                catch (Exception ex)
                {
                    BelroRia.Logger.LogException(ex, false, null);
                }
            }
        }

        public Image GetContactPicture(string id)
        {
            lock (pictures)
            {
                Image image;
                return id != null && pictures.TryGetValue(id, out image) ? image : null;
            }
        }
    }
}
