// Sending mail over SMTP (MailKit) through the account's outgoing server: MailSender builds the message, MailSender2 talks to the server.
using System;
using System.Collections.Generic;
using System.IO;
using BelroRia;
using GmailNotifierPro;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;

internal sealed class MailSender
{
    private readonly MailSender2 transport;

    public MailSender(MailSender2 transport)
    {
        this.transport = transport;
    }

    // Sends from the resolver's account and identity, adding the account's auto-BCC; original (may be null) is the mail replied to.
    public bool SendMessage(SenderContactResolver sender, List<string> to, List<string> cc, List<string> bcc, string subject, string body, bool isHtml,
        List<MailAttachment> attachments, MailInfo original, int priority)
    {
        try
        {
            MailAccount account = sender.GetAccount();
            MailInfo mail = new MailInfo();
            mail.Author = sender.BuildContact();
            mail.ToList = ToContacts(to);
            mail.CcList = ToContacts(cc);
            List<string> bccList = new List<string>(bcc ?? new List<string>());
            if (!string.IsNullOrEmpty(account.AutoBcc))
            {
                bccList.AddRange(account.AutoBcc.Split(new char[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries));
            }
            mail.BccList = ToContacts(bccList);
            mail.Title = subject;
            if (isHtml)
            {
                mail.SetBodyHtml(body);
            }
            else
            {
                mail.SetBodyText(body);
            }
            mail.MailAttachmentList = attachments ?? new List<MailAttachment>();
            mail.Priority = priority;
            mail.Issued = DateTime.Now;
            MimeMessage message = AttachmentHelper.BuildMimeMessage(mail, false);
            if (original != null && !string.IsNullOrEmpty(original.MailID))
            {
                message.InReplyTo = original.MailID;
                message.References.Add(original.MailID);
            }
            transport.Send(account, message);
            return true;
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, true, "Sending mail failed");
            return false;
        }
    }

    internal static List<ContactItem> ToContacts(IEnumerable<string> addresses)
    {
        List<ContactItem> result = new List<ContactItem>();
        HashSet<string> seen = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        if (addresses != null)
        {
            foreach (string text in addresses)
            {
                InternetAddressList list;
                if (string.IsNullOrWhiteSpace(text) || !InternetAddressList.TryParse(text, out list))
                {
                    continue;
                }
                foreach (MailboxAddress mailbox in list.Mailboxes)
                {
                    if (seen.Add(mailbox.Address))
                    {
                        result.Add(new ContactItem(mailbox.Name, mailbox.Address));
                    }
                }
            }
        }
        return result;
    }
}

internal sealed class MailSender2
{
    private static readonly object handlerLock = new object();
    private static EventHandler<MailSentArgs> sendCompleted;

    public static void AddSendCompletedHandler(EventHandler<MailSentArgs> handler)
    {
        lock (handlerLock)
        {
            sendCompleted += handler;
        }
    }

    // Logs in to the SMTP server the settings give (the account type's own server unless UseCustom).
    public AuthResult TestConnection(SmtpSettings settings, AccountType accountType, string user, string password)
    {
        try
        {
            using (SmtpClient client = Connect(settings, accountType, user, password))
            {
                client.Disconnect(true);
            }
            return AuthResult.Ok;
        }
        catch (AuthenticationException ex)
        {
            Logger.LogException(ex, false, "SMTP login failed");
            return AuthResult.AuthFailed;
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, false, "SMTP connection failed");
            return AuthResult.ConnectionFailed;
        }
    }

    public void Send(MailAccount account, MimeMessage message)
    {
        using (SmtpClient client = Connect(account.AdvMailAccountSettings.SmtpSettings, account.AccountType, account.User, account.PlainPassword))
        {
            client.Send(message);
            client.Disconnect(true);
        }
        Logger.LogInfo("Mail sent: " + account.ToString());
        EventHandler<MailSentArgs> handler;
        lock (handlerLock)
        {
            handler = sendCompleted;
        }
        if (handler != null)
        {
            MailSentArgs args = new MailSentArgs();
            args.SetMailMessage(AttachmentHelper.ToRebexMessage(message));
            args.SetAccountId(account.ID);
            handler(this, args);
        }
    }

    private static SmtpClient Connect(SmtpSettings settings, AccountType accountType, string user, string password)
    {
        string host = GetPresetHost(accountType);
        int port = 587;
        ConnectionSecurity security = ConnectionSecurity.Explicit;
        bool useAuth = true;
        if (host == null || (settings != null && settings.UseCustom))
        {
            if (settings == null || string.IsNullOrEmpty(settings.Hostname))
            {
                throw new InvalidOperationException("No SMTP server set for " + accountType);
            }
            host = settings.Hostname;
            port = settings.Port;
            security = settings.ServerAuthType;
            useAuth = settings.UseAuth;
            if (!string.IsNullOrEmpty(settings.Username))
            {
                user = settings.Username;
                password = settings.PlainPassword;
            }
        }
        SmtpClient client = new SmtpClient();
        try
        {
            client.Timeout = 60000;
            client.Connect(host, port, security == ConnectionSecurity.Implicit ? SecureSocketOptions.SslOnConnect
                : security == ConnectionSecurity.Explicit ? SecureSocketOptions.StartTls : SecureSocketOptions.None);
            if (useAuth)
            {
                client.Authenticate(user ?? string.Empty, password ?? string.Empty);
            }
            return client;
        }
        catch
        {
            client.Dispose();
            throw;
        }
    }

    // The outgoing servers of the preset account types (STARTTLS on 587); null: the account's own settings.
    private static string GetPresetHost(AccountType accountType)
    {
        switch (accountType)
        {
            case AccountType.GmailAtom:
            case AccountType.GmailImap:
                return "smtp.gmail.com";
            case AccountType.YahooMail:
                return "smtp.mail.yahoo.com";
            case AccountType.Outlook:
                return "smtp-mail.outlook.com";
            case AccountType.Hotmail:
                return "smtp.live.com";
            default:
                return null;
        }
    }
}
