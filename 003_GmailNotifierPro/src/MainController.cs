// Runs the program: creates the application context, loads the config, starts everything, runs the message loop, and on exit stops the background loops and saves.
using System;
using System.Drawing;
using System.Windows.Forms;
using BelroRia;

internal sealed class MainController
{
    private readonly bool showStartWindow;
    private Form startWindow;

    public MainController(bool showStartWindow)
    {
        this.showStartWindow = showStartWindow;
    }

    public void Run(string[] args)
    {
        MainApplicationContext context = new MainApplicationContext(this);
        try
        {
            if (context.LoadConfiguration(showStartWindow))
            {
                bool started = context.RunStartup(AppBootstrap.GetFileArgument());
                CloseStartWindow();
                if (started)
                {
                    Application.Run(context);
                }
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, true, null);
        }
        finally
        {
            CloseStartWindow();
            // the flags every background loop polls; then the config and mail data are written
            MainApplicationContext.SetExiting(true);
            MainApplicationContext.SetRestarting(true);
            context.SaveAndCleanup();
        }
    }

    // Called back once the config is loaded: shows the start window while the program starts (not with the NoSplash feature).
    public void gjw(bool show)
    {
        if (!show || startWindow != null)
        {
            return;
        }
        try
        {
            Image logo = BrandingManager.GetLogoImage();
            startWindow = new Form();
            startWindow.FormBorderStyle = FormBorderStyle.None;
            startWindow.StartPosition = FormStartPosition.CenterScreen;
            startWindow.ShowInTaskbar = false;
            startWindow.BackColor = Color.White;
            startWindow.ClientSize = new Size(Math.Max(logo.Width, 300) + 20, logo.Height + 50);
            startWindow.Controls.Add(new PictureBox { Image = logo, SizeMode = PictureBoxSizeMode.CenterImage, Dock = DockStyle.Fill });
            startWindow.Controls.Add(new Label { Text = BrandingManager.GetAppName() + " " + AppHelpers.GetVersionString(), Dock = DockStyle.Bottom, Height = 30, TextAlign = ContentAlignment.MiddleCenter });
            startWindow.Show();
            startWindow.Refresh();
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, false, null);
            CloseStartWindow();
        }
    }

    private void CloseStartWindow()
    {
        if (startWindow != null)
        {
            startWindow.Dispose();
            startWindow = null;
        }
    }
}
