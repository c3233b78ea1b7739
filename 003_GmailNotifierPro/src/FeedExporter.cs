/*
 * Builds an RSS 2.0 feed from the items the alert manager returns and serializes it to an XML
 * string. CreateFeedFormatter turns each item into a SyndicationItem inside one feed. BuildFeedXml
 * writes that formatter into a StringBuilder.
 */
using System.ServiceModel.Syndication;
using System.Xml;
using BelroRia;
using GmailNotifierPro;

// generate xml from fetched information
internal sealed class FeedExporter {
	public FeedExporter() { }

	public string BuildFeedXml() {
		var sb = new System.Text.StringBuilder();
		try {
			var feedWriterSettings = new XmlWriterSettings();
			// Fragment conformance with no declaration yields bare RSS markup without an XML
			// header. On an exception, whatever was already written is returned, which may be an
			// empty string.
			feedWriterSettings.ConformanceLevel = ConformanceLevel.Fragment;
			feedWriterSettings.OmitXmlDeclaration = true;

			var fWriter = XmlWriter.Create(sb, feedWriterSettings);

			Rss20FeedFormatter feedformatter = CreateFeedFormatter();
			if (feedformatter != null) {
				feedformatter.WriteTo(fWriter);
				fWriter.Flush();
			}
		}
		catch (System.Exception ex) {
			Logger.LogException(ex);
		}
		return sb.ToString();
	}

	public Rss20FeedFormatter CreateFeedFormatter() {
		var feed = new SyndicationFeed(StringDecoder.Decode(-870389557), string.Empty, null);
		var author = new SyndicationPerson() { Name = StringDecoder.Decode(-870389557), Uri = StringDecoder.Decode(-870389536) };
		feed.Authors.Add(author);
		var itemsFromAccounts = MainApplicationContext.GetInstance().GetAlertManager().bnp(GNconfig.Data.FeedServerItems);
		var items = new System.Collections.Generic.List<SyndicationItem>();

		// Each item is converted inside its own try block. A bad item, such as a Link that
		// System.Uri cannot parse, is logged and left out while the rest still go into the feed.
		foreach (ItemInfo oneItem in itemsFromAccounts) {
			try {
				if (oneItem is MailInfo) {
					(oneItem as MailInfo).UpdateLink(oneItem.GetAccount());
				}

				System.Uri uri = null;
				if (!string.IsNullOrEmpty(oneItem.Link)) {
					uri = new System.Uri(oneItem.Link);
				}

				string message;
				if (GNconfig.Data.FeedIncludeFullContent) {
					message = oneItem.GetHtml();
				}
				else {
					message = oneItem.GetPlainText();
					// Without full content, the plain text is passed through TruncateText with a
					// limit of 500.
					message = AppHelpers.TruncateText(message, 500);
				}

				// The item id joins the account id and the item id with a decoded separator, so
				// ids from different accounts stay apart even when item ids repeat.
				var item = new SyndicationItem(oneItem.Title, message, uri, oneItem.GetAccountID() + StringDecoder.Decode(-870388657) + oneItem.ItemID,
					(System.DateTimeOffset)oneItem.Issued);

				var acc = oneItem.GetAccount();
				if (acc != null) {
					item.Categories.Add(new SyndicationCategory(acc.Description));
				}

					items.Add(item);
			}
			catch (System.Exception e) {
				Logger.LogException(e);
			}
		}

		feed.Items = items;
		return new Rss20FeedFormatter(feed);
	}
}
