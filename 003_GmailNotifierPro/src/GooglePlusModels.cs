/*
 * Notification item for a Google Plus post. It holds a poster entity, a source kind and a
 * timestamp, and answers the display queries with fixed values. GetNodeContent assembles popup
 * content from the poster name, title, a cached icon and the formatted Issued date. Only Open is
 * enabled and visible, nothing applies to multiple items, no launch URL is given, and the account
 * login is used.
 */
#pragma warning disable 1591

using System.Collections.Generic;
using System.Drawing;

/// <summary>
/// Defines a Google Plus post.
/// </summary>
public sealed class GPlusItemInfo : GmailNotifierPro.ItemInfo
{
	private GmailNotifierPro.GPlusEntity entity;
	private ItemKind source;
	private long timestamp;

	public GPlusItemInfo()
	{
	}

	public GmailNotifierPro.GPlusEntity GetEntity()
	{
		return entity;
	}

	public void SetEntity(GmailNotifierPro.GPlusEntity a)
	{
		entity = a;
	}

	public ItemKind GetSource()
	{
		return source;
	}

	public void SetSource(ItemKind a)
	{
		source = a;
	}

	public long GetTimestamp()
	{
		return timestamp;
	}

	public void SetTimestamp(long a)
	{
		this.timestamp = a;
	}

	public override NotificationInfo GetNodeContent()
	{
		NotificationInfo content = new NotificationInfo();
		content.SetNumber(3);
		content.SetTitle(GetFromText());
		content.SetCaption(Title);
		content.SetSmallImage(GetSmallImage());
		// Uses the inherited Issued value, not the timestamp stored through SetTimestamp.
		content.SetSummary(AppHelpers.FormatDateAndTime(Issued));
		return content;
	}

	public override List<System.Collections.Generic.KeyValuePair<string, string>> GetInfoPairs()
	{
		List<System.Collections.Generic.KeyValuePair<string, string>> a = new List<System.Collections.Generic.KeyValuePair<string, string>>();
		return a;
	}

	public override string GetFromText()
	{
		// Falls back to a fixed resource text when there is no entity or it has no display name.
		string a = ResourceStrings.GetText29();
		if (GetEntity() != null && GetEntity().DisplayName != null)
		{
			a = GetEntity().DisplayName;
		}

		return a;
	}

	public override GmailNotifierPro.Features GetEnabledFeatures()
	{
		return GmailNotifierPro.Features.Open;
	}

	public override GmailNotifierPro.Features GetVisibleFeatures()
	{
		return GmailNotifierPro.Features.Open;
	}

	public override GmailNotifierPro.Features GetMultiFeatures()
	{
		return GmailNotifierPro.Features.None;
	}

	public override string GetLaunchURL()
	{
		return null;
	}

	public override bool UseAccountLogin()
	{
		return true;
	}

	public override System.Drawing.Bitmap GetSmallImage()
	{
		return IconCache2.GetIcon28();
	}
}
#pragma warning restore 1591
