/*
 * The entry point marks the program as started and sets up WinForms visual styles. It runs
 * bootstrap initialization and then creates and runs the main controller.
 */
using System;
using System.Windows.Forms;
using BelroRia;

internal static class Program
{
    private static bool s_Started;

    public static bool IsStarted()
    {
        return s_Started;
    }

    private static void SetStarted(bool started)
    {
        s_Started = started;
    }

    [STAThread]
    private static void Main(string[] args)
    {
        SetStarted(true);

        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);

        try
        {
            // If this fails, the error is logged and startup goes on, so the controller still
            // runs.
            AppBootstrap.Initialize(args);
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, true, null);
        }

        // The controller gets true unless the bootstrap reports a silent start.
        MainController controller = new MainController(!AppBootstrap.IsSilentStart());
        controller.Run(args);
    }
}
