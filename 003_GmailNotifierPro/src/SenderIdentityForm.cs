// Edits one sender identity of a mail account (SenderIdentitiesForm): address and, optionally, its own full name.
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

internal sealed class SenderIdentityForm : BaseUserControl
{
    internal CheckBoxX customFullNameCheck = new CheckBoxX();
    private readonly TextBoxX mailAddressBox = new TextBoxX();
    private readonly TextBoxX fullNameBox = new TextBoxX();

    /// <param name="isGmail">Gmail sends only from addresses set up under "Send mail as" there; the hint says so.</param>
    public SenderIdentityForm(bool isGmail, SenderIdentity identity)
    {
        Text = ResourceLocalizer.Translate(LStrings.SenderIdentity, false);
        LabelX mailLabel = new LabelX();
        mailLabel.Text = ResourceLocalizer.Translate(LStrings.Email, false) + ":";
        mailLabel.SetBounds(12, 12, 200, 20);
        mailAddressBox.SetBounds(220, 12, 240, 20);
        customFullNameCheck.Text = ResourceLocalizer.Translate(LStrings.Name, false) + ":";
        customFullNameCheck.SetBounds(12, 40, 200, 20);
        customFullNameCheck.CheckedChanged += (sender, e) => fullNameBox.Enabled = customFullNameCheck.Checked;
        fullNameBox.SetBounds(220, 40, 240, 20);
        Controls.AddRange(new Control[] { mailLabel, mailAddressBox, customFullNameCheck, fullNameBox });
        int height = 68;
        if (isGmail)
        {
            LabelX hintLabel = new LabelX();
            hintLabel.Text = "Gmail sends only from addresses added under Settings > Accounts > Send mail as.";
            hintLabel.SetBounds(12, 68, 448, 20);
            Controls.Add(hintLabel);
            height += 24;
        }
        if (identity != null)
        {
            mailAddressBox.Text = identity.MailAddress;
            fullNameBox.Text = identity.FullName;
            customFullNameCheck.Checked = identity.CustomFullName;
        }
        fullNameBox.Enabled = customFullNameCheck.Checked;
        Size = new Size(472, height);
    }

    public SenderIdentity GetSenderIdentity()
    {
        SenderIdentity identity = new SenderIdentity();
        identity.MailAddress = mailAddressBox.Text.Trim();
        identity.CustomFullName = customFullNameCheck.Checked;
        identity.FullName = customFullNameCheck.Checked ? fullNameBox.Text : null;
        return identity;
    }

    public override bool IsPresentable()
    {
        if (mailAddressBox.Text.Trim().IndexOf('@') <= 0)
        {
            MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.ErrorNotAllFields, false), null);
            return false;
        }
        return true;
    }
}
