// user32 calls of the window code; where user32 is missing (Mono on Linux) the call falls back to WinForms.
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal static class NativeMethods
{
    [DllImport("user32.dll", EntryPoint = "ShowWindow")]
    private static extern bool User32ShowWindow(IntPtr hWnd, int nCmdShow);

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
}
