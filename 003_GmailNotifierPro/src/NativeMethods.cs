// The Windows API calls of the program (user32, winmm, psapi); where the library is missing (Mono on Linux) a call falls back to .NET or does nothing.
using System;
using System.Media;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal static class NativeMethods
{
    /// <summary>PlaySound flags: play asynchronously, no default sound, name is a file.</summary>
    public const int ShowNormal = 0x0001;
    public const int ShowNoActivate = 0x0002;
    public const int WorkingSetLimitFlag = 0x00020000;

    private static SoundPlayer player;

    [DllImport("user32.dll", EntryPoint = "ShowWindow")]
    private static extern bool User32ShowWindow(IntPtr hWnd, int nCmdShow);

    [DllImport("winmm.dll", EntryPoint = "PlaySound", CharSet = CharSet.Auto)]
    private static extern bool WinmmPlaySound(string sound, IntPtr module, int flags);

    [DllImport("psapi.dll", EntryPoint = "EmptyWorkingSet")]
    private static extern bool PsapiEmptyWorkingSet(IntPtr process);

    [DllImport("user32.dll")]
    public static extern void keybd_event(byte key, byte scan, uint flags, int extraInfo);

    /// <summary>Shows a window in the given state (4 = without activating it).</summary>
    public static bool ShowWindow(IntPtr hWnd, int nCmdShow)
    {
        try
        {
            return User32ShowWindow(hWnd, nCmdShow);
        }
        catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
        {
            Control control = Control.FromHandle(hWnd);
            if (control == null)
            {
                return false;
            }
            bool wasVisible = control.Visible;
            control.Visible = nCmdShow != 0;
            return wasVisible;
        }
    }

    /// <summary>Plays a wave file (null stops the sound).</summary>
    public static bool PlaySound(string sound, IntPtr module, int flags)
    {
        try
        {
            return WinmmPlaySound(sound, module, flags);
        }
        catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
        {
            if (player != null)
            {
                player.Stop();
                player.Dispose();
                player = null;
            }
            if (string.IsNullOrEmpty(sound))
            {
                return true;
            }
            player = new SoundPlayer(sound);
            player.Play();
            return true;
        }
    }

    /// <summary>Gives the process's unused memory back to the system.</summary>
    public static bool EmptyWorkingSet(IntPtr process)
    {
        try
        {
            return PsapiEmptyWorkingSet(process);
        }
        catch (Exception ex) when (ex is DllNotFoundException || ex is EntryPointNotFoundException)
        {
            return false;
        }
    }
}
