// Draws the 16x16 tray icons: the built-in envelopes, the error triangle and the unread counter on top.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GmailNotifierPro;

internal sealed class TrayIconFactory
{
    public static readonly Image DefaultIcon = DrawEnvelope(Color.White, Color.DimGray, false);
    public static readonly Image RedMailIcon = DrawEnvelope(Color.FromArgb(220, 40, 40), Color.DarkRed, false);
    public static readonly Image RedNoMailIcon = DrawEnvelope(Color.FromArgb(240, 170, 170), Color.DarkRed, false);
    public static readonly Image GrayMailIcon = DrawEnvelope(Color.Gray, Color.DimGray, false);
    public static readonly Image GrayNoMailIcon = DrawEnvelope(Color.Gainsboro, Color.Gray, false);
    public static readonly Image BlueMailIcon = DrawEnvelope(Color.RoyalBlue, Color.Navy, false);
    public static readonly Image BlueNoMailIcon = DrawEnvelope(Color.LightSteelBlue, Color.Navy, false);
    public static readonly Image BlackMailIcon = DrawEnvelope(Color.FromArgb(40, 40, 40), Color.Black, false);
    public static readonly Image BlackNoMailIcon = DrawEnvelope(Color.DarkGray, Color.Black, false);
    public static readonly Image SquareNoMailIcon = DrawEnvelope(Color.RoyalBlue, Color.Navy, true);
    public static readonly Image SquareDisabledNoMailIcon = DrawEnvelope(Color.Gray, Color.DimGray, true);
    public static readonly Image ErrorIcon = DrawWarning();

    static Image DrawEnvelope(Color fill, Color line, bool square)
    {
        Bitmap bitmap = new Bitmap(16, 16);
        using (Graphics g = Graphics.FromImage(bitmap))
        using (SolidBrush brush = new SolidBrush(fill))
        using (Pen pen = new Pen(line))
        {
            Rectangle body = square ? new Rectangle(0, 0, 15, 15) : new Rectangle(0, 3, 15, 10);
            g.FillRectangle(brush, body);
            g.DrawRectangle(pen, body);
            if (!square)
            {
                g.DrawLines(pen, new[] { new Point(0, 3), new Point(7, 9), new Point(15, 3) });
            }
        }
        return bitmap;
    }

    static Image DrawWarning()
    {
        Bitmap bitmap = new Bitmap(16, 16);
        using (Graphics g = Graphics.FromImage(bitmap))
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Point[] triangle = { new Point(8, 1), new Point(15, 14), new Point(1, 14) };
            g.FillPolygon(Brushes.Gold, triangle);
            g.DrawPolygon(Pens.DarkOrange, triangle);
            g.FillRectangle(Brushes.Black, 7, 5, 2, 5);
            g.FillRectangle(Brushes.Black, 7, 11, 2, 2);
        }
        return bitmap;
    }

    static Image GetBaseIcon(TrayIconSettings settings)
    {
        switch (settings.TrayIcon)
        {
            case TrayIcon.RedMail: return RedMailIcon;
            case TrayIcon.RedNoMail: return RedNoMailIcon;
            case TrayIcon.GrayMail: return GrayMailIcon;
            case TrayIcon.GrayNoMail: return GrayNoMailIcon;
            case TrayIcon.BlueMail: return BlueMailIcon;
            case TrayIcon.BlueNoMail: return BlueNoMailIcon;
            case TrayIcon.BlackMail: return BlackMailIcon;
            case TrayIcon.BlackNoMail: return BlackNoMailIcon;
            case TrayIcon.SquareNoMail: return SquareNoMailIcon;
            case TrayIcon.SquareDisabledNoMail: return SquareDisabledNoMailIcon;
            case TrayIcon.Custom:
                Icon custom = settings.CustomIcon;
                return custom != null ? custom.ToBitmap() : DefaultIcon;
            default: return DefaultIcon;
        }
    }

    /// <summary>The icon of the settings' state with the unread count (99 at most) drawn on it; inverted swaps the text colour (blinking).</summary>
    public Image CreateTrayIcon(bool disabled, int count, bool inverted, TrayIconSettings settings)
    {
        Bitmap bitmap = new Bitmap(16, 16);
        using (Graphics g = Graphics.FromImage(bitmap))
        {
            g.DrawImage(GetBaseIcon(settings), 0, 0, 16, 16);
            if (count > 0)
            {
                string text = Math.Min(count, 99).ToString();
                TrayIconText layout = text.Length == 1 ? settings.OneText : settings.TwoText;
                Color color = settings.TextColor.Color;
                if (inverted)
                {
                    color = Color.FromArgb(color.A, 255 - color.R, 255 - color.G, 255 - color.B);
                }
                if (disabled)
                {
                    color = Color.FromArgb(160, color);
                }
                FontStyle style = layout.TrayFontStyle == TrayFontStyle.Bold ? FontStyle.Bold : FontStyle.Regular;
                using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(layout.Size, 1), style, GraphicsUnit.Pixel))
                using (SolidBrush brush = new SolidBrush(color))
                {
                    g.DrawString(text, font, brush, layout.Xoffset, layout.Yoffset);
                }
            }
        }
        return bitmap;
    }
}
