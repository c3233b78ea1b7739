/*
 * Keeps fonts by key and writes each appended piece of text in its registered font. It falls back
 * to the box's own font when the key is null or unknown.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Appends text to a rich text box using registered fonts
/// </summary>
sealed class RichTextLog
{
    private RichTextBox textBox;
    private Dictionary<string, Font> fonts = new Dictionary<string, Font>();

    public RichTextLog(RichTextBox textBox)
    {
        this.textBox = textBox;
    }

    public void Clear()
    {
        textBox.Text = string.Empty;
    }

    public void RegisterFont(string key, Font font)
    {
        // The first font registered under a key wins, and later registrations with that key are
        // ignored.
        if (!fonts.ContainsKey(key))
        {
            fonts.Add(key, font);
        }
    }

    public void AppendText(string fontKey, string text)
    {
        // Null or empty text adds nothing and changes no selection.
        if (string.IsNullOrEmpty(text))
        {
            return;
        }

        if (fontKey != null && fonts.ContainsKey(fontKey))
        {
            Font font = fonts[fontKey];
            // The start offset is read before appending, so the selection covers only the new
            // text.
            int start = textBox.TextLength;
            textBox.AppendText(text);
            textBox.Select(start, start + text.Length);
            textBox.SelectionFont = font;
            return;
        }

        Font defaultFont = textBox.Font;
        int position = textBox.TextLength;
        textBox.AppendText(text);
        textBox.Select(position, position + text.Length);
        textBox.SelectionFont = defaultFont;
    }
}
