// Stand-in for DevComponents DotNetBar: LabelX, ButtonX, PanelEx, Office2007Form, SuperTooltip and markup text, on WinForms controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.ComponentModel;

namespace DevComponents.DotNetBar
{
    public delegate void MarkupLinkClickEventHandler(object sender, MarkupLinkClickEventArgs e);

    public class MarkupLinkClickEventArgs : EventArgs
    {
    }

    public delegate void ColorPreviewEventHandler(object sender, ColorPreviewEventArgs e);

    public class ColorPreviewEventArgs : EventArgs
    {
        public ColorPreviewEventArgs(Color color)
        {
            Color = color;
        }

        public Color Color { get; }
    }

    internal sealed class Markup
    {
        static readonly Regex Tag = new Regex("<(/?)([a-zA-Z]+)([^>]*)>");
        internal string Raw = "";
        internal string Plain = "";
        internal readonly List<CharacterRange> Links = new List<CharacterRange>();

        internal static string Strip(string text)
        {
            Markup m = new Markup();
            m.Set(text);
            return m.Plain;
        }

        internal void Set(string text)
        {
            Raw = text ?? "";
            Links.Clear();
            StringBuilder plain = new StringBuilder();
            int pos = 0, linkStart = -1;
            // in markup only <br/> and block ends break a line; a run of white space, line breaks included, is one space
            MatchCollection tags = Tag.Matches(Raw);
            bool isMarkup = tags.Count > 0;
            foreach (Match tag in tags)
            {
                Append(plain, Raw.Substring(pos, tag.Index - pos), isMarkup);
                pos = tag.Index + tag.Length;
                string tagName = tag.Groups[2].Value.ToLowerInvariant();
                bool closing = tag.Groups[1].Value == "/";
                if (tagName == "br" || (closing && (tagName == "div" || tagName == "p")))
                {
                    plain.Append('\n');
                }
                else if (tagName == "a" && !closing)
                {
                    linkStart = plain.Length;
                }
                else if (tagName == "a" && linkStart >= 0)
                {
                    Links.Add(new CharacterRange(linkStart, plain.Length - linkStart));
                    linkStart = -1;
                }
            }
            Append(plain, Raw.Substring(pos), isMarkup);
            Plain = plain.ToString();
        }

        static void Append(StringBuilder plain, string raw, bool isMarkup)
        {
            if (isMarkup)
            {
                raw = Regex.Replace(raw, @"\s+", " ");
                if (plain.Length == 0 || plain[plain.Length - 1] == '\n')
                {
                    raw = raw.TrimStart(' ');
                }
            }
            plain.Append(WebUtility.HtmlDecode(raw));
        }

