/*
 * Edits a ReaderAccount: an embedded AccountEditControl holds the connection settings, while a
 * checkbox, a combo box and an integer input hold the custom-label flag, the label text and the
 * item limit. The constructor fills every control from the account passed in, and callers read the
 * edited values back through the getters after IsPresentable. The label combo is filled lazily on
 * its first drop-down. It asks the popup notifier for display names, using the credentials
 * currently typed into the embedded control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using GmailNotifierPro;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using DevComponents.DotNetBar.Controls;
using BelroRia;
using GmailNotifierPro.Properties;

internal sealed class EditAccountForm : BaseUserControl
{
    private ReaderAccount m_readerAccount;
    private IContainer components;
    private ComboBoxEx comboBoxEditor;
    private IntegerInput numInputMaxItems;
    internal CheckBoxX CustomLabelCheck;
    internal LabelX CaptionLabel;
    private AccountEditControl m_MailReadingServiceForm;

    public EditAccountForm(ReaderAccount readerAccount)
    {
        InitializeComponent();
        InitializeTranslations();

        // CreateAccount is passed as the factory that the embedded control uses when it needs a
        // fresh ReaderAccount.
        m_MailReadingServiceForm.LoadAccount(readerAccount, new AccountEditControl.AccountProvider(CreateAccount), null);

        m_readerAccount = readerAccount;

        CustomLabelCheck.Checked = readerAccount.UseCustomLabel;
        comboBoxEditor.Text = readerAccount.Label;
        // The combo is editable only while a custom label is chosen, and
        // CheckBoxAssignLabel_CheckedChanged keeps this in step afterwards.
        comboBoxEditor.Enabled = CustomLabelCheck.Checked;

        numInputMaxItems.Value = readerAccount.MaxItems;
    }

    #region Data Management Methods

    public AccountSettingsData GetAccountSettings()
    {
        return m_MailReadingServiceForm.ToAccountDraft();
    }

    public bool UseCustomLabel()
    {
        return CustomLabelCheck.Checked;
    }

    public string GetLabel()
    {
        return comboBoxEditor.Text;
    }

    public int GetMaxItems()
    {
        return numInputMaxItems.Value;
    }

    #endregion Data Management Methods

    #region Translation Methods

    private void InitializeTranslations()
    {
        ResourceLocalizer.ApplyControlTranslations(this);
        CustomLabelCheck.Text = ResourceLocalizer.Translate(LStrings.EditAccountMonitorCustomLabel, false);
    }

    #endregion Translation Methods

    #region Form Event Handlers

    public override bool IsPresentable()
    {
        // Only the embedded control's Validate decides the result; the label and item-limit inputs
        // are not checked here.
        return m_MailReadingServiceForm.Validate();
    }

    public ReaderAccount CreateAccount()
    {
        var ra = new ReaderAccount();
        return ra;
    }

    private void CheckBoxAssignLabel_CheckedChanged(object sender, EventArgs e)
    {
        comboBoxEditor.Enabled = CustomLabelCheck.Checked;
    }

    private void ComboBoxEditor_DropDown(object sender, EventArgs e)
    {
        // The lookup runs only while the list is empty. Once labels are added, later drop-downs
        // reuse them; an empty result means the lookup runs again next time.
        if (comboBoxEditor.Items.Count == 0)
        {
            var service = m_MailReadingServiceForm.ToAccountDraft();
            var scheduler = MainApplicationContext.GetInstance().GetPopupNotifier();
            // A temporary account is built from the typed user and password, with the original
            // account type, so the labels reflect credential edits not yet saved.
            var acct = new ReaderAccount
            {
                AccountType = m_readerAccount.AccountType,
                User = service.GetUser(),
                PlainPassword = service.GetPassword()
            };

            List<string> labels;
            // The lookup blocks the UI thread, so a wait cursor is shown until it returns.
            using (new WaitCursor())
            {
                labels = scheduler.GetCheckDetails(acct).GetDisplayNames();
            }

            comboBoxEditor.Items.AddRange(labels.ToArray());
        }
    }

    #endregion Form Event Handlers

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
        ComponentResourceManager resources = new ComponentResourceManager(typeof(EditAccountForm));
        this.m_MailReadingServiceForm = new AccountEditControl();
        this.numInputMaxItems = new IntegerInput();
        this.comboBoxEditor = new ComboBoxEx();
        this.CustomLabelCheck = new CheckBoxX();
        this.CaptionLabel = new LabelX();
        ((ISupportInitialize)(this.numInputMaxItems)).BeginInit();
        this.SuspendLayout();
        // 
        // m_MailReadingServiceForm
        // 
        resources.ApplyResources(this.m_MailReadingServiceForm, "m_MailReadingServiceForm");
        this.m_MailReadingServiceForm.Name = "m_MailReadingServiceForm";
        // 
        // numInputMaxItems
        // 
        this.numInputMaxItems.BackgroundStyle.Class = "DateTimeInputBackground";
        this.numInputMaxItems.BackgroundStyle.CornerType = eCornerType.Square;
        this.numInputMaxItems.ButtonFreeText.Shortcut = eShortcut.F2;
        resources.ApplyResources(this.numInputMaxItems, "numInputMaxItems");
        this.numInputMaxItems.MaxValue = 1000;
        this.numInputMaxItems.MinValue = 5;
        this.numInputMaxItems.Name = "numInputMaxItems";
        this.numInputMaxItems.ShowUpDown = true;
        this.numInputMaxItems.Value = 50;
        // 
        // comboBoxEditor
        // 
        this.comboBoxEditor.DisplayMember = "Text";
        this.comboBoxEditor.DrawMode = DrawMode.OwnerDrawFixed;
        this.comboBoxEditor.FormattingEnabled = true;
        resources.ApplyResources(this.comboBoxEditor, "comboBoxEditor");
        this.comboBoxEditor.Name = "comboBoxEditor";
        this.comboBoxEditor.Style = eDotNetBarStyle.StyleManagerControlled;
        this.comboBoxEditor.DropDown += new EventHandler(this.ComboBoxEditor_DropDown);
        // 
        // CustomLabelCheck
        // 
        this.CustomLabelCheck.BackgroundStyle.Class = LStrings.To;
        this.CustomLabelCheck.BackgroundStyle.CornerType = eCornerType.Square;
        this.CustomLabelCheck.FocusCuesEnabled = false;
        resources.ApplyResources(this.CustomLabelCheck, "CustomLabelCheck");
        this.CustomLabelCheck.Name = "CustomLabelCheck";
        this.CustomLabelCheck.Style = eDotNetBarStyle.StyleManagerControlled;
        this.CustomLabelCheck.CheckedChanged += new EventHandler(this.CheckBoxAssignLabel_CheckedChanged);
        // 
        // CaptionLabel
        // 
        this.CaptionLabel.BackColor = System.Drawing.Color.Transparent;
        this.CaptionLabel.BackgroundStyle.Class = LStrings.To;
        this.CaptionLabel.BackgroundStyle.CornerType = eCornerType.Square;
        resources.ApplyResources(this.CaptionLabel, "CaptionLabel");
        this.CaptionLabel.Name = "CaptionLabel";
        // 
        // EditAccountForm
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = AutoScaleMode.Font;
        this.Controls.Add(this.m_MailReadingServiceForm);
        this.Controls.Add(this.numInputMaxItems);
        this.Controls.Add(this.CaptionLabel);
        this.Controls.Add(this.comboBoxEditor);
        this.Controls.Add(this.CustomLabelCheck);
        this.Name = "EditAccountForm";
        ((ISupportInitialize)(this.numInputMaxItems)).EndInit();
        this.ResumeLayout(false);
    }
}
