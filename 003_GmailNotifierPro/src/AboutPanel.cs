// The body of the About window: logo, program name, version, company and the home and support links.
using System.Drawing;
using System.Windows.Forms;

internal sealed class AboutPanel : UserControl
{
    public AboutPanel()
    {
        PictureBox logo = new PictureBox { Image = BrandingManager.GetLogoImage(), SizeMode = PictureBoxSizeMode.Zoom, Location = new Point(8, 8), Size = new Size(64, 64) };
        Label name = new Label { Text = BrandingManager.GetAppName(), Font = new Font(Font.FontFamily, 12f, FontStyle.Bold), Location = new Point(84, 8), AutoSize = true };
        Label version = new Label { Text = "Version " + AppHelpers.GetVersionString(), Location = new Point(84, 34), AutoSize = true };
        Label company = new Label { Text = BrandingManager.GetCompanyName(), Location = new Point(84, 52), AutoSize = true };
        LinkLabel home = new LinkLabel { Text = "Home page", Location = new Point(84, 76), AutoSize = true };
        LinkLabel support = new LinkLabel { Text = BrandingManager.GetSupportUrl(), Location = new Point(84, 94), AutoSize = true };
        home.LinkClicked += delegate { BrowserLauncher.OpenHomePage(); };
        support.LinkClicked += delegate { BrowserLauncher.OpenSupportPage(); };
        Controls.AddRange(new Control[] { logo, name, version, company, home, support });
        Size = new Size(340, 120);
    }
}
