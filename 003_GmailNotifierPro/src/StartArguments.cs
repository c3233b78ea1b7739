// Opens what the program was started with: a mailto: link (the composer, as the default mail client) or a saved .eml/.msg mail (the message window).
using System;
using System.Collections.Generic;
using System.IO;
using GmailNotifierPro;

internal static class StartArguments
{
    // A mailto: link opens the composer from the given account (null: the default one); false for anything else.
    public static bool OpenMailtoLink(string argument, MailAccount account)
    {
        string link = argument.Trim().Trim('"');
        if (!link.StartsWith("mailto:", StringComparison.OrdinalIgnoreCase))
        {
            return false;
        }
        MailInfo mail = new MailInfo();
        mail.ToList = new List<ContactItem>();
        mail.CcList = new List<ContactItem>();
        mail.BccList = new List<ContactItem>();
        string[] parts = link.Substring(7).Split(new[] { '?' }, 2);
        AddAddresses(mail.ToList, parts[0]);
        if (parts.Length > 1)
        {
            foreach (string field in parts[1].Split('&'))
            {
                string[] pair = field.Split(new[] { '=' }, 2);
                string value = pair.Length > 1 ? pair[1] : string.Empty;
                switch (pair[0].ToLowerInvariant())
                {
                    case "subject":
                        mail.Title = Uri.UnescapeDataString(value.Replace('+', ' '));
                        break;
                    case "body":
                        mail.SetBodyText(Uri.UnescapeDataString(value));
                        break;
                    case "to":
                        AddAddresses(mail.ToList, value);
                        break;
                    case "cc":
                        AddAddresses(mail.CcList, value);
                        break;
                    case "bcc":
                        AddAddresses(mail.BccList, value);
                        break;
                }
            }
        }
        AccountContext context = new AccountContext();
        context.SetSession(MailPriority.MailTo);
        context.SetAccount(account);
        context.SetInfo(mail);
        AttachmentHelper.AddNotification(context);
        return true;
    }

    private static void AddAddresses(List<ContactItem> list, string value)
    {
        foreach (string address in Uri.UnescapeDataString(value).Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
        {
            list.Add(new ContactItem(null, address.Trim()));
        }
    }

    // Shows a mail file (MIME) in the message window.
    public static void OpenMailFile(string path)
    {
        Rebex.Mail.MailMessage message = new Rebex.Mail.MailMessage();
        using (FileStream stream = File.OpenRead(path))
        {
            message.Load(stream);
        }
        MailInfo mail = MailConverter.ConvertMail(message, Path.GetFileName(path), 0);
        new MessageViewForm().ShowItem(mail, Features.View);
    }
}
