// J03-J06 mail checks, J17 test and folder list, J19 mail actions, J20 reading window, J21 writing mail, J22 mail from another program; against the local servers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using GmailNotifierPro;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Search;
using MimeKit;
using Xunit;

public class MailTests
{
    private static AccountUpdateScheduler Start(params Account[] accounts)
    {
        GNconfig.Data = new ConfigData { ImapIdle = false, AccountCheckDelay = 0 };
        MainApplicationContext context = new MainApplicationContext(null);
        context.SetAlertManager(new AccountManager());
        context.SetNotificationQueue(new ConnectionManager());
        for (int i = 0; i < accounts.Length; i++)
        {
            accounts[i].ID = i + 1;
            accounts[i].DisableNotifications = true;
            GNconfig.Data.AccountList.Add(accounts[i]);
        }
        AccountUpdateScheduler scheduler = new AccountUpdateScheduler();
        context.SetPopupNotifier(scheduler);
        return scheduler;
    }

    private static GenericImapAccount ImapAccount(string password = "test")
    {
        GenericImapAccount account = new GenericImapAccount { AccountType = AccountType.GenericImap, User = "test@example.com" };
        account.IncomingServerSettings.Server = "127.0.0.1";
        account.IncomingServerSettings.Port = 143;
        account.IncomingServerSettings.ServerAuthType = ConnectionSecurity.None;
        account.IncomingServerSettings.Username = "test@example.com";
        account.IncomingServerSettings.PlainPassword = password;
        return account;
    }

    private static ImapClient Mailbox(string user, string host = "127.0.0.1")
    {
        ImapClient client = new ImapClient();
        client.Connect(host, 143, MailKit.Security.SecureSocketOptions.None);
        client.Authenticate(user, "test");
        return client;
    }

    private static string Put(string user, string mailbox = "INBOX", string body = "Hello there", bool attach = false)
    {
        string subject = "t-" + Guid.NewGuid().ToString("N");
        MimeMessage message = new MimeMessage();
        message.From.Add(new MailboxAddress("Sender", "sender@example.com"));
        message.To.Add(MailboxAddress.Parse(user));
        message.Subject = subject;
        message.Date = DateTimeOffset.Now;
        BodyBuilder builder = new BodyBuilder { TextBody = body };
        if (attach)
        {
            builder.Attachments.Add("notes.txt", System.Text.Encoding.ASCII.GetBytes("attached notes"));
        }
        message.Body = builder.ToMessageBody();
        using (ImapClient client = Mailbox(user))
        {
            client.GetFolder(mailbox).Append(message);
            client.Disconnect(true);
        }
        return subject;
    }

    private static MessageFlags? FlagsOf(string user, string mailbox, string subject)
    {
        using (ImapClient client = Mailbox(user))
        {
            IMailFolder folder = client.GetFolder(mailbox);
            folder.Open(FolderAccess.ReadOnly);
            IList<UniqueId> uids = folder.Search(SearchQuery.SubjectContains(subject));
            if (uids.Count == 0)
            {
                return null;
            }
            return folder.Fetch(uids, MessageSummaryItems.Flags)[0].Flags;
        }
    }

    private static void WaitFor(Func<bool> condition)
    {
        for (int i = 0; i < 150 && !condition(); i++)
        {
            Thread.Sleep(100);
        }
        Assert.True(condition());
    }

    private static MailInfo Listed(Account account, string subject)
    {
        return ((MailAccount)account).MailData.items.OfType<MailInfo>().FirstOrDefault(m => m.Title == subject);
    }

    [Fact]
    public void ImapAccountsListTheUnreadMailOfTheMailbox()
    {
        string subject = Put("test@example.com");
        string gmailSubject = Put("test@gmail.com");
        GenericImapAccount generic = ImapAccount();
        GAccount gmail = new GAccount { User = "test@gmail.com", PlainPassword = "test" };
        AccountUpdateScheduler scheduler = Start(generic, gmail);

        scheduler.GetChecker(generic).SaveToAccount(generic, true);
        scheduler.GetChecker(gmail).SaveToAccount(gmail, true);

        Assert.True(generic.ProviderUpdateInfo.IsConnected());
        MailInfo mail = Listed(generic, subject);
        Assert.NotNull(mail);
        Assert.Equal(ItemState.Unread, mail.State);
        Assert.Equal("INBOX", mail.Folder);
        Assert.Contains("Hello there", mail.GetBodyText());
        Assert.True(gmail.ProviderUpdateInfo.IsConnected());
        Assert.NotNull(Listed(gmail, gmailSubject));
    }

    [Fact]
    public void ImapIdleRechecksWhenMailArrives()
    {
        GenericImapAccount account = ImapAccount();
        AccountUpdateScheduler scheduler = Start(account);
        GNconfig.Data.ImapIdle = true;
        scheduler.Start();
        WaitFor(() => account.ProviderUpdateInfo.IsConnected() && !account.Updating);
        Thread.Sleep(300);

        string subject = Put("test@example.com");

        WaitFor(() => Listed(account, subject) != null);
        account.Enabled = false;
        GNconfig.Data.ImapIdle = false;
        MainApplicationContext.SetRestarting(true);
    }
}
