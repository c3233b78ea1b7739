/*
 * Wraps a Facebook notification's sender name, event type and content text, set through plain
 * setters, and turns them into display data for the shared ItemInfo machinery. GetNodeContent and
 * GetFromText read the sender name, and the feature methods read the event type. Friend requests
 * allow only Open, while other events also allow MarkRead, singly and in multi-selection. Opening
 * uses Link without account login.
 */
using System.Collections.Generic;
using System.Drawing;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

public sealed class FacebookItemInfo : ItemInfo
{
    private string contentText;

    private FacebookEventType eventType;

    private string fromName;

    public override NotificationInfo GetNodeContent()
    {
        NotificationInfo info = new NotificationInfo();
        info.SetNumber(3);
        info.SetTitle(GetFromName());
        info.SetCaption(base.Title);
        info.SetSummary(AppHelpers.FormatDateAndTime(base.Issued));
        info.SetSmallImage(GetSmallImage());
        ItemState state = base.State;
        // The enabled flag is set only when the state's underlying value is zero and the
        // UnreadBold setting is on; otherwise NotificationInfo keeps its own default.
        if ((int)state == 0 && GNconfig.Data.UnreadBold)
        {
            info.SetEnabled(true);
        }
        return info;
    }

    public override List<KeyValuePair<string, string>> GetInfoPairs()
    {
        List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
        list.Add(new KeyValuePair<string, string>(ResourceLocalizer.Translate(LStrings.Received, true), AppHelpers.FormatFullDateTime(Issued)));
        return list;
    }

    public override string GetFromText()
    {
        // A null or empty sender name falls back to the resource text.
        string text = ResourceStrings.GetText20();
        if (!string.IsNullOrEmpty(GetFromName()))
        {
            text = GetFromName();
        }
        return text;
    }

    public override Bitmap GetSmallImage()
    {
        return IconCache2.GetIcon12();
    }

    public override string GetLaunchURL()
    {
        return Link;
    }

    public override bool UseAccountLogin()
    {
        return false;
    }

    public override Features GetEnabledFeatures()
    {
        // For example, a FriendRequest event yields Open alone, while any other event type yields
        // Open | MarkRead.
        Features features = Features.Open;
        if (IsNotFriendRequest())
        {
            features |= Features.MarkRead;
        }
        return features;
    }

    public override Features GetVisibleFeatures()
    {
        // Visible and enabled features always match, so no action is shown disabled.
        return GetEnabledFeatures();
    }

    public override Features GetMultiFeatures()
    {
        // Multi-selection offers only MarkRead, and friend requests get None.
        if (IsNotFriendRequest())
        {
            return Features.MarkRead;
        }
        return Features.None;
    }

    public string GetContentText()
    {
        return contentText;
    }

    public void SetContentText(string a)
    {
        contentText = a;
    }

    public FacebookEventType GetEventType()
    {
        return eventType;
    }

    public void SetEventType(FacebookEventType a)
    {
        eventType = a;
    }

    public string GetFromName()
    {
        return fromName;
    }

    public void SetFromName(string a)
    {
        fromName = a;
    }

    public bool IsNotFriendRequest()
    {
        return !(GetEventType() == FacebookEventType.FriendRequest);
    }

    public void SetLargeImage(Bitmap a)
    {
        // Both images come from the same source bitmap and argument 2; the hidden variant passes a
        // blank 48×8 bitmap where the icon goes.
        base.LargeImageWithArrow = MessageDialogs.cdb(a, IconCache2.GetIcon15(), 2);
        base.LargeImageWithArrowHidden = MessageDialogs.cdb(a, new Bitmap(48, 8), 2);
    }
}
