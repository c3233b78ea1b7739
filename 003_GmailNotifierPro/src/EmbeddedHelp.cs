using System.Drawing;
using System.Windows.Forms;

/// <summary>The help pages in the program's own window, with back and forward.</summary>
public class EmbeddedHelp : Form
{
    private static EmbeddedHelp instance;

    internal ToolStripButton firstNavItem;
    internal ToolStripButton secondNavItem;
    private readonly WebBrowser browser;

    public EmbeddedHelp()
    {
        ToolStrip bar = new ToolStrip();
        firstNavItem = new ToolStripButton("Back");
        secondNavItem = new ToolStripButton("Forward");
        browser = new WebBrowser { Dock = DockStyle.Fill };
        firstNavItem.Click += delegate { browser.GoBack(); };
        secondNavItem.Click += delegate { browser.GoForward(); };
        bar.Items.AddRange(new ToolStripItem[] { firstNavItem, secondNavItem });
        Controls.Add(browser);
        Controls.Add(bar);
        ClientSize = new Size(800, 600);
        Text = "Gmail Notifier Pro";
        ResourceLocalizer.ApplyControlTranslations(this);
    }

    /// <summary>Shows the help page, reusing the open help window.</summary>
    public static void esu(string url)
    {
        if (instance == null || instance.IsDisposed)
        {
            instance = new EmbeddedHelp();
        }
        instance.browser.Navigate(url);
        instance.Show();
        instance.Activate();
    }
}
