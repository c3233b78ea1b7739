/*
 * Hosts an embedded browser for a Google sign-in and closes itself when the loaded page's title
 * signals the outcome. A title beginning with AuthorizationCode stores the code and closes with
 * OK. A title beginning with Success closes with Cancel but still counts as authorized. The
 * IStatusProvider members expose the two flags so that a caller can poll the form's progress.
 */
using System;
using System.ComponentModel;
using DevComponents.DotNetBar;
using System.Windows.Forms;
using System.Drawing;
using BelroRia;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

sealed class GoogleAuthForm : EdgeSnapForm, IStatusProvider
{
    #region Fields (12)

    private PasswordAccount account;
    private System.ComponentModel.IContainer components;
    private BrowserControl htmlBrowser1;
    private DevComponents.DotNetBar.PanelEx panelEx_bottom;
    private DevComponents.DotNetBar.PanelEx panelEx_top;
    private DevComponents.DotNetBar.LabelX txt_info;
    private DevComponents.DotNetBar.LabelX icon_notify;
    private DevComponents.DotNetBar.ButtonX but_cancel;
    /// <summary>
    /// Holds the authorization code taken from the page title; GetAuthToken returns it.
    /// </summary>
    string url;
    string key;

    /// <summary>
    /// Set only by FormClosed, when the form closes without having been authorized.
    /// </summary>
    private bool autoClosing;
    private bool authorized;

    #endregion Fields

    /// <summary>
    /// Initializes a new instance of the <see cref="GoogleAuthForm"/> class.
    /// </summary>
    /// <param name="account">The account.</param>
    public GoogleAuthForm(PasswordAccount account)
    {
        InitializeComponent();
        this.account = account;
        Init();
    }

    /// <summary>
    /// Gets the code.
    /// </summary>
    /// <returns></returns>
    public string GetAuthToken()
    {
        return url;
    }

    public string Key
    {
        get { return key; }
    }

    public bool IsBusy
    {
        get { return autoClosing; }
    }

    public bool Authorized
    {
        get { return authorized; }
    }

    bool IStatusProvider.IsBusy() { return IsBusy; }
    bool IStatusProvider.IsLoginComplete() { return Authorized; }

    void Init()
    {
        ResourceLocalizer.ApplyControlTranslations(this);

        if (account != null)
            Text = account.Description + " at " + account.User + " ";
        else
            Text = "???";

        txt_info.Text = ResourceLocalizer.Translate(LStrings.GoogleAuth, true);
        but_cancel.Text = ResourceLocalizer.Translate(LStrings.CancelBtn, false);
    }

