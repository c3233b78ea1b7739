/*
 * Represents one Gmail message, adding a labels string and a starred flag to the base feed item.
 * Its overrides supply the list node, the detail pairs, the sender text and the available actions.
 * The starred flag controls both the node icon and which star action is offered.
 */
using System.Collections.Generic;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

public sealed class GmailItem : FeedItem
{
    private string labels;
    private bool starred;

    public GmailItem()
    {

    }

    public string GetLabels()
    {
        return labels;
    }

    public void SetLabels(string value)
    {
        labels = value;
    }

    public bool IsStarred()
    {
        return starred;
    }

    public void SetStarred(bool value)
    {
        starred = value;
    }

    public override NotificationInfo GetNodeContent()
    {
        NotificationInfo info = new NotificationInfo();
        info.SetNumber(2);
        info.SetTitle(Title);
        info.SetCaption(AppHelpers.FormatDateAndTime(Issued));
        // A starred message shows a fixed cached icon in place of the item's own small image.
        if (IsStarred())
        {
            info.SetSmallImage(IconCache2.GetIcon25());
        }
        else
        {
            info.SetSmallImage(GetSmallImage());
        }
        return info;
    }

    public override List<KeyValuePair<string, string>> GetInfoPairs()
    {
        List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();

        // The labels and category pairs are added only when their text is non-empty, and the
        // published date is always added last, so the list holds one to three pairs.
        if (GetLabels().Length > 0)
        {
            list.Add(new KeyValuePair<string, string>(ResourceLocalizer.Translate(LStrings.Labels, true), GetLabels()));
        }
        if (GetCategory().Length > 0)
        {
            list.Add(new KeyValuePair<string, string>(ResourceLocalizer.Translate(LStrings.Category, true), GetCategory()));
        }
        list.Add(new KeyValuePair<string, string>(ResourceLocalizer.Translate(LStrings.Published, true), AppHelpers.FormatFullDateTime(Issued)));

        return list;
    }

    public override string GetFromText()
    { 
        // The sender text falls back in order: category, then labels, then author. For example, an
        // empty category with labels "Work" gives "Work".
        string name  = GetCategory() ?? string.Empty;

        if( string.IsNullOrEmpty(name ) )
        {
            name = GetLabels();
        }
        if( string.IsNullOrEmpty(name ) )
        {
            name = GetAuthor();
        }
        return name;
    }

    public override GmailNotifierPro.Features GetEnabledFeatures( )
    {
        // Open, MarkRead, View and Print are always enabled, plus exactly one of AddStar or
        // RemoveStar, chosen by the starred flag.
        GmailNotifierPro.Features result = GmailNotifierPro.Features.Open 
                            | GmailNotifierPro.Features.MarkRead 
                            | GmailNotifierPro.Features.View 
                            | GmailNotifierPro.Features.Print 
                            ;
        if (IsStarred())
        {
            result |= GmailNotifierPro.Features.RemoveStar;
        }
        else
        {
            result |= GmailNotifierPro.Features.AddStar;
        }

        return result;
    }

    public override GmailNotifierPro.Features GetVisibleFeatures( )
    {
        // Every enabled feature is also shown.
        return GetEnabledFeatures();
    }

    public override GmailNotifierPro.Features GetMultiFeatures( )
    {
       // When several items are selected, both star actions are offered no matter what each item's
       // flag is.
       return GmailNotifierPro.Features.MarkRead | GmailNotifierPro.Features.AddStar | GmailNotifierPro.Features.RemoveStar;
    }
    public override string GetLaunchURL()
    {
        return Link;
    }

    public override bool UseAccountLogin()
    {
        // Launching goes straight to Link without signing in through the account.
        return false;
    }
}
