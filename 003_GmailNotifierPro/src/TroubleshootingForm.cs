/*
 * Shows a dialog that reports a failed account check. It has a warning strip with a translated
 * message and the status text for an AuthResult, an embedded browser page that loads once the form
 * is shown, and an OK button. When the page follows a link, the embedded browser stays only on
 * addresses that start with one of two decoded prefixes, one of them being the start page. Any
 * other address is opened externally.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GmailNotifierPro.Properties;

public sealed class TroubleshootingForm : Office2007Form
{
    private IContainer components;
    private PanelEx headerPanel;
    private PanelEx warningPanel;
    internal LabelX messageLabel;
    private LabelX iconLabel;
    private WebBrowser webBrowser;
    private PanelEx footerPanel;
    internal ButtonX okButton;

    public TroubleshootingForm(AuthResult result = AuthResult.None)
    {
        InitializeComponent();
        ApplyLocalizedText();
        // The message joins the translated failure text and the status text for result, with
        // decoded strings placed between them and after them.
        messageLabel.Text = ResourceLocalizer.Translate(LStrings.AccountSettingsNOK, false) + StringDecoder.Decode(-870417118)
            + ConnectionStatus2.GetStatusText(result) + StringDecoder.Decode(-870421469);
    }

    public void ApplyLocalizedText()
    {
        // Removes a decoded substring from the translated OK text before it is shown on the
        // button.
        okButton.Text = ResourceLocalizer.Translate(LStrings.OkBtn, false).Replace(StringDecoder.Decode(-870389226), string.Empty);
        Text = ResourceLocalizer.Translate(LStrings.Troubleshooting, false);
    }

    public static void ShowTroubleshooting(Form owner, AuthResult result)
    {
        TroubleshootingForm form = new TroubleshootingForm(result);
        form.ShowDialog(owner);
    }

    private void WebBrowser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
    {
        if (e.Url != null && e.Url.AbsoluteUri != null
            && !e.Url.AbsoluteUri.StartsWith(StringDecoder.Decode(-870417111))
            && !e.Url.AbsoluteUri.StartsWith(StringDecoder.Decode(-870417068)))
        {
            // Cancelling the navigation first keeps the embedded view on the allowed pages, and
            // BrowserLauncher then opens the address outside the form.
            e.Cancel = true;
            BrowserLauncher.OpenUrl(e.Url.AbsoluteUri);
        }
    }

    private void TroubleshootingForm_Shown(object sender, EventArgs e)
    {
        // The start page loads from the Shown handler, so navigation begins only after the form is
        // on screen.
        webBrowser.Navigate(StringDecoder.Decode(-870417068));
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        headerPanel = new PanelEx();
        warningPanel = new PanelEx();
        messageLabel = new LabelX();
        iconLabel = new LabelX();
        footerPanel = new PanelEx();
        okButton = new ButtonX();
        webBrowser = new WebBrowser();
        headerPanel.SuspendLayout();
        warningPanel.SuspendLayout();
        footerPanel.SuspendLayout();
        SuspendLayout();
        // 
        // headerPanel
        // 
        headerPanel.CanvasColor = SystemColors.Control;
        headerPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
        headerPanel.Controls.Add(warningPanel);
        headerPanel.DisabledBackColor = Color.Empty;
        headerPanel.Dock = DockStyle.Top;
        headerPanel.Location = new Point(0, 0);
        headerPanel.Name = StringDecoder.Decode(-870416993);
        headerPanel.Size = new Size(764, 56);
        headerPanel.Style.Alignment = StringAlignment.Center;
        headerPanel.Style.BackColor1.Color = Color.White;
        headerPanel.Style.BackColor2.Color = Color.White;
        headerPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
        headerPanel.Style.BorderSide = eBorderSide.None;
        headerPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
        headerPanel.Style.GradientAngle = 90;
        headerPanel.TabIndex = 8;
        // 
        // warningPanel
        // 
        warningPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        warningPanel.CanvasColor = SystemColors.Control;
        warningPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
        warningPanel.Controls.Add(messageLabel);
        warningPanel.Controls.Add(iconLabel);
        warningPanel.DisabledBackColor = Color.Empty;
        warningPanel.Location = new Point(12, 12);
        warningPanel.Name = StringDecoder.Decode(-870410861);
        warningPanel.Size = new Size(740, 35);
        warningPanel.Style.Alignment = StringAlignment.Center;
        warningPanel.Style.BackColor1.Color = Color.FromArgb(255, 224, 192);
        warningPanel.Style.BackColor2.Color = Color.FromArgb(255, 192, 128);
        warningPanel.Style.Border = eBorderType.SingleLine;
        warningPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
        warningPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
        warningPanel.Style.GradientAngle = 90;
        warningPanel.TabIndex = 55;
        // 
        // messageLabel
        // 
        messageLabel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        messageLabel.BackgroundStyle.Class = StringDecoder.Decode(-870412557);
        messageLabel.BackgroundStyle.CornerType = eCornerType.Square;
        messageLabel.ForeColor = Color.FromArgb(64, 64, 64);
        messageLabel.Location = new Point(32, 3);
        messageLabel.Name = StringDecoder.Decode(-870417016);
        messageLabel.Size = new Size(703, 29);
        messageLabel.TabIndex = 1;
        messageLabel.WordWrap = true;
        // 
        // iconLabel
        // 
        iconLabel.BackgroundStyle.Class = StringDecoder.Decode(-870412557);
        iconLabel.BackgroundStyle.CornerType = eCornerType.Square;
        iconLabel.Image = ImageResources.ResourceBitmap169();
        iconLabel.Location = new Point(7, 6);
        iconLabel.Name = StringDecoder.Decode(-870410825);
        iconLabel.Size = new Size(21, 23);
        iconLabel.TabIndex = 0;
        // 
        // footerPanel
        // 
        footerPanel.CanvasColor = SystemColors.Control;
        footerPanel.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
        footerPanel.Controls.Add(okButton);
        footerPanel.DisabledBackColor = Color.Empty;
        footerPanel.Dock = DockStyle.Bottom;
        footerPanel.Location = new Point(0, 454);
        footerPanel.Name = StringDecoder.Decode(-870416967);
        footerPanel.Size = new Size(764, 37);
        footerPanel.Style.Alignment = StringAlignment.Center;
        footerPanel.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
        footerPanel.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
        footerPanel.Style.Border = eBorderType.SingleLine;
        footerPanel.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
        footerPanel.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
        footerPanel.Style.GradientAngle = 90;
        footerPanel.TabIndex = 29;
        // 
        // okButton
        // 
        okButton.AccessibleRole = AccessibleRole.PushButton;
        okButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        okButton.AntiAlias = true;
        okButton.ColorTable = eButtonColor.OrangeWithBackground;
        okButton.DialogResult = DialogResult.OK;
        okButton.FocusCuesEnabled = false;
        okButton.Location = new Point(681, 7);
        okButton.Name = StringDecoder.Decode(-870416983);
        okButton.Size = new Size(75, 23);
        okButton.TabIndex = 0;
        okButton.Text = StringDecoder.Decode(-870416939);
        // 
        // webBrowser
        // 
        webBrowser.AllowWebBrowserDrop = false;
        webBrowser.Dock = DockStyle.Fill;
        webBrowser.IsWebBrowserContextMenuEnabled = false;
        webBrowser.Location = new Point(0, 56);
        webBrowser.MinimumSize = new Size(20, 20);
        webBrowser.Name = StringDecoder.Decode(-870416960);
        webBrowser.ScriptErrorsSuppressed = true;
        webBrowser.Size = new Size(764, 435);
        webBrowser.TabIndex = 7;
        webBrowser.Navigating += new WebBrowserNavigatingEventHandler(WebBrowser_Navigating);
        // 
        // TroubleshootingForm
        // 
        AcceptButton = okButton;
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(764, 491);
        Controls.Add(footerPanel);
        Controls.Add(webBrowser);
        Controls.Add(headerPanel);
        DoubleBuffered = true;
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = StringDecoder.Decode(-870416911);
        StartPosition = FormStartPosition.CenterScreen;
        Shown += new EventHandler(TroubleshootingForm_Shown);
        headerPanel.ResumeLayout(false);
        warningPanel.ResumeLayout(false);
        footerPanel.ResumeLayout(false);
        ResumeLayout(false);
    }
}
