// The HTML view of the reading window and the sign-in forms: WinForms' WebBrowser with HTML loading, quiet mode and a busy cursor.
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GmailNotifierPro;

public class BrowserControl : System.Windows.Forms.WebBrowser
{
    private bool showProgress = true;

    /// <summary>The HTML last handed to the browser.</summary>
    public string Html { get; private set; }

    /// <summary>Suppresses script error dialogs.</summary>
    public void SetSilent(bool silent)
    {
        ScriptErrorsSuppressed = silent;
    }

    /// <summary>Shows the wait cursor while a page loads.</summary>
    public void SetShowProgress(bool show)
    {
        showProgress = show;
    }

    /// <summary>Loads HTML; remote images stay blocked unless allowed here or by the mail view setting.</summary>
    public void SetHtml(string html, bool allowRemoteImages)
    {
        html = html ?? string.Empty;
        if (!allowRemoteImages && GNconfig.Data.MailView != MailView.HtmlImages)
        {
            html = Regex.Replace(html, "(<img[^>]*\\ssrc\\s*=\\s*[\"']?)https?:", "$1blocked:", RegexOptions.IgnoreCase);
        }
        Html = html;
        DocumentText = html;
    }

    protected override void OnNavigating(WebBrowserNavigatingEventArgs e)
    {
        if (showProgress)
        {
            UseWaitCursor = true;
        }
        base.OnNavigating(e);
    }

    protected override void OnDocumentCompleted(WebBrowserDocumentCompletedEventArgs e)
    {
        UseWaitCursor = false;
        base.OnDocumentCompleted(e);
    }
}
