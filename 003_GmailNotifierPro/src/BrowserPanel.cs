// The settings password prompt; at start under enhanced security it checks the password itself and only then answers OK.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using GmailNotifierPro.Properties;

internal sealed class BrowserPanel : Form
{
    private readonly bool verify;
    internal LabelX statusLabel;
    private TextBox passwordBox;
    private Label errorLabel;
    private Button okButton;
    private Button cancelButton;

    /// <param name="verify">True: OK only closes the prompt when the password matches the stored one.</param>
    public BrowserPanel(bool verify)
    {
        this.verify = verify;
        InitializeComponent();
        Icon = BrandingManager.GetAppIcon();
        Text = BrandingManager.GetAppName() + " - " + ResourceLocalizer.Translate(LStrings.PasswordProtection, false);
        statusLabel.Text = ResourceLocalizer.Translate(LStrings.Password, false) + ":";
        errorLabel.Text = ResourceLocalizer.Translate(LStrings.IncorrectPassword, false);
        okButton.Text = ResourceLocalizer.Translate(LStrings.OkBtn, false).Replace("&", string.Empty);
        cancelButton.Text = ResourceLocalizer.Translate(LStrings.CancelBtn, false).Replace("&", string.Empty);
        ResourceLocalizer.ApplyControlTranslations(this);
    }

    public string GetPassword()
    {
        return passwordBox.Text;
    }

    private void OnOkClick(object sender, EventArgs e)
    {
        if (verify && !new PasswordGuard().MatchesPassword(passwordBox.Text))
        {
            errorLabel.Visible = true;
            passwordBox.SelectAll();
            passwordBox.Focus();
            return;
        }
        DialogResult = DialogResult.OK;
        Close();
    }

    private void InitializeComponent()
    {
        statusLabel = new LabelX { Location = new Point(12, 12), Size = new Size(276, 18), Name = "statusLabel" };
        passwordBox = new TextBox { Location = new Point(12, 34), Size = new Size(276, 20), UseSystemPasswordChar = true, Name = "passwordBox" };
        errorLabel = new Label { Location = new Point(12, 60), Size = new Size(276, 18), ForeColor = Color.Firebrick, Visible = false, Name = "errorLabel" };
        okButton = new Button { Location = new Point(118, 84), Size = new Size(82, 26), Name = "okButton" };
        cancelButton = new Button { Location = new Point(206, 84), Size = new Size(82, 26), DialogResult = DialogResult.Cancel, Name = "cancelButton" };
        okButton.Click += OnOkClick;
        SuspendLayout();
        ClientSize = new Size(300, 122);
        Controls.AddRange(new Control[] { statusLabel, passwordBox, errorLabel, okButton, cancelButton });
        AcceptButton = okButton;
        CancelButton = cancelButton;
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        ShowInTaskbar = verify;
        StartPosition = FormStartPosition.CenterScreen;
        Name = "BrowserPanel";
        ResumeLayout(false);
    }
}
