// Checks a news feed account: the RSS/Atom feed at its URL, or the Google News feed of its edition and topic; read state stays local (ReadFeedList).
using System;
using System.Net;
using System.ServiceModel.Syndication;
using System.Web;
using System.Xml;
using BelroRia;
using GmailNotifierPro;

internal sealed class FeedChecker : AccountEditorBase
{
    public override void SaveToAccount(Account account, bool force)
    {
        FeedAccount feed = account as FeedAccount;
        if (feed == null)
        {
            return;
        }
        Logger.LogInfo("Checking feed " + account);
        AccountItems items = new AccountItems(feed);
        ConnectionStatus2 update = new ConnectionStatus2();
        try
        {
            items = ReadFeed(feed);
            update.UpdateStateAndError(AuthResult.Success, null);
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, false, "Feed " + account);
            update.UpdateStateAndError(ex is WebException ? AuthResult.ConnectionFailed : AuthResult.Error, ex.Message);
        }
        MainApplicationContext.GetInstance().GetAlertManager().ApplyProviderUpdate(feed.ID, update, items);
    }

    public override AuthResult TestConnection(Account account)
    {
        try
        {
            ReadFeed((FeedAccount)account);
            return AuthResult.Success;
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, false, "Feed test");
            return ex is WebException ? AuthResult.ConnectionFailed : AuthResult.Error;
        }
    }

    private static string GetFeedUrl(FeedAccount feed)
    {
        if (feed.FeedType != FeedType.GoogleNews)
        {
            return feed.URL;
        }
        string url = "https://news.google.com/news?output=rss&ned=" + HttpUtility.UrlEncode(feed.NewsLanguage ?? "us");
        return string.IsNullOrEmpty(feed.NewsTopic) ? url : url + "&topic=" + HttpUtility.UrlEncode(feed.NewsTopic);
    }

    private static AccountItems ReadFeed(FeedAccount feed)
    {
        HttpWebRequest request = (HttpWebRequest)WebRequest.Create(GetFeedUrl(feed));
        request.Proxy = ProxyHelper.CreateProxy();
        request.UserAgent = "Mozilla/5.0";
        SyndicationFeed syndication;
        using (WebResponse response = request.GetResponse())
        using (XmlReader reader = XmlReader.Create(response.GetResponseStream(), new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore }))
        {
            syndication = SyndicationFeed.Load(reader);
        }
        AccountItems items = new AccountItems(feed);
        items.title = syndication.Title != null ? syndication.Title.Text : null;
        foreach (SyndicationItem entry in syndication.Items)
        {
            FeedItem item = new FeedItem();
            item.SetAccountId(feed.ID);
            item.Title = entry.Title != null ? entry.Title.Text : string.Empty;
            item.Link = entry.Links.Count > 0 ? entry.Links[0].Uri.ToString() : null;
            item.ItemID = entry.Id ?? item.Link ?? item.Title;
            DateTimeOffset date = entry.PublishDate != DateTimeOffset.MinValue ? entry.PublishDate : entry.LastUpdatedTime;
            item.Issued = date != DateTimeOffset.MinValue ? date.LocalDateTime : DateTime.MinValue;
            TextSyndicationContent content = entry.Summary ?? entry.Content as TextSyndicationContent;
            item.SetSummary(content != null ? content.Text : null);
            if (entry.Authors.Count > 0)
            {
                item.SetAuthor(string.IsNullOrEmpty(entry.Authors[0].Name) ? entry.Authors[0].Email : entry.Authors[0].Name);
            }
            item.SetCategory(entry.Categories.Count > 0 ? entry.Categories[0].Name : null);
            items.items.Add(item);
        }
        items.items.Sort((a, b) => b.Issued.CompareTo(a.Issued));
        return items;
    }
}
