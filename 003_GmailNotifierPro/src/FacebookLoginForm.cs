/*
 * Runs a Facebook OAuth login in an embedded browser and exposes the outcome through getters. The
 * Facebook client checks each navigation. A non-callback page shows the form, while the callback
 * URL records the token and expiry, or the error text, and marks login complete. Closing the form
 * sets the cancelled and complete flags.
 */
using System;
using System.Windows.Forms;
using GmailNotifierPro;
using GmailNotifierPro.Properties;
using BelroRia;
using System.ComponentModel;
using Facebook;
using DevComponents.DotNetBar;

internal sealed class FacebookLoginForm : EdgeSnapForm, IStatusProvider
{
    private IContainer _IContainer;
    internal DevComponents.DotNetBar.ButtonX cancelButton;
    private DevComponents.DotNetBar.PanelEx panelEx1;
    private BrowserControl _WebBrowserEx;
    
    String _AccessToken;
    DateTime _ExpiresAt;
    String _ErrorReason;
    Boolean _Cancelled;
    Boolean _LoginComplete;

    FacebookClient fb = new FacebookClient();

    public FacebookLoginForm()
    {
        // required by designer
        InitializeComponent();

        // set texts
        SetText();
    }
    
    public String GetAccessToken()
    {
        return _AccessToken;
    }

    private void SetAccessToken(String value)
    {
        _AccessToken = value;
    }

    public DateTime GetTokenExpiry()
    {
        return _ExpiresAt;
    }

    private void SetTokenExpiry(DateTime value)
    {
        _ExpiresAt = value;
    }

    public String GetErrorReason()
    {
        return _ErrorReason;
    }

    private void SetErrorReason(String value)
    {
        _ErrorReason = value;
    }

    /// <summary>
    /// Returns _Cancelled, which the OAuth callback sets to false and closing the form sets to
    /// true.
    /// </summary>
    public Boolean IsBusy()
    {
        return _Cancelled;
    }

    private void SetCancelled(Boolean value)
    {
        _Cancelled = value;
    }

    public Boolean IsLoginComplete()
    {
        return _LoginComplete;
    }

    private void SetLoginComplete(Boolean value)
    {
        _LoginComplete = value;
    }

    private void SetText()
    {
        this.Text = ResourceStrings.GetText20();
        cancelButton.Text = ResourceLocalizer.Translate(LStrings.CancelBtn, false);
    }

    public void NavigateTo(String uri)
    {
        _WebBrowserEx.Navigate(uri);
    }

    /// <summary>
    /// ParseOAuthCallbackUrl returns null for URLs that are not the OAuth redirect, so ordinary
    /// login pages make the form visible. On failure the token is cleared, the expiry is set to
    /// DateTime.MinValue and the error description is kept.
    /// </summary>
    private void _WebBrowserEx_Navigated(Object sender, WebBrowserNavigatedEventArgs e)
    {
        FacebookOAuthResult oauthResult = fb.ParseOAuthCallbackUrl(e.Url);
        if (oauthResult != null)
        {
            if (oauthResult.IsSuccess)
            {
                SetAccessToken(oauthResult.AccessToken);
                SetTokenExpiry(oauthResult.Expires);
                SetErrorReason(null);
            }
            else
            {
                SetAccessToken(null);
                SetTokenExpiry(DateTime.MinValue);
                SetErrorReason(oauthResult.ErrorDescription);
            }
            
            SetCancelled(false);
            SetLoginComplete(true);
        }
        else
        {
            Show();
        }
    }

    /// <summary>
    /// Runs on every close, including after a completed callback, so a close always leaves both the
    /// cancelled and complete flags true.
    /// </summary>
    private void FBLoginDialog_FormClosed(Object sender, FormClosedEventArgs e)
    {
        SetCancelled(true);
        SetLoginComplete(true);
    }

    /// <summary>
    /// Closing leads to FormClosed, which records the cancellation; the button's DialogResult is
    /// also Cancel.
    /// </summary>
    private void btnCancel_Click(Object sender, EventArgs e)
    {
        Close();
    }

    protected override void Dispose(Boolean disposing)
    {
        if (disposing && (_IContainer != null))
        {
            _IContainer.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FacebookLoginForm));
        this._WebBrowserEx = new BrowserControl();
        this.cancelButton = new DevComponents.DotNetBar.ButtonX();
        this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
        this.panelEx1.SuspendLayout();
        this.SuspendLayout();
        // 
        // _WebBrowserEx
        // 
        resources.ApplyResources(this._WebBrowserEx, "_WebBrowserEx");
        this._WebBrowserEx.IsWebBrowserContextMenuEnabled = false;
        this._WebBrowserEx.MinimumSize = new System.Drawing.Size(20, 20);
        this._WebBrowserEx.Name = "_WebBrowserEx";
        this._WebBrowserEx.ScriptErrorsSuppressed = true;
        this._WebBrowserEx.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this._WebBrowserEx_Navigated);
        // 
        // btnCancel
        // 
        this.cancelButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
        resources.ApplyResources(this.cancelButton, "btnCancel");
        this.cancelButton.AntiAlias = true;
        this.cancelButton.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
        this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancelButton.FocusCuesEnabled = false;
        this.cancelButton.Name = "btnCancel";
        this.cancelButton.Click += new System.EventHandler(this.btnCancel_Click);
        // 
        // panelEx1
        // 
        this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
        this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
        this.panelEx1.Controls.Add(this.cancelButton);
        resources.ApplyResources(this.panelEx1, "panelEx1");
        this.panelEx1.Name = "panelEx1";
        this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
        this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
        this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
        this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
        this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
        this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
        this.panelEx1.Style.GradientAngle = 90;
        // 
        // FBLoginDialog
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.White;
        this.Controls.Add(this.panelEx1);
        this.Controls.Add(this._WebBrowserEx);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "FBLoginDialog";
        this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FBLoginDialog_FormClosed);
        this.panelEx1.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
