using System.Collections.Generic;
using System.Linq;
using GmailNotifierPro;
using GmailNotifierPro.Properties;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;


public sealed class AtomEntry : FeedItem
{
    /// <summary>
    /// Labels or null 
    /// </summary>
    private string _labels;
    /// <summary>
    /// True if the alternate image is shown in the list
    /// </summary>
    private bool _useAlternateImage;

    public AtomEntry()
        : base()
    {
    }
    /// <summary>
    /// Returns labels 
    /// </summary>
    /// <returns>Labels or null if not set</returns>
    public string GetLabels()
    {
        return this._labels;
    }
    /// <summary>
    /// Sets labels
    /// </summary>
    /// <param name="labels">Labels</param>
    public void SetLabels(string labels)
    {
        this._labels = labels;
    }

    /// <summary>
    /// True if the alternate image is shown in the list
    /// </summary>
    /// <returns>True if the alternate image is used</returns>
    public bool GetUseAlternateImage()
    {
        return this._useAlternateImage;
    }
    /// <summary>
    /// Sets whether the alternate image is shown in the list
    /// </summary>
    /// <param name="value">True to use the alternate image</param>
    public void SetUseAlternateImage(bool value)
    {
        this._useAlternateImage = value;
    }

    public override NotificationInfo GetNodeContent()
    {
        NotificationInfo node = new NotificationInfo();
        node.SetNumber(2);
        node.SetTitle(this.Title);
        node.SetCaption(AppHelpers.FormatDateAndTime(this.Issued));
        if (!GetUseAlternateImage())
            node.SetSmallImage(GetSmallImage());
        else
            node.SetSmallImage(IconCache2.GetIcon25());
        return node;
    }

    public override  List<KeyValuePair<string,string>> GetInfoPairs() 
    {
        List<KeyValuePair<string, string>> items = new List<KeyValuePair<string, string>>();
        if (this.GetLabels() != null && this.GetLabels().Length > 0)
            items.Add(new KeyValuePair<string, string>(ResourceLocalizer.Translate(LStrings.Labels, true), this.GetLabels()));
        if (this.GetCategory().Length > 0)
            items.Add(new KeyValuePair<string, string>(ResourceLocalizer.Translate(LStrings.Category, true), this.GetCategory()));
        items.Add(new KeyValuePair<string, string>(ResourceLocalizer.Translate(LStrings.Published, true), AppHelpers.FormatFullDateTime(this.Issued)));
        return items;
    }

    public override string GetFromText()
    {
        string from = this.GetCategory() ?? string.Empty;
        if (string.IsNullOrEmpty(from))
            from = this.GetLabels();
        if (string.IsNullOrEmpty(from))
            from = this.GetAuthor();
        return from;
    }

    public override Features GetEnabledFeatures()
    {
        Features enabled = Features.Open | Features.MarkRead | Features.View | Features.Print;
        return enabled;
    }

    public override Features GetVisibleFeatures()
    {
        return GetEnabledFeatures();
    }

    public override Features GetMultiFeatures()
    {
        return Features.MarkRead;
    }
    public override string GetLaunchURL()
    {
        return this.Link;
    }

    public override bool UseAccountLogin()
    {
        return false; // not authenticated
    }
}
