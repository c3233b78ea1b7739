// Starting the composer (new mail, reply, reply all, forward, mailto, log report) and turning a MailInfo into a MIME message.
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using BelroRia;
using GmailNotifierPro;
using MimeKit;

internal static class AttachmentHelper
{
    public static void Compose(MailInfo mail, MailPriority mode)
    {
        if (mail == null)
        {
            return;
        }
        AccountContext context = new AccountContext();
        context.SetSession(mode);
        context.SetInfo(mail);
        context.SetAccount(mail.GetAccount() as MailAccount);
        OpenComposer(context);
    }

    public static void ComposeNewMail(MailAccount account)
    {
        AccountContext context = new AccountContext();
        context.SetSession(MailPriority.MailTo);
        context.SetInfo(new MailInfo());
        context.SetAccount(account);
        OpenComposer(context);
    }

    public static void SendNewMail(MailAccount account)
    {
        ComposeNewMail(account);
    }

    // A compose request from outside (mailto / "send to" through the pipe); sent at once when MapiAutomaticSend is set.
    public static void AddNotification(AccountContext context)
    {
        MailInfo mail = context.GetInfo();
        MailAccount account = context.GetAccount() ?? MainApplicationContext.GetInstance().GetAlertManager().GetDefaultMailAccount();
        if (GNconfig.Data.MapiAutomaticSend && account != null && mail != null && mail.ToList != null && mail.ToList.Count > 0)
        {
            List<string> to = new List<string>(), cc = new List<string>(), bcc = new List<string>();
            (mail.ToList ?? new List<ContactItem>()).ForEach(c => to.Add(c.Email));
            (mail.CcList ?? new List<ContactItem>()).ForEach(c => cc.Add(c.Email));
            (mail.BccList ?? new List<ContactItem>()).ForEach(c => bcc.Add(c.Email));
            bool html = !string.IsNullOrEmpty(mail.GetBodyHtml());
            if (new MailSender(new MailSender2()).SendMessage(new SenderContactResolver(account, null), to, cc, bcc, mail.Title,
                html ? mail.GetBodyHtml() : mail.GetBodyText(), html, mail.MailAttachmentList, null, 0))
            {
                return;
            }
        }
        OpenComposer(context);
    }

    // The mail a compose request starts with; for replies and forwards built from the original mail.
    internal static MailInfo PrepareMail(AccountContext context)
    {
        MailInfo source = context.GetInfo();
        MailPriority mode = context.GetSession();
        if (mode != MailPriority.Reply && mode != MailPriority.ReplyAll && mode != MailPriority.Forward)
        {
            return source;
        }
        MailInfo mail = new MailInfo();
        string subject = source.Title ?? string.Empty;
        if (mode == MailPriority.Forward)
        {
            mail.Title = subject.StartsWith("Fw", StringComparison.OrdinalIgnoreCase) ? subject : "Fwd: " + subject;
            foreach (MailAttachment a in source.MailAttachmentList ?? new List<MailAttachment>())
            {
                if (File.Exists(a.StorageFilename))
                {
                    MailAttachment copy = new MailAttachment();
                    copy.Filename = a.Filename;
                    copy.StorageFilename = a.StorageFilename;
                    copy.ContentType = a.ContentType;
                    copy.Size = a.Size;
                    copy.DecryptBeforeSend = true;
                    mail.MailAttachmentList.Add(copy);
                }
            }
            return mail;
        }
        mail.Title = subject.StartsWith("Re:", StringComparison.OrdinalIgnoreCase) ? subject : "Re: " + subject;
        mail.ToList = new List<ContactItem>();
        mail.CcList = new List<ContactItem>();
        if (source.ReplyToList != null && source.ReplyToList.Count > 0)
        {
            mail.ToList.AddRange(source.ReplyToList);
        }
        else if (source.Author != null)
        {
            mail.ToList.Add(source.Author);
        }
        if (mode == MailPriority.ReplyAll)
        {
            MailAccount account = context.GetAccount();
            Predicate<ContactItem> own = c => account != null && (string.Equals(c.Email, account.User, StringComparison.OrdinalIgnoreCase)
                || account.AdvMailAccountSettings.SenderIdentities.Exists(i => string.Equals(i.MailAddress, c.Email, StringComparison.OrdinalIgnoreCase)));
            mail.ToList.AddRange((source.ToList ?? new List<ContactItem>()).FindAll(c => !own(c)));
            mail.CcList.AddRange((source.CcList ?? new List<ContactItem>()).FindAll(c => !own(c)));
        }
        return mail;
    }

