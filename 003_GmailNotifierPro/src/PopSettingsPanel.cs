/*
 * Edits the mail settings of a POP account. The constructor builds the controls and applies
 * translated captions. It then loads the account's list-mail state, message limit and auto-BCC
 * address into them. The three getters read the edited values back, so the caller can store them.
 * A checked box maps to ListMailState.All, and an unchecked one maps to Unread.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

internal sealed class PopSettingsPanel : BaseUserControl
{
    private IContainer components;
    internal CheckBoxX ListReadMailCheckBox;
    internal LabelX MailSettingsLabel;
    private IntegerInput MaxMessagesInput;
    internal LabelX MaxMessagesLabel;
    internal LabelX AutoBccLabel;
    private TextBoxX AutoBccTextBox;

    public PopSettingsPanel(PopAccount account)
    {
        InitializeComponent();
        // InitForm must run after InitializeComponent, because it replaces the captions set there
        // with translations. It runs before the account values are loaded.
        InitForm();

        ListReadMailCheckBox.Checked = account.ListMailState == ListMailState.All;
        // InitializeComponent limits this input to values from 10 through 9999, with a default of
        // 100.
        MaxMessagesInput.Value = account.MaxNumberOfMail;
        // InitializeComponent caps this text box at 200 characters.
        AutoBccTextBox.Text = account.AutoBcc;
    }

    public ListMailState GetListMailState()
    {
        if (ListReadMailCheckBox.Checked)
            return ListMailState.All;

        return ListMailState.Unread;
    }

    public int GetMaxNumberOfMail()
    {
        return MaxMessagesInput.Value;
    }

    public string GetAutoBcc()
    {
        return AutoBccTextBox.Text;
    }

    private void InitForm()
    {
        ResourceLocalizer.ApplyControlTranslations(this);

        Text = ResourceLocalizer.Translate(LStrings.MailSettings, false);
        MailSettingsLabel.Text = ResourceLocalizer.Translate(LStrings.MailSettings, false);
        ListReadMailCheckBox.Text = ResourceLocalizer.Translate(LStrings.ListReadMail, false);
        MaxMessagesLabel.Text = ResourceLocalizer.Translate(LStrings.MaxMessagesDownload, false);
        AutoBccLabel.Text = ResourceLocalizer.Translate(LStrings.AutoBcc, false);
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
        ListReadMailCheckBox = new CheckBoxX();
        MailSettingsLabel = new LabelX();
        MaxMessagesInput = new IntegerInput();
        MaxMessagesLabel = new LabelX();
        AutoBccLabel = new LabelX();
        AutoBccTextBox = new TextBoxX();
        ((ISupportInitialize)MaxMessagesInput).BeginInit();
        this.SuspendLayout();
        // 
        // ListReadMailCheckBox
        // 
        ListReadMailCheckBox.BackgroundStyle.Class = StringDecoder.Decode(-870412557);
        ListReadMailCheckBox.BackgroundStyle.CornerType = eCornerType.Square;
        ListReadMailCheckBox.Checked = true;
        ListReadMailCheckBox.CheckState = CheckState.Checked;
        ListReadMailCheckBox.CheckValue = StringDecoder.Decode(-870413010);
        ListReadMailCheckBox.FocusCuesEnabled = false;
        ListReadMailCheckBox.Location = new Point(24, 40);
        ListReadMailCheckBox.Name = StringDecoder.Decode(-870420580);
        ListReadMailCheckBox.Size = new Size(346, 20);
        ListReadMailCheckBox.Style = eDotNetBarStyle.Metro;
        ListReadMailCheckBox.TabIndex = 0;
        ListReadMailCheckBox.Text = StringDecoder.Decode(-870420558);
        // 
        // MailSettingsLabel
        // 
        MailSettingsLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
        MailSettingsLabel.BackColor = Color.FromArgb(240, 242, 248);
        MailSettingsLabel.BackgroundStyle.Class = LStrings.ToolTipScheduleInfoText;
        MailSettingsLabel.BackgroundStyle.CornerType = eCornerType.Square;
        MailSettingsLabel.Font = new Font(StringDecoder.Decode(-870390657), 9f, FontStyle.Bold);
        MailSettingsLabel.ForeColor = Color.DarkSlateGray;
        MailSettingsLabel.Location = new Point(12, 12);
        MailSettingsLabel.Margin = new Padding(3, 8, 3, 3);
        MailSettingsLabel.Name = StringDecoder.Decode(-870420525);
        MailSettingsLabel.PaddingLeft = 6;
        MailSettingsLabel.Size = new Size(447, 22);
        MailSettingsLabel.TabIndex = 75;
        MailSettingsLabel.Text = StringDecoder.Decode(-870411551);
        // 
        // MaxMessagesInput
        // 
        MaxMessagesInput.BackgroundStyle.Class = StringDecoder.Decode(-870412422);
        MaxMessagesInput.BackgroundStyle.CornerType = eCornerType.Square;
        MaxMessagesInput.ButtonFreeText.Shortcut = eShortcut.F2;
        MaxMessagesInput.Location = new Point(397, 66);
        MaxMessagesInput.MaxValue = 9999;
        MaxMessagesInput.MinValue = 10;
        MaxMessagesInput.Name = StringDecoder.Decode(-870420516);
        MaxMessagesInput.ShowUpDown = true;
        MaxMessagesInput.Size = new Size(65, 20);
        MaxMessagesInput.TabIndex = 1;
        MaxMessagesInput.Value = 100;
        // 
        // MaxMessagesLabel
        // 
        MaxMessagesLabel.BackgroundStyle.Class = StringDecoder.Decode(-870412557);
        MaxMessagesLabel.BackgroundStyle.CornerType = eCornerType.Square;
        MaxMessagesLabel.Location = new Point(26, 66);
        MaxMessagesLabel.Name = StringDecoder.Decode(-870420532);
        MaxMessagesLabel.Size = new Size(369, 20);
        MaxMessagesLabel.TabIndex = 77;
        MaxMessagesLabel.Text = StringDecoder.Decode(-870420483);
        // 
        // AutoBccLabel
        // 
        AutoBccLabel.BackgroundStyle.Class = LStrings.To;
        AutoBccLabel.BackgroundStyle.CornerType = eCornerType.Square;
        AutoBccLabel.Location = new Point(26, 91);
        AutoBccLabel.Name = StringDecoder.Decode(-870411603);
        AutoBccLabel.Size = new Size(220, 20);
        AutoBccLabel.TabIndex = 128;
        AutoBccLabel.Text = StringDecoder.Decode(-870411582);
        // 
        // AutoBccTextBox
        // 
        AutoBccTextBox.Border.Class = StringDecoder.Decode(-870412499);
        AutoBccTextBox.Border.CornerType = eCornerType.Square;
        AutoBccTextBox.Location = new Point(250, 92);
        AutoBccTextBox.MaxLength = 200;
        AutoBccTextBox.Name = StringDecoder.Decode(-870411536);
        AutoBccTextBox.Size = new Size(212, 20);
        AutoBccTextBox.TabIndex = 2;
        // 
        // PopSettingsPanel
        // 
        this.AutoScaleDimensions = new SizeF(6f, 13f);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(AutoBccLabel);
        this.Controls.Add(AutoBccTextBox);
        this.Controls.Add(MaxMessagesInput);
        this.Controls.Add(MaxMessagesLabel);
        this.Controls.Add(MailSettingsLabel);
        this.Controls.Add(ListReadMailCheckBox);
        this.Name = StringDecoder.Decode(-870421491);
        this.Size = new Size(471, 120);
        ((ISupportInitialize)MaxMessagesInput).EndInit();
        this.ResumeLayout(false);
    }
}
