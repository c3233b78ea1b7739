// Google sign-in window (ConnectionAuthorizer): shows the consent page and takes the code from the redirect to localhost.
using System;
using System.Drawing;
using System.Windows.Forms;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

internal sealed class AccountLoginForm : EdgeSnapForm, IStatusProvider
{
    private readonly System.Windows.Forms.WebBrowser browser = new System.Windows.Forms.WebBrowser();
    private string authCode;
    private bool complete;

    public AccountLoginForm(PasswordAccount account)
    {
        Text = account != null && !string.IsNullOrEmpty(account.User) ? account.User : BrandingManager.GetAppName();
        ClientSize = new Size(640, 560);
        StartPosition = FormStartPosition.CenterScreen;
        browser.Dock = DockStyle.Fill;
        browser.ScriptErrorsSuppressed = true;
        browser.Navigated += (sender, e) => OnNavigated(e.Url);
        FormClosed += (sender, e) => complete = true;
        Controls.Add(browser);
        ResourceLocalizer.ApplyControlTranslations(this);
    }

    public void NavigateTo(string url)
    {
        browser.Navigate(url);
    }

    /// <summary>The code the consent page handed to the redirect address, or null.</summary>
    public string GetAuthCode()
    {
        return authCode;
    }

    /// <summary>True when the window was closed or the consent page gave no code.</summary>
    public bool IsBusy()
    {
        return complete && authCode == null;
    }

    public bool IsLoginComplete()
    {
        return complete;
    }

    private void OnNavigated(Uri url)
    {
        if (url == null || !url.Host.Equals("localhost", StringComparison.OrdinalIgnoreCase))
        {
            return;
        }
        foreach (string part in url.Query.TrimStart('?').Split('&'))
        {
            if (part.StartsWith("code=", StringComparison.Ordinal))
            {
                authCode = Uri.UnescapeDataString(part.Substring(5));
            }
        }
        complete = true;
    }
}
