// Asks the user to confirm access in the browser when Google+ answers with a sign-in prompt (GPlusAccountUpdater).
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

internal sealed class AuthorizationDialog : EdgeSnapForm
{
    public AuthorizationDialog(GPlusAccount account, string url)
    {
        Text = account.Description;
        ClientSize = new Size(640, 560);
        StartPosition = FormStartPosition.CenterScreen;
        System.Windows.Forms.WebBrowser browser = new System.Windows.Forms.WebBrowser();
        browser.Dock = DockStyle.Fill;
        browser.ScriptErrorsSuppressed = true;
        Panel buttons = new Panel();
        buttons.Dock = DockStyle.Bottom;
        buttons.Size = new Size(ClientSize.Width, 36);
        ButtonX okButton = new ButtonX();
        okButton.Text = ResourceLocalizer.Translate(LStrings.OkBtn, false).Replace("&", string.Empty);
        okButton.DialogResult = DialogResult.OK;
        okButton.SetBounds(ClientSize.Width - 172, 6, 78, 24);
        okButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        ButtonX cancelButton = new ButtonX();
        cancelButton.Text = ResourceLocalizer.Translate(LStrings.CancelBtn, false).Replace("&", string.Empty);
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.SetBounds(ClientSize.Width - 88, 6, 78, 24);
        cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        buttons.Controls.AddRange(new Control[] { okButton, cancelButton });
        Controls.Add(browser);
        Controls.Add(buttons);
        AcceptButton = okButton;
        CancelButton = cancelButton;
        browser.Navigate(url);
    }
}
