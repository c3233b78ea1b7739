/*
 * Shows and edits the mail settings. LoadValues copies GNconfig.Data into the controls, reads the
 * mail-client registration state into its checkbox, and ends with UpdateControls. PrepareDisplay
 * writes the control values back into GNconfig.Data, then registers or unregisters the application
 * as mail client and reports if that did not take effect. UpdateControls enables or disables the
 * controls that depend on another setting. Every event handler here simply calls it, so the
 * enabled states follow the user's clicks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using BelroRia;
using GmailNotifierPro;
using GmailNotifierPro.Properties;
using DevComponents.DotNetBar.Controls;
using MailClientRegistrator = BelroRia.MailClientRegistrator;

internal sealed partial class MailOptionsPanel : BaseUserControl
{
    #region [Constructors]

    public MailOptionsPanel()
    {
        InitializeComponent();
        InitControls();
        // The binder maps combo entries to values: index 0 is the single-line text for
        // ReplyHeaderStyle.Gmail and index 1 the multi-line text for Outlook. UpdateControls reads
        // this binder, so it has to exist before LoadValues or a handler runs UpdateControls.
        replyStyleBinder = new ComboBinder<ReplyHeaderStyle>(
            cboReplyStyleX, new ComboItem<ReplyHeaderStyle>[] {
                new ComboItem<ReplyHeaderStyle>(ResourceLocalizer.Translate(LStrings.ReplyStyleSingleLine, false), ReplyHeaderStyle.Gmail),
                new ComboItem<ReplyHeaderStyle>(ResourceLocalizer.Translate(LStrings.ReplyStyleMultiLine, false), ReplyHeaderStyle.Outlook) });
    }

    #endregion
    #region [Private methods]

    private void InitControls()
    {
        // The translation pass runs first, so the explicit Text assignments below override
        // whatever it set on those controls.
        ResourceLocalizer.ApplyControlTranslations(this); // localize form
        composerGroupLabel.Text = ResourceStrings.GetText34();
        useInternalComposerCheck.Text = ResourceLocalizer.Translate(LStrings.UseGNP, false);
        mapiAutoSendCheck.Text = ResourceLocalizer.Translate(LStrings.MAPIAutoSend, false);
        mapiExitAfterRequestCheck.Text = ResourceLocalizer.Translate(LStrings.MAPIExitAfterRequest, false);
        signatureLabel.Text = ResourceStrings.GetText22();
        useGmailSignatureCheck.Text = ResourceLocalizer.Translate(LStrings.UseGmailSignature, false);
        usernameLabel.Text = ResourceLocalizer.Translate(LStrings.Username, false);
        passwordLabel.Text = ResourceLocalizer.Translate(LStrings.Password, false);
    }

    public override void LoadValues()
    {
        // The config stores the inverse flag NoImapBody, so the checkbox shows its negation, and
        // PrepareDisplay negates it back.
        loadImapBodyCheck.Checked = !GNconfig.Data.NoImapBody;
        storeAttachmentsCheck.Checked = GNconfig.Data.StoreAttachments;
        confirmDeleteCheck.Checked = GNconfig.Data.DeleteDialog;
        markReadAutomaticallyCheck.Checked = GNconfig.Data.AutomaticallyMarkAsRead;
        markReadAfterReadingCheck.Checked = GNconfig.Data.AutomaticallyMarkAsReadAfterReading;
        enableDeleteAllCheck.Checked = GNconfig.Data.EnableDeleteAll;
        // The two radio-style checkboxes mirror the single MailComposer value.
        useInternalComposerCheck.Checked = (GNconfig.Data.MailComposer == MailComposer.Internal);
        useGmailComposerCheck.Checked = (GNconfig.Data.MailComposer == MailComposer.Gmail);
        imapIdleCheck.Checked = GNconfig.Data.ImapIdle;
        onlyCountUnreadCheck.Checked = GNconfig.Data.OnlyCountUnreadInFoldersMarkedForNotification;
        signatureInNewOnlyCheck.Checked = GNconfig.Data.OnlyIncludeSignatureInNewMessages;
        alwaysCheckDefaultAppCheck.Checked = GNconfig.Data.AlwaysCheckDefaultApplication;

        MailClientRegistrator registrator = new MailClientRegistrator();
        // The checkbox is ticked only for a full Registered result; RegisteredOldVersion shows as
        // unticked.
        registerMailClientCheck.Checked = (registrator.IsRegistered() == MailClientRegistrator.RegisterResult.Registered);

        customFontCheck.Checked = GNconfig.Data.WebControlSettings.CustomFont;

        // initializes font family control
        cboFontFamily.LoadInstalledFonts();
        // SelectFont must follow LoadInstalledFonts, since it picks from the list just loaded.
        cboFontFamily.SelectFont(GNconfig.Data.WebControlSettings.FontName);

        // initializes font size combobox
        cboFontSize.Items.Clear();
        // The size list is cleared and rebuilt on each load, so repeated LoadValues calls do not
        // duplicate entries.
        List<int> fontSizeList = HtmlEditor.GetFontSizes();
        foreach (int f in fontSizeList)
        {
            cboFontSize.Items.Add(f);
        }

        // The items are boxed ints, so the configured FontSize is matched by value against them.
        cboFontSize.SelectedItem = GNconfig.Data.WebControlSettings.FontSize;
        fontColorPicker.SelectedColor = GNconfig.Data.WebControlSettings.FontColor.Color;

        replyStyleBinder.SelectValue(GNconfig.Data.ReplyHeaderStyle);

        englishReplyHeaderCheck.Checked = GNconfig.Data.EnglishReplyHeader;

        mapiAutoSendCheck.Checked = GNconfig.Data.MapiAutomaticSend;
        mapiExitAfterRequestCheck.Checked = GNconfig.Data.MapiExitAfterRequest;
        useGmailSignatureCheck.Checked = GNconfig.Data.UseGmailSignature;
        txtUsername.Text = GNconfig.Data.GoogleAppsBusinessUsername;
        txtPassword.Text = PasswordProtector.Decrypt(GNconfig.Data.GoogleAppsBusinessPassword);

        // Called last, so enabled states reflect the values just loaded rather than the designer
        // defaults.
        UpdateControls();
    }

    public override void PrepareDisplay()
    {
        GNconfig.Data.NoImapBody = !loadImapBodyCheck.Checked;
        GNconfig.Data.StoreAttachments = storeAttachmentsCheck.Checked;
        GNconfig.Data.DeleteDialog = confirmDeleteCheck.Checked;
        GNconfig.Data.AutomaticallyMarkAsRead = markReadAutomaticallyCheck.Checked;
        GNconfig.Data.AutomaticallyMarkAsReadAfterReading = markReadAfterReadingCheck.Checked;
        GNconfig.Data.EnableDeleteAll = enableDeleteAllCheck.Checked;
        // Only the internal-composer radio decides the value; if it is unticked the composer is
        // Gmail.
        GNconfig.Data.MailComposer = (useInternalComposerCheck.Checked ? MailComposer.Internal : MailComposer.Gmail);
        GNconfig.Data.ImapIdle = imapIdleCheck.Checked;
        GNconfig.Data.OnlyCountUnreadInFoldersMarkedForNotification = onlyCountUnreadCheck.Checked;

        GNconfig.Data.WebControlSettings.CustomFont = customFontCheck.Checked;
        GNconfig.Data.WebControlSettings.FontName = cboFontFamily.GetSelectedFont();
        try
        {
            // Any exception from the conversion is swallowed, so FontSize then keeps its previous
            // value.
            GNconfig.Data.WebControlSettings.FontSize = Convert.ToInt32(cboFontSize.SelectedItem);
        }
        catch (Exception)
        {
            // ignore this
        }

        GNconfig.Data.WebControlSettings.FontColor.Color = fontColorPicker.SelectedColor;

        GNconfig.Data.ReplyHeaderStyle = replyStyleBinder.GetSelectedValue();
        GNconfig.Data.EnglishReplyHeader = englishReplyHeaderCheck.Checked;
        GNconfig.Data.OnlyIncludeSignatureInNewMessages = signatureInNewOnlyCheck.Checked;

        GNconfig.Data.MapiAutomaticSend = mapiAutoSendCheck.Checked;
        GNconfig.Data.MapiExitAfterRequest = mapiExitAfterRequestCheck.Checked;
        GNconfig.Data.UseGmailSignature = useGmailSignatureCheck.Checked;
        GNconfig.Data.GoogleAppsBusinessUsername = txtUsername.Text;
        GNconfig.Data.GoogleAppsBusinessPassword = PasswordProtector.Encrypt(txtPassword.Text);
        GNconfig.Data.AlwaysCheckDefaultApplication = alwaysCheckDefaultAppCheck.Checked;

        MailClientRegistrator registrator = new MailClientRegistrator();
        MailClientRegistrator.RegisterResult regResult = registrator.IsRegistered();
        // Starts as Registered, so the later failure test trips on upgradeResult only when
        // Register actually ran and returned something else.
        MailClientRegistrator.RegisterResult upgradeResult = MailClientRegistrator.RegisterResult.Registered;
        if (registerMailClientCheck.Checked && regResult != MailClientRegistrator.RegisterResult.Registered)
        {
            // Registers when the box is ticked and the state is anything but Registered. It passes
            // true when an older registration exists, e.g. RegisteredOldVersion leads to
            // Register(true). If the box is unticked and only an old version is registered,
            // neither branch runs.
            upgradeResult = registrator.Register(regResult == MailClientRegistrator.RegisterResult.RegisteredOldVersion);
        }
        else if (!registerMailClientCheck.Checked && regResult == MailClientRegistrator.RegisterResult.Registered)
        {
            registrator.Unregister();
        }

        // The state is queried again to confirm the outcome. Failure means ticked but still not
        // Registered, or a Register call that did not return Registered; for unticked, failure
        // means still Registered.
        regResult = registrator.IsRegistered();
        if (registerMailClientCheck.Checked && (regResult != MailClientRegistrator.RegisterResult.Registered ||
            upgradeResult != MailClientRegistrator.RegisterResult.Registered))
        {
            BrowserLauncher.RunShellCommand(LStrings.MailClientRegistrationFailedMsg);
        }
        else if (!registerMailClientCheck.Checked && regResult == MailClientRegistrator.RegisterResult.Registered)
        {
            BrowserLauncher.RunShellCommand(LStrings.MailClientUnregistrationFailedMsg);
        }
    }

    /// <summary>
    /// Dependencies: attachments need the IMAP body, and mark-after-reading needs automatic
    /// marking. The font pickers need the custom-font box. The credentials need the Gmail
    /// signature, the MAPI options need the internal composer, and always-check needs default-app
    /// registration.
    /// </summary>
    private void UpdateControls()
    {
        storeAttachmentsCheck.Enabled = loadImapBodyCheck.Checked;
        markReadAfterReadingCheck.Enabled = markReadAutomaticallyCheck.Checked;
        cboFontFamily.Enabled = cboFontSize.Enabled = fontColorPicker.Enabled = customFontCheck.Checked;
        ReplyHeaderStyle rhs = replyStyleBinder.GetSelectedValue();
        // English headers are offered only for the Outlook style and when LanguageCode is not
        // exactly "en"; Equals is case-sensitive, so "EN" counts as non-English.
        englishReplyHeaderCheck.Enabled = (rhs == ReplyHeaderStyle.Outlook) && !GNconfig.Data.LanguageCode.Equals("en");
        txtUsername.Enabled = txtPassword.Enabled = useGmailSignatureCheck.Checked;
        mapiAutoSendCheck.Enabled = mapiExitAfterRequestCheck.Enabled = useInternalComposerCheck.Checked;
        alwaysCheckDefaultAppCheck.Enabled = registerMailClientCheck.Checked;
    }
    #endregion
    #region [Events handlers]

    /// <summary>
    /// Shared by the IMAP-body, internal-composer and mark-as-read checkboxes.
    /// </summary>
    private void checkForErrors_CheckedChanged( object sender, EventArgs e)
    {
        this.UpdateControls();
    }

    private void chkCustomEditorFont_CheckedChanged(object sender, EventArgs e)
    {
        // web control font controls
        UpdateControls();
    }

    private void chkReplyStyle_SelectedIndexChanged(object sender, EventArgs e)
    {
        UpdateControls();
    }

    private void chkUseGmailSignature_CheckedChanged(object sender, EventArgs e)
    {
        UpdateControls();
    }

    private void chkSetDefaultApp_CheckedChanged(object sender, EventArgs e)
    {
        UpdateControls();
    }

    #endregion
}