    public static void OpenComposer(AccountContext context)
    {
        try
        {
            if (context.GetAccount() == null)
            {
                context.SetAccount(MainApplicationContext.GetInstance().GetAlertManager().GetDefaultMailAccount());
            }
            if (context.GetInfo() == null)
            {
                context.SetInfo(new MailInfo());
            }
            if (GNconfig.Data.MailComposer == MailComposer.Gmail && context.GetAccount() is GAccount)
            {
                OpenGmailComposer(context);
                return;
            }
            new MailComposeForm(context).Show();
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, true, null);
        }
    }

    // Gmail's own composer: over IMAP the mail goes to the Drafts folder (with the signature) and the draft opens in the browser.
    private static void OpenGmailComposer(AccountContext context)
    {
        MailInfo mail = PrepareMail(context);
        MailAccount account = context.GetAccount();
        if (account is AdvMailAccount && account.GetMailServerType() == MailServerType.IMAP)
        {
            MailInfo original = context.GetInfo();
            if (mail != original)
            {
                mail.SetBodyHtml("<br><br>" + HttpUtility.HtmlEncode(original.Issued + ", " + original.GetAuthorString()) + ":<blockquote>"
                    + HtmlMailHelper.GetBodyInnerHtml(original.GetHtml()) + "</blockquote>");
            }
            mail.Author = new SenderContactResolver(account, null).BuildContact();
            account.AsyncCommand(null, MailAction.StoreDraft, null, mail, null);
            return;
        }
        if (context.GetSession() != MailPriority.MailTo && context.GetSession() != MailPriority.LogReport)
        {
            BrowserLauncher.OpenItemLink(context.GetInfo());
            return;
        }
        List<string> to = new List<string>();
        foreach (ContactItem c in mail.ToList ?? new List<ContactItem>())
        {
            to.Add(c.Email);
        }
        BrowserLauncher.OpenUrl("https://mail.google.com/mail/?view=cm&fs=1&to=" + HttpUtility.UrlEncode(string.Join(",", to))
            + "&su=" + HttpUtility.UrlEncode(mail.Title ?? string.Empty) + "&body=" + HttpUtility.UrlEncode(mail.GetBodyText() ?? string.Empty));
    }

    public static bool IsImapItem(ItemInfo item)
    {
        MailAccount account = item == null ? null : item.GetAccount() as MailAccount;
        return item is MailInfo && account != null && account.GetMailServerType() == MailServerType.IMAP;
    }

    // Mail whose server takes the actions (IMAP or Exchange).
    public static bool IsAdvancedItem(ItemInfo item)
    {
        MailAccount account = item == null ? null : item.GetAccount() as MailAccount;
        return item is MailInfo && account != null
            && (account.GetMailServerType() == MailServerType.IMAP || account.GetMailServerType() == MailServerType.Exchange);
    }

    // decryptAttachments: the attachments are stored encrypted (a received mail).
    public static Rebex.Mail.MailMessage CreateMailMessage(MailInfo mail, bool decryptAttachments)
    {
        return ToRebexMessage(BuildMimeMessage(mail, decryptAttachments));
    }

    internal static Rebex.Mail.MailMessage ToRebexMessage(MimeMessage message)
    {
        using (MemoryStream stream = new MemoryStream())
        {
            message.WriteTo(stream);
            stream.Position = 0;
            Rebex.Mail.MailMessage result = new Rebex.Mail.MailMessage();
            result.Load(stream);
            return result;
        }
    }

    internal static MimeMessage BuildMimeMessage(MailInfo mail, bool decryptAttachments)
    {
        MimeMessage message = new MimeMessage();
        if (mail.Author != null)
        {
            message.From.Add(ToAddress(mail.Author));
        }
        AddAddresses(message.To, mail.ToList);
        AddAddresses(message.Cc, mail.CcList);
        AddAddresses(message.Bcc, mail.BccList);
        AddAddresses(message.ReplyTo, mail.ReplyToList);
        message.Subject = mail.Title ?? string.Empty;
        message.Date = mail.Issued == DateTime.MinValue ? DateTimeOffset.Now : new DateTimeOffset(mail.Issued);
        if (!string.IsNullOrEmpty(mail.MailID))
        {
            message.MessageId = mail.MailID.Trim('<', '>');
        }
        if (mail.Priority != 0)
        {
            message.Importance = mail.Priority < 0 ? MessageImportance.Low : MessageImportance.High;
        }

        BodyBuilder body = new BodyBuilder();
        body.TextBody = mail.GetBodyText();
        body.HtmlBody = mail.GetBodyHtml();
        if (string.IsNullOrEmpty(body.TextBody) && !string.IsNullOrEmpty(body.HtmlBody))
        {
            body.TextBody = HtmlMailHelper.GetPlainText(body.HtmlBody, true);
        }
        if (mail.MailAttachmentList != null)
        {
            foreach (MailAttachment attachment in mail.MailAttachmentList)
            {
                body.Attachments.Add(attachment.Filename ?? Path.GetFileName(attachment.StorageFilename), ReadAttachment(attachment, decryptAttachments || attachment.DecryptBeforeSend));
            }
        }
        if (mail.LinkedResourceList != null && !string.IsNullOrEmpty(body.HtmlBody))
        {
            foreach (MailAttachment resource in mail.LinkedResourceList)
            {
                if (File.Exists(resource.StorageFilename))
                {
                    MimeEntity part = body.LinkedResources.Add(Path.GetFileName(resource.StorageFilename), File.ReadAllBytes(resource.StorageFilename));
                    part.ContentId = resource.Filename.Trim('<', '>');
                }
            }
        }
        message.Body = body.ToMessageBody();
        return message;
    }

    private static byte[] ReadAttachment(MailAttachment attachment, bool decrypt)
    {
        return decrypt ? attachment.ReadDecrypted() : File.ReadAllBytes(attachment.StorageFilename);
    }

    private static MailboxAddress ToAddress(ContactItem contact)
    {
        return new MailboxAddress(contact.Name ?? string.Empty, contact.Email ?? string.Empty);
    }

    private static void AddAddresses(InternetAddressList list, List<ContactItem> contacts)
    {
        if (contacts != null)
        {
            foreach (ContactItem contact in contacts)
            {
                if (!string.IsNullOrEmpty(contact.Email))
                {
                    list.Add(ToAddress(contact));
                }
            }
        }
    }
}
