// Mail account editor tab for Gmail API accounts: the address every sent message is blind-copied to.
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

internal sealed class AutoBccSettingsPanel : BaseUserControl
{
    private readonly TextBoxX autoBccBox = new TextBoxX();

    public AutoBccSettingsPanel(AdvMailAccount account)
    {
        Text = ResourceLocalizer.Translate(LStrings.AutoBcc, false);
        LabelX autoBccLabel = new LabelX();
        autoBccLabel.Text = ResourceLocalizer.Translate(LStrings.AutoBcc, false) + ":";
        autoBccLabel.SetBounds(24, 12, 218, 20);
        autoBccBox.SetBounds(248, 12, 212, 20);
        autoBccBox.Text = account.AutoBcc;
        Controls.AddRange(new Control[] { autoBccLabel, autoBccBox });
        Size = new Size(484, 44);
    }

    public string GetAutoBcc()
    {
        return autoBccBox.Text.Trim();
    }
}