    private void htmlBrowser1_NavigateCompleted(object o, WebBrowserDocumentCompletedEventArgs e)
    {
        if (htmlBrowser1.DocumentTitle.StartsWith("AuthorizationCode"))
        {
            // Skips the prefix plus one separator character, so a title of "AuthorizationCode=abc"
            // yields "abc".
            url = htmlBrowser1.DocumentTitle.Substring("AuthorizationCode".Length + 1);
            authorized = true;
            DialogResult = DialogResult.OK;
            Close();
        }
        else if (htmlBrowser1.DocumentTitle.StartsWith("Success"))
        {
            authorized = true;
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }

    private void buttonX1_Click(object sender, EventArgs e)
    {
        Close();
    }

    public void NavigateTo(string _url)
    {
        htmlBrowser1.Navigate(_url);
    }

    private void GoogleAuthForm_FormClosed(object sender, FormClosedEventArgs e)
    {
        // A close not caused by the title handlers sets both flags, so IsLoginComplete and IsBusy
        // both report true; title-driven closes leave IsBusy false.
        if (!authorized)
        {
            autoClosing = true;
            authorized = true;
        }
    }

    private void StepsAreListed(object sender, MarkupLinkClickEventArgs e)
    {
        BrowserLauncher.OpenUrl("https://support.example/google-authorization");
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
        ComponentResourceManager resources = new ComponentResourceManager(typeof(GoogleAuthForm));
        htmlBrowser1 = new BrowserControl();
        panelEx_bottom = new DevComponents.DotNetBar.PanelEx();
        but_cancel = new DevComponents.DotNetBar.ButtonX();
        panelEx_top = new DevComponents.DotNetBar.PanelEx();
        txt_info = new DevComponents.DotNetBar.LabelX();
        icon_notify = new DevComponents.DotNetBar.LabelX();
        panelEx_bottom.SuspendLayout();
        panelEx_top.SuspendLayout();
        SuspendLayout();
        // 
        // htmlBrowser1
        // 
        htmlBrowser1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        htmlBrowser1.SetShowProgress(false);
        htmlBrowser1.IsWebBrowserContextMenuEnabled = false;
        htmlBrowser1.Location = new Point(12, 64);
        htmlBrowser1.MinimumSize = new Size(20, 20);
        htmlBrowser1.Name = "htmlBrowser1";
        htmlBrowser1.ScriptErrorsSuppressed = true;
        htmlBrowser1.Size = new Size(634, 593);
        htmlBrowser1.TabIndex = 13;
        htmlBrowser1.DocumentCompleted += new WebBrowserDocumentCompletedEventHandler(htmlBrowser1_NavigateCompleted);
        // 
        // panelEx_bottom
        // 
        panelEx_bottom.CanvasColor = SystemColors.Control;
        panelEx_bottom.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
        panelEx_bottom.Controls.Add(but_cancel);
        panelEx_bottom.DisabledBackColor = Color.Empty;
        panelEx_bottom.Dock = DockStyle.Bottom;
        panelEx_bottom.Location = new Point(0, 663);
        panelEx_bottom.Name = "panelEx_bottom";
        panelEx_bottom.Size = new Size(658, 37);
        panelEx_bottom.Style.Alignment = StringAlignment.Center;
        panelEx_bottom.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
        panelEx_bottom.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
        panelEx_bottom.Style.Border = eBorderType.SingleLine;
        panelEx_bottom.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
        panelEx_bottom.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
        panelEx_bottom.Style.GradientAngle = 90;
        panelEx_bottom.TabIndex = 29;
        // 
        // but_cancel
        // 
        but_cancel.AccessibleRole = AccessibleRole.PushButton;
        but_cancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        but_cancel.AntiAlias = true;
        but_cancel.ColorTable = eButtonColor.OrangeWithBackground;
        but_cancel.DialogResult = DialogResult.Cancel;
        but_cancel.FocusCuesEnabled = false;
        but_cancel.Location = new Point(573, 7);
        but_cancel.Name = "but_cancel";
        but_cancel.Size = new Size(75, 23);
        but_cancel.TabIndex = 1;
        but_cancel.Text = "Cancel";
        but_cancel.Click += new EventHandler(buttonX1_Click);
        // 
        // panelEx_top
        // 
        panelEx_top.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        panelEx_top.CanvasColor = SystemColors.Control;
        panelEx_top.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
        panelEx_top.Controls.Add(txt_info);
        panelEx_top.Controls.Add(icon_notify);
        panelEx_top.DisabledBackColor = Color.Empty;
        panelEx_top.Location = new Point(12, 12);
        panelEx_top.Name = "panelEx_top";
        panelEx_top.Size = new Size(634, 46);
        panelEx_top.Style.Alignment = StringAlignment.Center;
        panelEx_top.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
        panelEx_top.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
        panelEx_top.Style.Border = eBorderType.SingleLine;
        panelEx_top.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
        panelEx_top.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
        panelEx_top.Style.GradientAngle = 90;
        panelEx_top.TabIndex = 38;
        // 
        // txt_info
        // 
        txt_info.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        txt_info.BackgroundStyle.CornerType = eCornerType.Square;
        txt_info.ForeColor = Color.FromArgb(64, 64, 64);
        txt_info.Location = new Point(32, 3);
        txt_info.Name = "txt_info";
        txt_info.Size = new Size(597, 40);
        txt_info.TabIndex = 1;
        txt_info.Text = "Info";
        txt_info.WordWrap = true;
        txt_info.MarkupLinkClick += new MarkupLinkClickEventHandler(StepsAreListed);
        // 
        // icon_notify
        // 
        icon_notify.BackgroundStyle.CornerType = eCornerType.Square;
        icon_notify.Image = ImageResources.ResourceBitmap089();
        icon_notify.Location = new Point(7, 3);
        icon_notify.Name = "icon_notify";
        icon_notify.Size = new Size(21, 40);
        icon_notify.TabIndex = 0;
        // 
        // GoogleAuthForm
        // 
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        BackColor = Color.White;
        ClientSize = new Size(658, 700);
        Controls.Add(panelEx_top);
        Controls.Add(panelEx_bottom);
        Controls.Add(htmlBrowser1);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        Icon = (Icon)resources.GetObject("$this.Icon");
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "GoogleAuthForm";
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Sign in";
        FormClosed += new FormClosedEventHandler(GoogleAuthForm_FormClosed);
        panelEx_bottom.ResumeLayout(false);
        panelEx_top.ResumeLayout(false);
        ResumeLayout(false);
    }
}
