// The first-run dialog: the user interface language and the main window's layout (items above or beside the text).
using System;
using System.Drawing;
using System.Windows.Forms;
using GmailNotifierPro;
using GmailNotifierPro.Properties;
using GmailNotifierPro.Translations;

internal sealed class LanguageLayoutDialog : Form
{
    private Label languageLabel;
    private ComboBox languageCombo;
    private Label layoutLabel;
    private RadioButton horizontalRadio;
    private RadioButton verticalRadio;
    private Button okButton;

    public LanguageLayoutDialog()
    {
        InitializeComponent();
        Icon = BrandingManager.GetAppIcon();
        Text = BrandingManager.GetAppName();
        languageLabel.Text = ResourceLocalizer.Translate(LStrings.SelectLanguage, false);
        layoutLabel.Text = ResourceLocalizer.Translate(LStrings.Layout, false);
        horizontalRadio.Text = ResourceLocalizer.Translate(LStrings.LayoutHorizontal, false);
        verticalRadio.Text = ResourceLocalizer.Translate(LStrings.LayoutVertical, false);
        okButton.Text = ResourceLocalizer.Translate(LStrings.OkBtn, false).Replace("&", string.Empty);
        foreach (LanguageInfo info in new LanguageProvider().LanguageList)
        {
            int index = languageCombo.Items.Add(new ComboItem<string>(info.DisplayName, info.LanguageCode));
            if (info.LanguageCode == GNconfig.Data.LanguageCode)
            {
                languageCombo.SelectedIndex = index;
            }
        }
        if (languageCombo.SelectedIndex < 0 && languageCombo.Items.Count > 0)
        {
            languageCombo.SelectedIndex = 0;
        }
        horizontalRadio.Checked = GNconfig.Data.GuiSettings.SplitterHorizontal;
        verticalRadio.Checked = !GNconfig.Data.GuiSettings.SplitterHorizontal;
    }

    private void OnOkClick(object sender, EventArgs e)
    {
        ComboItem<string> language = languageCombo.SelectedItem as ComboItem<string>;
        if (language != null)
        {
            GNconfig.Data.LanguageCode = language.Value;
        }
        GNconfig.Data.GuiSettings.SplitterHorizontal = horizontalRadio.Checked;
        DialogResult = DialogResult.OK;
        Close();
    }

    private void InitializeComponent()
    {
        languageLabel = new Label { Location = new Point(12, 12), Size = new Size(296, 18), Name = "languageLabel" };
        languageCombo = new ComboBox { Location = new Point(12, 32), Size = new Size(296, 21), DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Description", Name = "languageCombo" };
        layoutLabel = new Label { Location = new Point(12, 66), Size = new Size(296, 18), Name = "layoutLabel" };
        horizontalRadio = new RadioButton { Location = new Point(20, 86), Size = new Size(288, 20), Name = "horizontalRadio" };
        verticalRadio = new RadioButton { Location = new Point(20, 108), Size = new Size(288, 20), Name = "verticalRadio" };
        okButton = new Button { Location = new Point(218, 140), Size = new Size(90, 26), Name = "okButton" };
        okButton.Click += OnOkClick;
        SuspendLayout();
        ClientSize = new Size(320, 178);
        Controls.AddRange(new Control[] { languageLabel, languageCombo, layoutLabel, horizontalRadio, verticalRadio, okButton });
        AcceptButton = okButton;
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        StartPosition = FormStartPosition.CenterScreen;
        Name = "LanguageLayoutDialog";
        ResumeLayout(false);
    }
}
