// HTML of mail bodies: the inside of <body>, inline images (cid:) pointed at their stored files, and HTML turned into plain text.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;
using GmailNotifierPro;

internal static class HtmlMailHelper
{
    public static string GetBodyInnerHtml(string html)
    {
        if (string.IsNullOrEmpty(html))
        {
            return string.Empty;
        }
        Match start = Regex.Match(html, "<body[^>]*>", RegexOptions.IgnoreCase);
        if (!start.Success)
        {
            return html;
        }
        int from = start.Index + start.Length;
        int end = html.LastIndexOf("</body", StringComparison.OrdinalIgnoreCase);
        return end < from ? html.Substring(from) : html.Substring(from, end - from);
    }

    // Linked resources are stored with their Content-ID as file name.
    public static string ResolveAttachmentLinks(string html, List<MailAttachment> resources)
    {
        if (string.IsNullOrEmpty(html) || resources == null)
        {
            return html;
        }
        foreach (MailAttachment resource in resources)
        {
            if (!string.IsNullOrEmpty(resource.Filename) && !string.IsNullOrEmpty(resource.StorageFilename))
            {
                string cid = resource.Filename.Trim('<', '>');
                html = Regex.Replace(html, "cid:" + Regex.Escape(cid), new Uri(resource.StorageFilename).AbsoluteUri, RegexOptions.IgnoreCase);
            }
        }
        return html;
    }

    public static string GetPlainText(string html, bool keepLineBreaks)
    {
        if (string.IsNullOrEmpty(html))
        {
            return string.Empty;
        }
        string text = Regex.Replace(html, "<(script|style|head)[^>]*>.*?</\\1\\s*>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Singleline);
        text = Regex.Replace(text, "\\s+", " ");
        if (keepLineBreaks)
        {
            text = Regex.Replace(text, "<br\\s*/?>|</(p|div|tr|li|h[1-6]|blockquote)\\s*>", "\r\n", RegexOptions.IgnoreCase);
        }
        text = Regex.Replace(text, "<[^>]*>", string.Empty);
        return HttpUtility.HtmlDecode(text).Trim();
    }
}