        internal bool IsOverLink(Control control, Rectangle area, StringFormat format, Point p)
        {
            using (Graphics g = control.CreateGraphics())
            {
                foreach (CharacterRange link in Links)
                {
                    format.SetMeasurableCharacterRanges(new[] { link });
                    Region[] regions = g.MeasureCharacterRanges(Plain, control.Font, area, format);
                    if (regions.Length > 0 && regions[0].IsVisible(p))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        internal static StringFormat Format(StringAlignment align, StringAlignment lineAlign, bool wrap, bool mnemonic, RightToLeft rtl)
        {
            StringFormat format = new StringFormat { Alignment = align, LineAlignment = lineAlign, Trimming = StringTrimming.EllipsisCharacter };
            format.HotkeyPrefix = mnemonic ? HotkeyPrefix.Show : HotkeyPrefix.None;
            if (!wrap)
            {
                format.FormatFlags |= StringFormatFlags.NoWrap;
            }
            if (rtl == RightToLeft.Yes)
            {
                format.FormatFlags |= StringFormatFlags.DirectionRightToLeft;
            }
            return format;
        }
    }

    public class LabelX : Label
    {
        readonly Markup markup = new Markup();
        StringAlignment textAlignment;
        StringAlignment textLineAlignment = StringAlignment.Center;
        bool wordWrap;

        public LabelX()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public eDotNetBarStyle Style { get; set; }
        public event MarkupLinkClickEventHandler MarkupLinkClick;

        public override string Text
        {
            get { return markup.Raw; }
            set
            {
                markup.Set(value);
                base.Text = markup.Plain;
                Invalidate();
            }
        }

        public int PaddingLeft
        {
            get { return Padding.Left; }
            set { Padding = new Padding(value, Padding.Top, Padding.Right, Padding.Bottom); }
        }

        public StringAlignment TextAlignment
        {
            get { return textAlignment; }
            set { textAlignment = value; Invalidate(); }
        }

        public StringAlignment TextLineAlignment
        {
            get { return textLineAlignment; }
            set { textLineAlignment = value; Invalidate(); }
        }

        public bool WordWrap
        {
            get { return wordWrap; }
            set { wordWrap = value; Invalidate(); }
        }

        Rectangle TextArea()
        {
            Rectangle area = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
            if (Image != null && markup.Plain.Length > 0)
            {
                area.X += Image.Width + 3;
                area.Width -= Image.Width + 3;
            }
            return area;
        }

        StringFormat TextFormat()
        {
            return Markup.Format(textAlignment, textLineAlignment, wordWrap, UseMnemonic, RightToLeft);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Image != null)
            {
                int x = markup.Plain.Length > 0 ? Padding.Left : (Width - Image.Width) / 2;
                e.Graphics.DrawImage(Image, x, (Height - Image.Height) / 2, Image.Width, Image.Height);
            }
            using (StringFormat format = TextFormat())
            using (Brush brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
            {
                e.Graphics.DrawString(markup.Plain, Font, brush, TextArea(), format);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (markup.Links.Count > 0)
            {
                using (StringFormat format = TextFormat())
                {
                    Cursor = markup.IsOverLink(this, TextArea(), format, e.Location) ? Cursors.Hand : Cursors.Default;
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (markup.Links.Count > 0)
            {
                using (StringFormat format = TextFormat())
                {
                    if (markup.IsOverLink(this, TextArea(), format, e.Location))
                    {
                        MarkupLinkClick?.Invoke(this, new MarkupLinkClickEventArgs());
                    }
                }
            }
        }
    }

    public class PanelEx : Panel
    {
        readonly Markup markup = new Markup();

        public PanelEx()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }
        public Color DisabledBackColor { get; set; }
        public ItemStyle Style { get; } = new ItemStyle();
        public ItemStyle StyleMouseDown { get; } = new ItemStyle();
        public ItemStyle StyleMouseOver { get; } = new ItemStyle();
        public event MarkupLinkClickEventHandler MarkupLinkClick;

        [Browsable(true)]
        public override string Text
        {
            get { return markup.Raw; }
            set
            {
                markup.Set(value);
                base.Text = markup.Plain;
                Invalidate();
            }
        }

        StringFormat TextFormat()
        {
            return Markup.Format(Style.Alignment, Style.LineAlignment == StringAlignment.Near ? StringAlignment.Center : Style.LineAlignment, true, true, RightToLeft);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            Rectangle r = ClientRectangle;
            Color top = Style.BackColor1.Color;
            if (!top.IsEmpty && r.Width > 0 && r.Height > 0)
            {
                Color bottom = Style.BackColor2.Color.IsEmpty ? top : Style.BackColor2.Color;
                using (LinearGradientBrush brush = new LinearGradientBrush(r, top, bottom, Style.GradientAngle))
                {
                    e.Graphics.FillRectangle(brush, r);
                }
            }
            Image image = Style.BackgroundImage;
            if (image != null)
            {
                if (Style.BackgroundImagePosition == eBackgroundImagePosition.Center)
                {
                    e.Graphics.DrawImage(image, (r.Width - image.Width) / 2, (r.Height - image.Height) / 2, image.Width, image.Height);
                }
                else
                {
                    e.Graphics.DrawImage(image, r);
                }
            }
            if (Style.Border == eBorderType.SingleLine)
            {
                Color border = Style.BorderColor.Color.IsEmpty ? SystemColors.ControlDark : Style.BorderColor.Color;
                using (Pen pen = new Pen(border, Math.Max(1, Style.BorderWidth)))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, r.Width - 1, r.Height - 1);
                }
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (markup.Plain.Length > 0)
            {
                Color fore = Style.ForeColor.Color.IsEmpty ? ForeColor : Style.ForeColor.Color;
                using (StringFormat format = TextFormat())
                using (Brush brush = new SolidBrush(fore))
                {
                    e.Graphics.DrawString(markup.Plain, Font, brush, DisplayRectangle, format);
                }
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (markup.Links.Count > 0)
            {
                using (StringFormat format = TextFormat())
                {
                    if (markup.IsOverLink(this, DisplayRectangle, format, e.Location))
                    {
                        MarkupLinkClick?.Invoke(this, new MarkupLinkClickEventArgs());
                    }
                }
            }
        }
    }

    public class ButtonX : Button
    {
        static readonly ToolTip Tips = new ToolTip();
        string tooltip;
        Point lastDown;
        ContextMenuStrip menu;

        public ButtonX()
        {
            SubItems = new SubItemsCollection(null);
            TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        public SubItemsCollection SubItems { get; }
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public bool AntiAlias { get; set; }
        public bool FocusCuesEnabled { get; set; }
        public bool AutoExpandOnClick { get; set; }
        public bool Checked { get; set; }

        public eButtonTextAlignment TextAlignment
        {
            get { return TextAlign == ContentAlignment.MiddleLeft ? eButtonTextAlignment.Left : 0; }
            set { TextAlign = value == eButtonTextAlignment.Left ? ContentAlignment.MiddleLeft : ContentAlignment.MiddleCenter; }
        }

        public string Tooltip
        {
            get { return tooltip; }
            set { tooltip = value; Tips.SetToolTip(this, value); }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            lastDown = e.Location;
            base.OnMouseDown(e);
        }

        protected override void OnClick(EventArgs e)
        {
            if (SubItems.Count > 0 && (AutoExpandOnClick || lastDown.X >= Width - 16))
            {
                ShowMenu();
                return;
            }
            base.OnClick(e);
        }

        void ShowMenu()
        {
            BaseItem.ShowMenu(SubItems, ref menu, this, PointToScreen(new Point(0, Height)));
        }
    }

    public class ColorPickerButton : ButtonX
    {
        Color selectedColor;
        Image image;

        public Rectangle SelectedColorImageRectangle { get; set; }
        public event EventHandler SelectedColorChanged;
        public event ColorPreviewEventHandler ColorPreview;
        public event EventHandler PopupClose;

        public new Image Image
        {
            get { return image; }
            set { image = value; base.Image = WithColorBar(image, SelectedColorImageRectangle, selectedColor); }
        }

        public Color SelectedColor
        {
            get { return selectedColor; }
            set
            {
                if (selectedColor == value)
                {
                    return;
                }
                selectedColor = value;
                base.Image = WithColorBar(image, SelectedColorImageRectangle, selectedColor);
                SelectedColorChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (ColorDialog dialog = new ColorDialog { Color = selectedColor })
            {
                if (dialog.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    ColorPreview?.Invoke(this, new ColorPreviewEventArgs(dialog.Color));
                    SelectedColor = dialog.Color;
                }
            }
            PopupClose?.Invoke(this, EventArgs.Empty);
        }

        internal static Image WithColorBar(Image image, Rectangle bar, Color color)
        {
            if (image == null || bar.IsEmpty)
            {
                return image;
            }
            Bitmap result = new Bitmap(image);
            using (Graphics g = Graphics.FromImage(result))
            using (Brush brush = new SolidBrush(color))
            {
                g.FillRectangle(brush, bar);
            }
            return result;
        }
    }

    public class Office2007Form : Form
    {
    }
}

namespace DevComponents.DotNetBar.Ribbon
{
    public class RibbonClientPanel : PanelEx
    {
    }
}

namespace DevComponents.DotNetBar
{
    public class SuperTooltipInfo
    {
        internal Action Changed;
        string headerText;
        string bodyText;

        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color)
        {
            this.headerText = headerText;
            this.bodyText = bodyText;
        }

        public SuperTooltipInfo(string headerText, string footerText, string bodyText, Image bodyImage, Image footerImage, eTooltipColor color, bool headerVisible, bool footerVisible, Size customSize)
        {
            this.headerText = headerText;
            this.bodyText = bodyText;
        }

        public string HeaderText
        {
            get { return headerText; }
            set { headerText = value; Changed?.Invoke(); }
        }

        public string BodyText
        {
            get { return bodyText; }
            set { bodyText = value; Changed?.Invoke(); }
        }
    }

    public class SuperTooltip : Component
    {
        readonly ToolTip tip = new ToolTip();

        public Hashtable SuperTooltipInfoTable { get; } = new Hashtable();
        public float HoverDelayMultiplier { get; set; }
        public string LicenseKey { get; set; }

        public void SetSuperTooltip(Control control, SuperTooltipInfo info)
        {
            SuperTooltipInfoTable[control] = info;
            info.Changed = () => tip.SetToolTip(control, Markup.Strip(info.HeaderText) + "\n" + Markup.Strip(info.BodyText));
            info.Changed();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                tip.Dispose();
            }
            base.Dispose(disposing);
        }
    }

    public interface ISuperTooltipInfoProvider
    {
        Rectangle ComponentRectangle { get; }
        event EventHandler DisplayTooltip;
        event EventHandler HideTooltip;
    }

    public static class MessageBoxEx
    {
        public static bool UseSystemLocalizedString { get; set; }
    }

    public class LocalizeEventArgs : EventArgs
    {
        public string Key { get; set; }
        public string LocalizedValue { get; set; }
        public bool Handled { get; set; }
    }

    public class DotNetBarManager : Component
    {
        public delegate void LocalizeStringEventHandler(object sender, LocalizeEventArgs e);
    }

    public static class LocalizationKeys
    {
        public const string MessageBoxOkButton = "messageboxok";
        public const string MessageBoxCancelButton = "messageboxcancel";
        public const string MessageBoxYesButton = "messageboxyes";
        public const string MessageBoxNoButton = "messageboxno";
        public static event DotNetBarManager.LocalizeStringEventHandler LocalizeString;
    }
}
