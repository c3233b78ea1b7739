/*
 * Describes an update notification centred on who modified it. The node content uses the modifier
 * as its title, the item title as its caption and the formatted issue time as its summary, and the
 * detail pairs show the modifier and the full last-update time. Open and Ignore are the only
 * actions enabled and shown, Ignore is the only one offered for multi-selection, and opening
 * launches Link without account login.
 */
using System.Collections.Generic;
using System.Drawing;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

/// <summary>
/// An item describing an update, with the name of who modified it
/// </summary>
public sealed partial class NotificationItem : ItemInfo
{
    private string m_modifiedBy;

    /// <summary>
    /// A constructor
    /// </summary>
    public NotificationItem()
    {
    }

    public string GetModifiedBy()
    {
        return m_modifiedBy;
    }

    public void SetModifiedBy(string value)
    {
        m_modifiedBy = value;
    }

    public override NotificationInfo GetNodeContent()
    {
        NotificationInfo info = new NotificationInfo();
        info.SetNumber(3);
        info.SetTitle(GetModifiedBy());
        info.SetCaption(Title);
        info.SetSummary(AppHelpers.FormatDateAndTime(Issued));
        info.SetSmallImage(GetSmallImage());
        // The enabled flag is set only for unread items when the UnreadBold setting is on;
        // otherwise it is left unset.
        if (State == ItemState.Unread && GNconfig.Data.UnreadBold)
        {
            info.SetEnabled(true);
        }
        return info;
    }

    public override List<KeyValuePair<string, string>> GetInfoPairs()
    {
        List<KeyValuePair<string, string>> pairs = new List<KeyValuePair<string, string>>();
        pairs.Add(new KeyValuePair<string, string>(ResourceLocalizer.Translate(LStrings.ModifiedBy, true), GetModifiedBy()));
        pairs.Add(new KeyValuePair<string, string>(ResourceLocalizer.Translate(LStrings.LastUpdate, true), AppHelpers.FormatFullDateTime(Issued)));
        return pairs;
    }

    public override string GetFromText()
    {
        // A null modifier becomes an empty string here, but GetNodeContent and GetInfoPairs pass
        // GetModifiedBy() through unchanged and may receive null.
        string from = GetModifiedBy() ?? string.Empty;
        return from;
    }

    public override Features GetEnabledFeatures()
    {
        return Features.Open | Features.Ignore;
    }

    public override Features GetVisibleFeatures()
    {
        return Features.Open | Features.Ignore;
    }

    public override Features GetMultiFeatures()
    {
        return Features.Ignore;
    }

    public override string GetLaunchURL()
    {
        return Link;
    }

    public override bool UseAccountLogin()
    {
        return false;
    }

    public override Bitmap GetSmallImage()
    {
        return IconCache2.GetIcon10();
    }
}
