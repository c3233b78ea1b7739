// The composer window: sender identity, recipients, subject, attachments and the HTML editor (ReplyComposeForm); sends through MailSender.
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Windows.Forms;
using BelroRia;
using GmailNotifierPro;
using GmailNotifierPro.Properties;

internal sealed class MailComposeForm : Form
{
    private readonly AccountContext context;
    private readonly MailInfo original;
    private readonly List<SenderContactResolver> senders = new List<SenderContactResolver>();
    private readonly ComboBox fromCombo = new ComboBox();
    private readonly TextBox toText = new TextBox();
    private readonly TextBox ccText = new TextBox();
    private readonly TextBox bccText = new TextBox();
    private readonly TextBox subjectText = new TextBox();
    private readonly AttachmentList attachmentList = new AttachmentList();
    private readonly RichTextToolbar toolbar = new RichTextToolbar();
    private readonly ReplyComposeForm editor = new ReplyComposeForm();

    public MailComposeForm(AccountContext context)
    {
        this.context = context;
        MailPriority mode = context.GetSession();
        original = (mode == MailPriority.Reply || mode == MailPriority.ReplyAll || mode == MailPriority.Forward) ? context.GetInfo() : null;
        InitializeComponent();
        editor.WireToolbar(toolbar);
        LoadMail(AttachmentHelper.PrepareMail(context));
    }

    private void LoadMail(MailInfo mail)
    {
        foreach (Account account in MainApplicationContext.GetInstance().GetAlertManager().GetAccountsSorted())
        {
            MailAccount mailAccount = account as MailAccount;
            if (mailAccount == null || (mailAccount != context.GetAccount() && !mailAccount.Enabled))
            {
                continue;
            }
            AddSender(new SenderContactResolver(mailAccount, null), mailAccount == context.GetAccount() && string.IsNullOrEmpty(mailAccount.AdvMailAccountSettings.DefaultSenderIdentity));
            foreach (SenderIdentity identity in mailAccount.AdvMailAccountSettings.SenderIdentities)
            {
                AddSender(new SenderContactResolver(mailAccount, identity), mailAccount == context.GetAccount() && identity.MailAddress == mailAccount.AdvMailAccountSettings.DefaultSenderIdentity);
            }
        }
        if (fromCombo.SelectedIndex < 0 && fromCombo.Items.Count > 0)
        {
            fromCombo.SelectedIndex = 0;
        }
        toText.Text = JoinContacts(mail.ToList);
        ccText.Text = JoinContacts(mail.CcList);
        bccText.Text = JoinContacts(mail.BccList);
        subjectText.Text = mail.Title ?? string.Empty;
        Text = ResourceLocalizer.Translate(LStrings.ComposeNewMailBtn, false).Replace("&", "") + (string.IsNullOrEmpty(mail.Title) ? string.Empty : ": " + mail.Title);
        foreach (MailAttachment attachment in mail.MailAttachmentList)
        {
            attachmentList.AddAttachment(attachment);
        }

        string text = mail.GetBodyHtml();
        if (string.IsNullOrEmpty(text) && !string.IsNullOrEmpty(mail.GetBodyText()))
        {
            text = GNconfig.Data.ComposeFormatHtml ? HttpUtility.HtmlEncode(mail.GetBodyText()).Replace("\n", "<br>") : mail.GetBodyText();
        }
        editor.SetNewMessageText(text ?? string.Empty);
        MailAccount sender = context.GetAccount();
        if (sender != null && (original == null || !GNconfig.Data.OnlyIncludeSignatureInNewMessages))
        {
            editor.SetSignature(sender.GetDefaultMailSignature());
        }
        if (original != null)
        {
            editor.SetReplyHeader(original);
        }
        editor.ComposeMessage();
    }

    private void AddSender(SenderContactResolver sender, bool select)
    {
        senders.Add(sender);
        fromCombo.Items.Add(sender.FormatContact());
        if (select)
        {
            fromCombo.SelectedIndex = fromCombo.Items.Count - 1;
        }
    }

    private static string JoinContacts(List<ContactItem> contacts)
    {
        List<string> parts = new List<string>();
        foreach (ContactItem contact in contacts ?? new List<ContactItem>())
        {
            parts.Add(string.IsNullOrEmpty(contact.Name) || contact.Name == contact.Email ? contact.Email : "\"" + contact.Name.Replace("\"", "") + "\" <" + contact.Email + ">");
        }
        return string.Join(", ", parts);
    }

