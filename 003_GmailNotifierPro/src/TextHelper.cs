/*
 * Static string helpers for HTML text. They pull a marked fragment, the n-th element or a tag's
 * inner text out of a document using plain index searches. They convert colors between integers,
 * '#RRGGBB' text and Color. They also prepare text by turning doubled line breaks into <BR>,
 * replacing inline PNG data images with fixed text, and stripping tags. NormalizeLineBreaks passes
 * its result to ApplyMatchFormat, which calls FormatBase64URL through a cached evaluator.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BelroRia;

internal sealed class TextHelper
{
   public TextHelper()
   {
   }

    public static string ExtractBetween(string doc, string fragname)
    {
        string fragment = null;
        if (!String.IsNullOrEmpty(doc))
        {
            var beginf = "<!--fragment=" + fragname + "-->";
            var indx = doc.IndexOf(beginf);
            // Index 0 counts as not found. A begin marker at the very start of doc yields null, as
            // does a missing end marker or one directly after the begin marker.
            if (indx > 0)
            {
                doc = doc.Substring(indx + beginf.Length);
                var indx2 = doc.IndexOf("<!--endfragment-->");
                if (indx2 > 0)
                {
                    fragment = doc.Substring(0, indx2);
                }
            }
        }
        return fragment;
    }

    public static string ExtractNested(string doc, string tag, int rec_levels)
    {
        string tagitem = null;
        var closing = "</" + tag + ">";
        if (!String.IsNullOrEmpty(doc))
        {
            // Only an exact "<tag>" without attributes matches, and here too a match at index 0 is
            // ignored.
            var tagopen = doc.IndexOf("<" + tag + ">");
            if (tagopen > 0)
            {
                doc = doc.Substring(tagopen);
                if (rec_levels > 0)
                {
                    // Dropping the first character and recursing finds the next "<tag>" after this
                    // one, so rec_levels n returns the (n+1)-th occurrence. For example,
                    // "x<b>1</b><b>2</b>" with tag b and level 1 returns "<b>2</b>".
                    tagitem = ExtractNested(doc.Substring(1), tag, rec_levels - 1);
                }
                else
                {
                    var indx2 = doc.IndexOf(closing);
                    if (indx2 > 0)
                    {
                        tagitem = doc.Substring(0, indx2 + closing.Length);
                    }
                    else
                    {
                        // If there is no closing tag, the element ends at the first "/>" after its
                        // start.
                        closing = "/>";
                        indx2 = doc.IndexOf(closing);
                        if (indx2 > 0)
                        {
                            tagitem = doc.Substring(0, indx2 + closing.Length);
                        }
                    }
                }

            }
        }
        return tagitem;
    }

    public static string ExtractTagName(string doc)
    {
        string value = null;
        if (!String.IsNullOrEmpty(doc))
        {
            var name = string.Empty;
            if (doc[0] == '<')
            {
                // The name is the text between '<' and the first space. A tag without attributes
                // leaves name empty, so the search below then matches the first "</" of any tag.
                // For "<div class=x>hi</div>": '>' is at 12 and "</div" at 15, giving "hi".
                var beginname = doc.IndexOf(' ');
                if (beginname > 0)
                {
                    name = doc.Substring(1, beginname - 1);
                }
            }

            var tagend = doc.IndexOf(">");
            var beginclosing = doc.IndexOf("</" + name);
            if (tagend > 0 && beginclosing > 0)
            {
                value = doc.Substring(tagend + 1, beginclosing - tagend - 1);
            }
        }
        return value;
    }

    public static Color ParseColor(string htmlcolor)
    {
        var r = 0;
        var g = 0;
        var b = 0;
        if (string.IsNullOrEmpty(htmlcolor))
        {
            return Color.Black;
        }

        try
        {
            if (htmlcolor.StartsWith("#"))
            {
                // The '#' form is hex RRGGBB with red in the high byte, so "#FF8000" gives
                // 255,128,0.
                var c = Convert.ToInt32(htmlcolor.Substring(1), 16);
                r = (c >> 16) & 0xff;
                g = (c >> 8) & 0xff;
                b = c & 0xff;
            }
            else
            {
                // A plain decimal number is read the other way round, with red in the low byte, so
                // "255" gives pure red.
                var c = Convert.ToInt32(htmlcolor);
                r = c & 0xff;
                g = (c >> 8) & 0xff;
                b = (c >> 16) & 0xff;
            }
        }
        catch (Exception e)
        {
            Logger.LogException(e, true, null);
        }
        // A conversion error leaves all three components at 0, so bad input yields black.
        var rv = Color.FromArgb(r, g, b);
        return rv;
    }

    public static string ColorToHex(Color c)
    {
        // Inverse of ParseColor's '#' form; alpha is dropped.
        var rv = String.Format("#{0:X2}{1:X2}{2:X2}", c.R, c.G, c.B);
        return rv;
    }

    public static string NormalizeLineBreaks(string html)
    {
        if (string.IsNullOrEmpty(html))
        {
            return string.Empty;
        }
        // Only doubled "\n\n" or "\r\r" become breaks. "\r\n\r\n" contains neither pair and is
        // left as is.
        return ApplyMatchFormat(html.Replace("\n\n", "\n <BR>").Replace("\r\r","\n <BR>"));
    }

    public static string WrapInTag(string s, bool imagesallowed, string css)
    {
        var style = string.Empty;
        if (!imagesallowed)
        {
            style = "style=\"display:none;\"";
        }
        // css is inserted into head verbatim; null becomes an empty string.
        if (css == null)
        {
            css = string.Empty;
        }
        var html = "<html " + style + "><head>" + css + "</head><body>" + s + "</body></html>";
        return html;
    }

    public static string ApplyMatchFormat(string html)
    {
        var pr = html;
        string basic = "src=\"data:image/png;base64,";
        var pattern = basic + "[^\"]*\"";
        if (evaluator == null)
        {
            evaluator = new System.Text.RegularExpressions.MatchEvaluator(FormatBase64URL);
        }
        html = System.Text.RegularExpressions.Regex.Replace(pr, pattern, evaluator);
        return html;
    }

    public static string StripHtml(string html)
    {
        if (string.IsNullOrEmpty(html))
        {
            return string.Empty;
        }

        var strippedhtml = string.Empty;
        try
        {
            html = html.Replace("\n\n", "\n");
            html = html.Replace("\r\r", "\n");
            html = System.Text.RegularExpressions.Regex.Replace(html, @"<IMG[^>]*>", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            // Singleline lets head and style blocks span lines, and the lazy .*? stops at the
            // first closing tag.
            html = System.Text.RegularExpressions.Regex.Replace(html, @"<head\b[^>]*>.*?</head>", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            html = System.Text.RegularExpressions.Regex.Replace(html, @"<style\b[^>]*>.*?</style>", string.Empty, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            html = System.Text.RegularExpressions.Regex.Replace(html, "<[^>]*>", "\n");

            var sb = new System.Text.StringBuilder(System.Web.HttpUtility.HtmlDecode(html));
            sb.Replace("\"", "\n");
            // These replacements run after HtmlDecode, so doubly encoded text such as "&amp;lt;"
            // first decodes to "&lt;" and then becomes "<".
            sb.Replace("&quot;", "\n");
            sb.Replace("&gt;", ">");
            sb.Replace("&lt;", "<");
            // Runs of two or more spaces or newlines collapse to a single space; a lone newline
            // remains.
            strippedhtml = System.Text.RegularExpressions.Regex.Replace(sb.ToString(), @"[ \n]{2,}", " ");
        }
        catch (Exception e)
        {
            Logger.LogException(e, true, null);
            if (html != null)
            {
                strippedhtml = System.Text.RegularExpressions.Regex.Replace(html, @"[ \n]{2,}", " ");
            }
        }
        return strippedhtml;
    }
    
    private static System.Text.RegularExpressions.MatchEvaluator evaluator;

    private static string FormatBase64URL(System.Text.RegularExpressions.Match m)
    {
        // The match is not used. The format string has no placeholder, so every matched image
        // attribute becomes the same fixed text.
        return string.Format("src==\"BASE64IMGINVISIBLE\"", m.ToString());
    }
}
