// The program's message boxes (error, information, question) and small image and time helpers of the options pages.
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using BelroRia;
using GmailNotifierPro.Properties;

internal static class MessageDialogs
{
    private static DialogResult ShowBox(string message, IWin32Window owner, MessageBoxButtons buttons, MessageBoxIcon icon)
    {
        return MessageBox.Show(owner, message, BrandingManager.GetAppName(), buttons, icon);
    }

    public static void ShowError(string message, IWin32Window owner)
    {
        ShowBox(message, owner, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    // An unexpected error: logged, and its message shown.
    public static void ccx(Exception ex)
    {
        Logger.LogException(ex, true, null);
        ShowError(ex.Message, null);
    }

    public static void ShowInformation(string message, IWin32Window owner)
    {
        ShowBox(message, owner, MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    // yesNo: Yes/No buttons, else OK/Cancel.
    public static DialogResult ShowQuestion(string message, bool yesNo, IWin32Window owner)
    {
        return ShowBox(message, owner, yesNo ? MessageBoxButtons.YesNo : MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
    }

    // "%dh %dm" style text of a number of seconds, in the UI language.
    public static string FormatInterval(int seconds)
    {
        int hours = seconds / 3600;
        int minutes = seconds % 3600 / 60;
        if (hours > 0 && minutes > 0)
        {
            return Fill(LStrings.TimeShortHoursMinutes, hours, minutes);
        }
        if (hours > 0)
        {
            return Fill(LStrings.TimeShortHours, hours);
        }
        if (minutes > 0)
        {
            return Fill(LStrings.TimeShortMinutes, minutes);
        }
        return Fill(LStrings.TimeShortSeconds, seconds);
    }

    private static string Fill(string englishText, params int[] values)
    {
        string text = ResourceLocalizer.Translate(englishText, false);
        foreach (int value in values)
        {
            int at = text.IndexOf("%d", StringComparison.Ordinal);
            if (at >= 0)
            {
                text = text.Substring(0, at) + value + text.Substring(at + 2);
            }
        }
        return text;
    }

    public static Bitmap ToBitmap(Icon icon)
    {
        return icon == null ? null : icon.ToBitmap();
    }

    // A 32-bit icon of the image (square, at most 256 pixels), built as an .ico in memory.
    public static Icon ToIcon(Image image)
    {
        int size = Math.Min(256, Math.Max(image.Width, image.Height));
        using (Bitmap bitmap = new Bitmap(image, size, size))
        using (MemoryStream stream = new MemoryStream())
        {
            BinaryWriter w = new BinaryWriter(stream);
            int maskStride = (size + 31) / 32 * 4;
            int dataSize = 40 + size * size * 4 + maskStride * size;
            w.Write((short)0); w.Write((short)1); w.Write((short)1);
            w.Write((byte)(size % 256)); w.Write((byte)(size % 256)); w.Write((byte)0); w.Write((byte)0);
            w.Write((short)1); w.Write((short)32); w.Write(dataSize); w.Write(22);
            w.Write(40); w.Write(size); w.Write(size * 2); w.Write((short)1); w.Write((short)32);
            w.Write(0); w.Write(size * size * 4); w.Write(0); w.Write(0); w.Write(0); w.Write(0);
            for (int y = size - 1; y >= 0; y--)
            {
                for (int x = 0; x < size; x++)
                {
                    w.Write(bitmap.GetPixel(x, y).ToArgb());
                }
            }
            w.Write(new byte[maskStride * size]);
            w.Flush();
            stream.Position = 0;
            return new Icon(stream);
        }
    }

    public static bool HasImageSize(string fileName, int size)
    {
        try
        {
            using (Image image = Image.FromFile(fileName))
            {
                return image.Width == size && image.Height == size;
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, false, fileName);
            return false;
        }
    }

    // The two images side by side, gap pixels apart, centred vertically.
    public static Bitmap CombineImages(Image left, Image right, int gap)
    {
        Bitmap result = new Bitmap(left.Width + gap + right.Width, Math.Max(left.Height, right.Height));
        using (Graphics g = Graphics.FromImage(result))
        {
            g.DrawImage(left, 0, (result.Height - left.Height) / 2, left.Width, left.Height);
            g.DrawImage(right, left.Width + gap, (result.Height - right.Height) / 2, right.Width, right.Height);
        }
        return result;
    }

    // The second image under the first, gap pixels apart, centred horizontally (an item picture with its arrow); none without a picture.
    public static Bitmap cdb(Image top, Image bottom, int gap)
    {
        if (top == null || bottom == null)
        {
            return null;
        }
        Bitmap result = new Bitmap(Math.Max(top.Width, bottom.Width), top.Height + gap + bottom.Height);
        using (Graphics g = Graphics.FromImage(result))
        {
            g.DrawImage(top, (result.Width - top.Width) / 2, 0, top.Width, top.Height);
            g.DrawImage(bottom, (result.Width - bottom.Width) / 2, top.Height + gap, bottom.Width, bottom.Height);
        }
        return result;
    }

    // True when the foreground window covers its whole screen (a film, a game, a presentation); false where user32 is missing.
    public static bool IsFullscreenAppRunning()
    {
        try
        {
            IntPtr window = GetForegroundWindow();
            if (window == IntPtr.Zero || window == GetDesktopWindow() || window == GetShellWindow())
            {
                return false;
            }
            RECT rect;
            if (!GetWindowRect(window, out rect))
            {
                return false;
            }
            Rectangle bounds = Screen.FromHandle(window).Bounds;
            return rect.Left <= bounds.Left && rect.Top <= bounds.Top && rect.Right >= bounds.Right && rect.Bottom >= bounds.Bottom;
        }
        catch (Exception)
        {
            return false;
        }
    }

    [StructLayout(LayoutKind.Sequential)]
    private struct RECT
    {
        public int Left, Top, Right, Bottom;
    }

    [DllImport("user32.dll")]
    private static extern IntPtr GetForegroundWindow();

    [DllImport("user32.dll")]
    private static extern IntPtr GetDesktopWindow();

    [DllImport("user32.dll")]
    private static extern IntPtr GetShellWindow();

    [DllImport("user32.dll")]
    private static extern bool GetWindowRect(IntPtr hWnd, out RECT rect);
}