    private static List<string> SplitAddresses(string text)
    {
        return new List<string>(text.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries));
    }

    private void OnSendClick(object sender, EventArgs e)
    {
        if (fromCombo.SelectedIndex < 0)
        {
            MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.ErrorToAndFrom, false), null);
            return;
        }
        if (MailSender.ToContacts(SplitAddresses(toText.Text + "," + ccText.Text + "," + bccText.Text)).Count == 0)
        {
            MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.NoTo, false), null);
            return;
        }
        if (subjectText.Text.Trim().Length == 0 && MessageDialogs.ShowQuestion(ResourceLocalizer.Translate(LStrings.NoSubject, false), true, null) != DialogResult.Yes)
        {
            return;
        }
        bool html = GNconfig.Data.ComposeFormatHtml;
        string body = html ? editor.GetHtml() : editor.GetPlainText();
        bool sent;
        using (new WaitCursor())
        {
            sent = new MailSender(new MailSender2()).SendMessage(senders[fromCombo.SelectedIndex], SplitAddresses(toText.Text), SplitAddresses(ccText.Text),
                SplitAddresses(bccText.Text), subjectText.Text, body, html, attachmentList.GetAttachments(),
                context.GetSession() == MailPriority.Forward ? null : original, 0);
        }
        if (sent)
        {
            Close();
        }
        else
        {
            MessageDialogs.ShowError(ResourceLocalizer.Translate(LStrings.ErrorSendMail, false), null);
        }
    }

    private void OnAttachClick(object sender, EventArgs e)
    {
        using (OpenFileDialog dialog = new OpenFileDialog())
        {
            dialog.Multiselect = true;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                foreach (string file in dialog.FileNames)
                {
                    MailAttachment attachment = new MailAttachment();
                    attachment.Filename = Path.GetFileName(file);
                    attachment.StorageFilename = file;
                    attachment.Size = new FileInfo(file).Length;
                    attachmentList.AddAttachment(attachment);
                }
            }
        }
    }

    private Control Row(string label, Control field)
    {
        Panel row = new Panel();
        row.Dock = DockStyle.Top;
        row.Height = 26;
        row.Padding = new Padding(8, 2, 8, 2);
        Label caption = new Label();
        caption.Text = label;
        caption.Width = 80;
        caption.Dock = DockStyle.Left;
        caption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        field.Dock = DockStyle.Fill;
        row.Controls.Add(field);
        row.Controls.Add(caption);
        return row;
    }

    private void InitializeComponent()
    {
        SuspendLayout();
        fromCombo.DropDownStyle = ComboBoxStyle.DropDownList;
        ToolStrip buttons = new ToolStrip();
        buttons.Items.Add(ResourceLocalizer.Translate(LStrings.Send, false), null, OnSendClick);
        buttons.Items.Add(ResourceLocalizer.Translate(LStrings.Attachments, false), null, OnAttachClick);
        attachmentList.Dock = DockStyle.Top;
        attachmentList.Height = 48;
        attachmentList.AddAttachmentDoubleClicked((s, e) => attachmentList.OpenAttachment(attachmentList.GetFirstAttachment()));
        DevComponents.DotNetBar.Bar toolbarBar = new DevComponents.DotNetBar.Bar();
        toolbarBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { toolbar });
        toolbarBar.Dock = DockStyle.Top;
        toolbarBar.Height = 47;
        editor.Dock = DockStyle.Fill;

        Controls.Add(editor);
        Controls.Add(toolbarBar);
        Controls.Add(attachmentList);
        Controls.Add(Row(ResourceLocalizer.Translate(LStrings.Subject, false), subjectText));
        Controls.Add(Row(ResourceLocalizer.Translate(LStrings.Bcc, false), bccText));
        Controls.Add(Row(ResourceLocalizer.Translate(LStrings.Cc, false), ccText));
        Controls.Add(Row(ResourceLocalizer.Translate(LStrings.To, false), toText));
        Controls.Add(Row(ResourceLocalizer.Translate(LStrings.From, false), fromCombo));
        Controls.Add(buttons);
        Name = "MailComposeForm";
        ClientSize = new System.Drawing.Size(640, 560);
        StartPosition = FormStartPosition.CenterScreen;
        ResumeLayout(false);
    }
}
