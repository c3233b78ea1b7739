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
using static TestHelpers;

public class MailTests
{
    private static AccountUpdateScheduler Start(params Account[] accounts)
    {
        GNconfig.Data = new ConfigData { ImapIdle = false, AccountCheckDelay = 0 };
        MainApplicationContext context = new MainApplicationContext(null);
        context.SetAlertManager(new AccountManager());
        context.SetNotificationQueue(new ConnectionManager());
        DataFolderManager.SetApplicationDataPath(Path.Combine(Path.GetTempPath(), "gnp-mail-data"));
        Directory.CreateDirectory(DataFolderManager.GetSettingsFolder());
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

    // The account sends through the local SMTP server (STARTTLS on 587) as test@example.com.
    private static void SendThroughLocalSmtp(GenericImapAccount account)
    {
        SmtpSettings smtp = account.AdvMailAccountSettings.SmtpSettings;
        smtp.UseCustom = true;
        smtp.Hostname = "localhost";
        smtp.Port = 587;
        smtp.ServerAuthType = ConnectionSecurity.Explicit;
        smtp.UseAuth = true;
        smtp.Username = "test@example.com";
        smtp.PlainPassword = "test";
    }

    private static string NewFolder(string user)
    {
        string name = "f-" + Guid.NewGuid().ToString("N");
        using (ImapClient client = Mailbox(user))
        {
            client.GetFolder(client.PersonalNamespaces[0]).Create(name, true);
            client.Disconnect(true);
        }
        return name;
    }

    private static ExchangeAccount ExchangeAccount(string password = "test")
    {
        ExchangeAccount account = new ExchangeAccount { AccountType = AccountType.Exchange, User = "test@example.com" };
        account.ExchangeServerSettings.ServerAddress = "localhost";
        account.ExchangeServerSettings.Username = "test@example.com";
        account.ExchangeServerSettings.PlainPassword = password;
        return account;
    }

    private static GenericPopAccount PopAccount(string password = "test")
    {
        GenericPopAccount account = new GenericPopAccount { AccountType = AccountType.GenericPop, User = "test@example.com" };
        account.IncomingServerSettings.Server = "127.0.0.1";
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

    private static string Put(string user, string mailbox = "INBOX", string body = "Hello there", bool attach = false, MessageFlags flags = MessageFlags.None, bool messageId = true)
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
        if (!messageId)
        {
            message.Headers.Remove(HeaderId.MessageId);
        }
        using (ImapClient client = Mailbox(user))
        {
            client.GetFolder(mailbox).Append(message, flags);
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
            System.Windows.Forms.Application.DoEvents();
            Thread.Sleep(100);
        }
        Assert.True(condition());
    }

    private static void Command(Action<FeatureProviderGroup> action, params IFeatureProvider[] items)
    {
        FeatureProviderGroup group = new FeatureProviderGroup();
        group.AddRange(items);
        action(group);
    }

    // Answers the file and folder dialogs (Mono's own forms) as a user would: Save, or OK on the preset folder.
    private static void AcceptDialogs(object sender, EventArgs e)
    {
        foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToList())
        {
            if (form.GetType().FullName.Contains("MessageBox"))
            {
                form.Close();
            }
            else if (form.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm")
            {
                System.Windows.Forms.Button save = AllControls(form).OfType<System.Windows.Forms.Button>().FirstOrDefault(b => b.Text.Replace("&", "") == "Save");
                if (save != null)
                {
                    save.PerformClick();
                }
                else
                {
                    form.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            }
        }
    }

    private static T OpenForm<T>() where T : System.Windows.Forms.Form
    {
        return System.Windows.Forms.Application.OpenForms.OfType<T>().Last();
    }

    private static MimeMessage Sent(string subject)
    {
        string file = null;
        WaitFor(() => (file = Directory.GetFiles("/var/lib/gmnservers/smtp", "*.eml")
            .FirstOrDefault(f => File.ReadAllText(f).Contains("Subject: " + subject + "\n") || File.ReadAllText(f).Contains("Subject: " + subject + "\r"))) != null);
        return MimeMessage.Load(file);
    }

    // Sends the composer's mail.
    private static void Send(MailComposeForm form, string to, string subject)
    {
        if (to != null)
        {
            Field<System.Windows.Forms.TextBox>(form, "toText").Text = to;
        }
        if (subject != null)
        {
            Field<System.Windows.Forms.TextBox>(form, "subjectText").Text = subject;
        }
        form.Controls.OfType<System.Windows.Forms.ToolStrip>().Single().Items[0].PerformClick();
        Assert.True(form.IsDisposed);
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
        // The idle ends as when its time runs out, and the manager idles again with one change handler.
        MailSession session = Field<Dictionary<string, MailSession>>(MainApplicationContext.GetInstance().GetNotificationQueue(), "mailConnectionDictonary").Values.Single();
        IAsyncResult firstIdle = session.GetPendingResult();
        session.GetImap().Abort();
        WaitFor(() => session.GetPendingResult() != firstIdle);
        Thread.Sleep(300);
        Assert.Single(Field<Delegate>(session.GetImap(), "Notification").GetInvocationList());

        string subject = Put("test@example.com");

        WaitFor(() => Listed(account, subject) != null);
        account.Enabled = false;
        GNconfig.Data.ImapIdle = false;
        // Ends the check loop (it looks every 2 s) before other tests bring their accounts.
        MainApplicationContext.SetRestarting(true);
        Thread.Sleep(2500);
    }

    [Fact]
    public void PopAccountsListAndDeleteMail()
    {
        string subject = Put("test@example.com");
        string hotmailSubject = Put("test@outlook.com");
        GenericPopAccount generic = PopAccount();
        HotmailAccount hotmail = new HotmailAccount { User = "test@outlook.com", PlainPassword = "test" };
        AccountUpdateScheduler scheduler = Start(generic, hotmail);

        scheduler.GetChecker(generic).SaveToAccount(generic, true);
        scheduler.GetChecker(hotmail).SaveToAccount(hotmail, true);

        Assert.True(hotmail.ProviderUpdateInfo.IsConnected());
        Assert.NotNull(Listed(hotmail, hotmailSubject));
        MailInfo mail = Listed(generic, subject);
        Assert.NotNull(mail);
        Assert.Contains("Hello there", mail.GetBodyText());
        GNconfig.Data.DeleteDialog = false;
        Command(new MailCommandHandler().ConfirmAndDelete, mail);
        WaitFor(() => Listed(generic, subject) == null);
        // POP3 removes the marked mail when the session ends (the connection manager closes it 40 s after use).
        typeof(ConnectionManager).GetMethod("CloseMailConnection", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .Invoke(MainApplicationContext.GetInstance().GetNotificationQueue(), new object[] { generic });
        Assert.Null(FlagsOf("test@example.com", "INBOX", subject));
    }

    [Fact]
    public void MailActionsChangeTheImapMailbox()
    {
        string folder = NewFolder("test@example.com");
        string[] subjects = Enumerable.Range(0, 8).Select(i => Put("test@example.com", folder)).ToArray();
        GenericImapAccount account = ImapAccount();
        account.FolderList.Add(new GmailNotifierPro.MailFolder(folder, 1, true));
        AccountUpdateScheduler scheduler = Start(account);
        GNconfig.Data.DeleteDialog = false;
        scheduler.GetChecker(account).SaveToAccount(account, true);
        MailInfo[] mails = subjects.Select(s => Listed(account, s)).ToArray();
        Assert.DoesNotContain(null, mails);
        Assert.All(mails, m => Assert.Equal(folder, m.Folder));
        MailCommandHandler handler = new MailCommandHandler();

        Command(handler.MarkRead, mails[0], mails[1]);
        Command(handler.AddStar, mails[2]);
        Command(handler.ConfirmAndDelete, mails[3]);
        Command(handler.ConfirmAndMarkSpam, mails[4]);
        Command(handler.Archive, mails[5]);
        Command(g => handler.ApplyFolderCommand(g, MailAction.Move, "Sent"), mails[6]);
        Command(g => handler.ApplyFolderCommand(g, MailAction.Copy, "Sent"), mails[7]);

        WaitFor(() => FlagsOf("test@example.com", folder, subjects[1]).GetValueOrDefault().HasFlag(MessageFlags.Seen));
        Command(handler.MarkUnread, mails[1]);
        WaitFor(() => FlagsOf("test@example.com", folder, subjects[1]) == MessageFlags.None);
        Assert.True(FlagsOf("test@example.com", folder, subjects[0]).Value.HasFlag(MessageFlags.Seen));
        WaitFor(() => FlagsOf("test@example.com", folder, subjects[2]).GetValueOrDefault().HasFlag(MessageFlags.Flagged));
        WaitFor(() => FlagsOf("test@example.com", "Trash", subjects[3]) != null);
        WaitFor(() => FlagsOf("test@example.com", "Junk", subjects[4]) != null);
        WaitFor(() => FlagsOf("test@example.com", "Sent", subjects[6]) != null);
        WaitFor(() => FlagsOf("test@example.com", "Sent", subjects[7]) != null);
        foreach (int i in new[] { 3, 4, 5, 6 })
        {
            WaitFor(() => FlagsOf("test@example.com", folder, subjects[i]) == null);
        }
        Assert.NotNull(FlagsOf("test@example.com", folder, subjects[7]));
        Assert.Null(FlagsOf("test@example.com", "Trash", subjects[5]));

        // An account of another kind in the group is passed over.
        Command(handler.MarkAllRead, account, new FeedAccount());
        WaitFor(() => FlagsOf("test@example.com", folder, subjects[7]).GetValueOrDefault().HasFlag(MessageFlags.Seen)
            && FlagsOf("test@example.com", folder, subjects[2]).GetValueOrDefault().HasFlag(MessageFlags.Seen));
    }

    [Fact]
    public void ExchangeAccountListsMailAndMarksItRead()
    {
        string subject = Put("test@example.com", "INBOX", "Exchange body");
        ExchangeAccount account = ExchangeAccount();
        AccountUpdateScheduler scheduler = Start(account);
        MainApplicationContext.GetInstance().SetSessionState(new ActionQueue());

        scheduler.GetChecker(account).SaveToAccount(account, true);

        Assert.True(account.ProviderUpdateInfo.IsConnected());
        MailInfo mail = Listed(account, subject);
        Assert.NotNull(mail);
        Assert.Equal(ItemState.Unread, mail.State);
        Assert.Contains("Exchange body", mail.GetBodyText());
        Command(new MailCommandHandler().MarkRead, mail);
        WaitFor(() => FlagsOf("test@example.com", "INBOX", subject).GetValueOrDefault().HasFlag(MessageFlags.Seen));
        MainApplicationContext.SetRestarting(true);
    }

    [Fact]
    public void GmailAtomAccountListsUnreadMail()
    {
        string subject = Put("test@gmail.com", "INBOX", "Atom summary text");
        GAccount account = new GAccount { AccountType = AccountType.GmailAtom, User = "test@gmail.com", PlainPassword = "test" };
        AccountUpdateScheduler scheduler = Start(account);

        scheduler.GetChecker(account).SaveToAccount(account, true);

        Assert.True(account.ProviderUpdateInfo.IsConnected());
        MailInfo mail = Listed(account, subject);
        Assert.NotNull(mail);
        Assert.Equal("Atom summary text", mail.GetSummary());
        Assert.Equal("sender@example.com", mail.Author.Email);
        Assert.True(account.MailData.UnreadCount() >= 1);
    }

    [Fact]
    public void TestButtonsAndFolderListsReachTheServers()
    {
        GenericImapAccount imap = ImapAccount();
        ExchangeAccount exchange = ExchangeAccount();
        GAccount atom = new GAccount { AccountType = AccountType.GmailAtom, User = "test@gmail.com", PlainPassword = "test" };
        GAccount wrong = new GAccount { User = "test@gmail.com", PlainPassword = "wrong" };
        AccountUpdateScheduler scheduler = Start(imap, exchange, atom, wrong);

        Assert.Equal(AuthResult.Ok, scheduler.GetCheckResult(imap));
        Assert.Equal(AuthResult.Ok, scheduler.GetCheckResult(PopAccount()));
        Assert.Equal(AuthResult.Ok, scheduler.GetCheckResult(exchange));
        Assert.Equal(AuthResult.Ok, scheduler.GetCheckResult(atom));
        Assert.Subset(new HashSet<string>(scheduler.GetCheckDetails(imap).GetFolderNames()), new HashSet<string> { "INBOX", "Drafts", "Junk", "Trash" });
        Assert.Contains("Trash", scheduler.GetCheckDetails(exchange).GetFolderNames());
        Assert.Contains("inbox", scheduler.GetCheckDetails(atom).GetFolderNames());

        string shown = null;
        EventHandler close = delegate
        {
            TroubleshootingForm form = System.Windows.Forms.Application.OpenForms.OfType<TroubleshootingForm>().FirstOrDefault();
            if (form != null)
            {
                shown = form.messageLabel.Text;
                form.Close();
            }
        };
        System.Windows.Forms.Application.Idle += close;
        MainApplicationContext.GetInstance().SetHotkeyManager(new ThemeProvider());
        AccountSettingsPanel2 panel = new AccountSettingsPanel2();
        panel.LoadAccount(wrong, () => wrong, null);
        panel.TestAccount(true);
        System.Windows.Forms.Application.Idle -= close;
        Assert.Contains(ConnectionStatus2.GetStatusText(AuthResult.PasswordError), shown);
    }

    [Fact]
    public void WrongPasswordGivesTheAuthErrorAndKeepsTheListedMail()
    {
        GenericImapAccount imap = ImapAccount("wrong");
        ExchangeAccount exchange = ExchangeAccount("wrong");
        GAccount atom = new GAccount { AccountType = AccountType.GmailAtom, User = "test@gmail.com", PlainPassword = "wrong" };
        AccountUpdateScheduler scheduler = Start(imap, exchange, atom);

        Assert.Equal(AuthResult.PasswordError, scheduler.GetCheckResult(exchange));
        foreach (MailAccount account in new MailAccount[] { imap, atom })
        {
            MailInfo old = new MailInfo { Title = "kept", UniqueId = "1" };
            old.GenerateItemID();
            account.MailData.items.Add(old);
            scheduler.GetChecker(account).SaveToAccount(account, true);
            Assert.True(account.ProviderUpdateInfo.HasError());
            Assert.StartsWith(ConnectionStatus2.GetStatusText(AuthResult.PasswordError), account.ProviderUpdateInfo.GetDisplayText());
            Assert.Same(old, account.MailData.items.Single());
        }
    }

    [Fact]
    public void ReadingWindowShowsTheMailAndSavesAttachmentsAndEml()
    {
        string folder = NewFolder("test@example.com");
        string subject = Put("test@example.com", folder, "Reading body", true);
        GenericImapAccount account = ImapAccount();
        account.FolderList.Add(new GmailNotifierPro.MailFolder(folder, 1, true));
        AccountUpdateScheduler scheduler = Start(account);
        GNconfig.Data.StoreAttachments = true;
        scheduler.GetChecker(account).SaveToAccount(account, true);
        MailInfo mail = Listed(account, subject);
        Assert.Equal("notes.txt", mail.MailAttachmentList.Single().Filename);
        string target = Path.Combine(Path.GetTempPath(), "gnp-read-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(target);
        System.Windows.Forms.Application.Idle += AcceptDialogs;
        try
        {
            Command(new MailCommandHandler().ViewItem, mail);
            MessageViewForm view = OpenForm<MessageViewForm>();
            Assert.Equal(subject, view.Text);
            Assert.Contains("Reading body", Field<BrowserControl>(view, "wb").Html);

            Call(view, "btnViewAttachments_Click", null, EventArgs.Empty);
            AttachmentsForm attachments = OpenForm<AttachmentsForm>();
            Field<System.Windows.Forms.FolderBrowserDialog>(attachments, "folderBrowserDialog1").SelectedPath = target;
            Call(attachments, "btnSaveAll_Click", null, EventArgs.Empty);
            Field<System.Windows.Forms.SaveFileDialog>(view, "saveFileDialog1").FileName = Path.Combine(target, "mail.eml");
            Call(view, "saveMimeBtn_Click", null, EventArgs.Empty);
            attachments.Close();
            view.Close();
        }
        finally
        {
            System.Windows.Forms.Application.Idle -= AcceptDialogs;
        }

        Assert.Equal("attached notes", File.ReadAllText(Path.Combine(target, "notes.txt")));
        MimeMessage saved = MimeMessage.Load(Path.Combine(target, "mail.eml"));
        Assert.Equal(subject, saved.Subject);
        Assert.Contains("Reading body", saved.TextBody);
        Assert.Equal("attached notes", new StreamReader(((MimePart)saved.Attachments.Single()).Content.Open()).ReadToEnd());
        Directory.Delete(target, true);
    }

    [Fact]
    public void ReplyForwardAndNewMailArriveAtTheSmtpServer()
    {
        string folder = NewFolder("test@example.com");
        string subject = Put("test@example.com", folder, "Original words", true);
        GenericImapAccount account = ImapAccount();
        account.FolderList.Add(new GmailNotifierPro.MailFolder(folder, 1, true));
        account.MyName = "Test User";
        account.AutoBcc = "audit@example.com";
        SendThroughLocalSmtp(account);
        account.AdvMailAccountSettings.MailSignatureList.Add(new MailSignature { IsDefault = true, HtmlBody = "Signed by Test" });
        AccountUpdateScheduler scheduler = Start(account);
        GNconfig.Data.StoreAttachments = true;
        scheduler.GetChecker(account).SaveToAccount(account, true);
        MailInfo mail = Listed(account, subject);
        MailCommandHandler handler = new MailCommandHandler();
        System.Windows.Forms.Application.Idle += AcceptDialogs;
        try
        {
            Command(handler.Reply, mail);
            Send(OpenForm<MailComposeForm>(), null, null);
            Command(handler.Forward, mail);
            Send(OpenForm<MailComposeForm>(), "friend@example.com", null);
            AttachmentHelper.ComposeNewMail(account);
            EditorCommandsReachTheDocument(OpenForm<MailComposeForm>());
            Send(OpenForm<MailComposeForm>(), "other@example.com, third@example.com", "New " + subject);
        }
        finally
        {
            System.Windows.Forms.Application.Idle -= AcceptDialogs;
        }

        MimeMessage reply = Sent("Re: " + subject);
        Assert.Equal("sender@example.com", reply.To.Mailboxes.Single().Address);
        Assert.Equal("\"Test User\" <test@example.com>", reply.From.ToString());
        Assert.Contains("<blockquote", reply.HtmlBody);
        Assert.Contains("Original words", reply.HtmlBody);
        Assert.Contains("Signed by Test", reply.HtmlBody);
        Assert.Contains("Sender &lt;sender@example.com&gt;", reply.HtmlBody);
        Assert.Equal(mail.MailID, reply.InReplyTo);
        Assert.Contains("audit@example.com", reply.Headers["X-Envelope-To"]);
        MimeMessage forward = Sent("Fwd: " + subject);
        Assert.Equal("friend@example.com", forward.To.Mailboxes.Single().Address);
        Assert.Equal("notes.txt", forward.Attachments.Single().ContentDisposition.FileName);
        Assert.Contains("Original words", forward.HtmlBody);
        MimeMessage created = Sent("New " + subject);
        Assert.Equal(new[] { "other@example.com", "third@example.com" }, created.To.Mailboxes.Select(m => m.Address));
        Assert.Contains("Signed by Test", created.HtmlBody);
        Assert.DoesNotContain("Original words", created.HtmlBody);
    }

    // The toolbar's Bold, Italic and Underline and the editor menu's Cut, Copy and Paste each hand their own command to the
    // document (no browser engine here, so a recording one stands in while they are clicked).
    private static void EditorCommandsReachTheDocument(MailComposeForm composer)
    {
        ReplyComposeForm editor = Field<ReplyComposeForm>(composer, "editor");
        RichTextToolbar toolbar = Field<RichTextToolbar>(composer, "toolbar");
        HtmlEditor box = Field<HtmlEditor>(editor, "myHtmlBox");
        System.Reflection.FieldInfo documentField = typeof(HtmlEditor).GetField("myhtmlDoc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        object shown = documentField.GetValue(box);
        RecordingDocument document = new RecordingDocument();
        documentField.SetValue(box, document);
        foreach (DevComponents.DotNetBar.BaseItem item in new DevComponents.DotNetBar.BaseItem[] { toolbar.BoldButton, toolbar.ItalicButton, toolbar.UnderlineButton, editor.CutItem, editor.CopyItem, editor.PasteItem })
        {
            Call(item, "RaiseClick");
        }
        documentField.SetValue(box, shown);
        Assert.Equal(new[] { "Bold", "Italic", "Underline", "Cut", "Copy", "Paste" }, document.Commands);
    }

    private sealed class RecordingDocument : mshtml.HTMLDocument
    {
        public readonly List<string> Commands = new List<string>();
        public mshtml.IHTMLSelectionObject selection { get { return null; } }
        public string designMode { get; set; }
        public string dir { get; set; }
        public bool execCommand(string cmdID, bool showUI, object value) { Commands.Add(cmdID); return true; }
        public bool queryCommandState(string cmdID) { return false; }
        public object queryCommandValue(string cmdID) { return null; }
        public void focus() { }
    }

    private static void Write(BinaryWriter writer, string text)
    {
        writer.Write(text.Length);
        writer.Write(System.Text.Encoding.Unicode.GetBytes(text));
    }

    [Fact]
    public void ReplyInGmailsComposerStoresTheDraftInTheImapDraftsFolder()
    {
        string subject = Put("test@gmail.com", body: "Draft original");
        GAccount gmail = new GAccount { User = "test@gmail.com", PlainPassword = "test" };
        AccountUpdateScheduler scheduler = Start(gmail);
        GNconfig.Data.MailComposer = MailComposer.Gmail;
        scheduler.GetChecker(gmail).SaveToAccount(gmail, true);

        Command(new MailCommandHandler().Reply, Listed(gmail, subject));

        WaitFor(() => FlagsOf("test@gmail.com", "Drafts", "Re: " + subject) != null);
    }

    [Fact]
    public void PipeMessageAndMailtoArgumentOpenTheComposer()
    {
        GenericImapAccount account = ImapAccount();
        Start(account);
        MainApplicationContext context = MainApplicationContext.GetInstance();
        context.SetTrayIcon(NotifierForm.CreateAndShow());
        new MailPipeListener();
        string file = Path.Combine(Path.GetTempPath(), "gnp-report-" + Guid.NewGuid().ToString("N") + ".txt");
        File.WriteAllText(file, "report");
        MemoryStream message = new MemoryStream();
        BinaryWriter writer = new BinaryWriter(message);
        Write(writer, "Piped subject");
        Write(writer, "Piped body");
        writer.Write(2);
        writer.Write((int)ContactItemType.To);
        Write(writer, "to@example.com");
        writer.Write((int)ContactItemType.Cc);
        Write(writer, "cc@example.com");
        writer.Write(1);
        Write(writer, file);
        Write(writer, "report.txt");

        using (System.IO.Pipes.NamedPipeClientStream client = new System.IO.Pipes.NamedPipeClientStream(".", @"\\.\pipe\GmailNotifier" + Environment.UserName, System.IO.Pipes.PipeDirection.Out))
        {
            client.Connect(5000);
            client.Write(message.ToArray(), 0, (int)message.Length);
        }
        WaitFor(() => System.Windows.Forms.Application.OpenForms.OfType<MailComposeForm>().Any());
        MailComposeForm piped = OpenForm<MailComposeForm>();
        Assert.Equal("to@example.com", Field<System.Windows.Forms.TextBox>(piped, "toText").Text);
        Assert.Equal("cc@example.com", Field<System.Windows.Forms.TextBox>(piped, "ccText").Text);
        Assert.Equal("Piped subject", Field<System.Windows.Forms.TextBox>(piped, "subjectText").Text);
        Assert.Equal(file, Field<AttachmentList>(piped, "attachmentList").GetAttachments().Single().StorageFilename);
        Assert.Contains("Piped body", Field<string>(Field<object>(Field<object>(piped, "editor"), "myHtmlBox"), "stringToBeHookedUp"));
        piped.Close();

        Assert.True(context.OpenFileArgument("\"mailto:one@example.com,two@example.com?subject=Hi%20there&bcc=b@example.com\""));
        MailComposeForm mailto = OpenForm<MailComposeForm>();
        Assert.Equal("one@example.com, two@example.com", Field<System.Windows.Forms.TextBox>(mailto, "toText").Text);
        Assert.Equal("b@example.com", Field<System.Windows.Forms.TextBox>(mailto, "bccText").Text);
        Assert.Equal("Hi there", Field<System.Windows.Forms.TextBox>(mailto, "subjectText").Text);
        mailto.Close();

        // a saved mail, its path quoted as Windows passes it, opens in the message window
        string eml = Path.Combine(Path.GetTempPath(), "gnp-" + Guid.NewGuid().ToString("N") + ".eml");
        new MimeMessage(new[] { new MailboxAddress("Sender", "sender@example.com") }, new[] { new MailboxAddress("To", "to@example.com") }, "Saved mail", new TextPart("plain") { Text = "Saved body" }).WriteTo(eml);
        context.OpenFileArgument("\"" + eml + "\"");
        MessageViewForm saved = OpenForm<MessageViewForm>();
        Assert.Equal("Saved mail", saved.Text);
        saved.Close();
        File.Delete(eml);
        MainApplicationContext.SetRestarting(true);
    }

    [Fact]
    public void StartedForAMailtoWithExitAfterRequestTheProgramEndsOnceTheMailIsSent()
    {
        StartTests.NewDataFolder();
        DataFolderManager.Initialize();
        // as in a new process, no service is registered yet
        ClearServices();
        GenericImapAccount account = ImapAccount();
        account.ID = 1;
        account.DisableNotifications = true;
        SendThroughLocalSmtp(account);
        GNconfig.Data = new ConfigData { IsFirstRun = false, MapiExitAfterRequest = true, AutoUpdates = false };
        GNconfig.Data.AccountList.Add(account);
        Assert.True(GNconfig.Save());
        string subject = "mailto-" + Guid.NewGuid().ToString("N");
        string[] args = { "mailto:friend@example.com?subject=" + subject };
        bool sent = false, stillRunning = false;
        DateTime sentAt = DateTime.Now;
        System.Windows.Forms.Timer driver = new System.Windows.Forms.Timer { Interval = 100 };
        driver.Tick += delegate
        {
            MailComposeForm composer = System.Windows.Forms.Application.OpenForms.OfType<MailComposeForm>().FirstOrDefault();
            if (sent && DateTime.Now > sentAt.AddSeconds(10) && !stillRunning)
            {
                stillRunning = true;
                MainApplicationContext.GetInstance().ShutdownApplication();
            }
            if (!sent && composer != null && composer.Visible)
            {
                sent = true;
                sentAt = DateTime.Now;
                composer.BeginInvoke((Action)(() => composer.Controls.OfType<System.Windows.Forms.ToolStrip>().Single().Items[0].PerformClick()));
            }
            // a failure's message box is answered and the composer closed, which ends the program too
            foreach (System.Windows.Forms.Form box in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                box.Close();
                composer.Close();
            }
        };
        driver.Start();
        try
        {
            AppBootstrap.Initialize(args);
            new MainController(false).Run(args);
        }
        finally
        {
            driver.Dispose();
            // the next start in this process begins without the argument
            AppBootstrap.Initialize(new string[0]);
        }
        Assert.False(stillRunning);
        Assert.Equal("friend@example.com", Sent(subject).To.Mailboxes.Single().Address);
        // the background loops stop on the exit flags
        Thread.Sleep(2500);
    }

    [Fact]
    public void PopupActionButtonMenuMarksTheShownMailReadOnTheServerAndADisabledButtonDoesNothing()
    {
        string folder = NewFolder("test@example.com");
        string subject = Put("test@example.com", folder);
        GenericImapAccount account = ImapAccount();
        account.FolderList.Add(new GmailNotifierPro.MailFolder(folder, 1, true));
        AccountUpdateScheduler scheduler = Start(account);
        MainApplicationContext.GetInstance().SetProfileSettings(new MailCommandHandler());
        new ThemeProvider();
        scheduler.GetChecker(account).SaveToAccount(account, true);
        using (NotificationPopup popup = new NotificationPopup())
        {
            popup.ShowItems(new List<ItemInfo> { Listed(account, subject) }, GNconfig.Data.ThemeList[0]);
            PopupView view = Field<PopupView>(popup, "view");
            // the buttons lie above the texts: a click on "v" reaches the button, not the summary under it
            Assert.Same(view.actionButton, view.GetChildAtPoint(view.actionButton.Location + new System.Drawing.Size(7, 7)));
            // the disabled "<" of the first page: Mono hands its click to the view, which leaves the popup open
            Assert.False(view.prevButton.Enabled);
            System.Windows.Forms.Cursor.Position = view.prevButton.PointToScreen(new System.Drawing.Point(7, 7));
            Call(popup, "OnBodyClick", view, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 7, 7, 0));
            Assert.True(popup.Visible);

            view.actionButton.PerformClick();
            Field<System.Windows.Forms.ContextMenuStrip>(view.actionButton, "menu").Items.Cast<System.Windows.Forms.ToolStripItem>()
                .Single(i => i.Text == ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.MarkReadBtn, false)).PerformClick();
            WaitFor(() => FlagsOf("test@example.com", folder, subject) == MessageFlags.Seen);
        }
    }

    [Fact]
    public void ImapListsUnreadOrAllMailAndPopKeepsItsLocalReadList()
    {
        string folder = NewFolder("test@example.com");
        // a mail without a Message-ID header is listed too (the check without bodies reads the headers only)
        string unread = Put("test@example.com", folder, flags: MessageFlags.Flagged, messageId: false);
        string read = Put("test@example.com", folder, flags: MessageFlags.Seen);
        string popSubject = Put("test@example.com");
        GenericImapAccount imap = ImapAccount();
        imap.FolderList.Add(new GmailNotifierPro.MailFolder(folder, 1, true));
        imap.ListMailState = ListMailState.Unread;
        GenericPopAccount pop = PopAccount();
        AccountUpdateScheduler scheduler = Start(imap, pop);
        GNconfig.Data.NoImapBody = true;

        scheduler.GetChecker(imap).SaveToAccount(imap, true);
        Assert.Equal(new[] { unread }, imap.MailData.items.Select(i => i.Title));
        Assert.True(Listed(imap, unread).HasStar);
        imap.ListMailState = ListMailState.All;
        scheduler.GetChecker(imap).SaveToAccount(imap, true);
        Assert.Equal(ItemState.Unread, Listed(imap, unread).State);
        Assert.Equal(ItemState.Read, Listed(imap, read).State);
        Assert.False(Listed(imap, read).HasStar);
        Assert.Equal(1, imap.GetUnreadCount());

        scheduler.GetChecker(pop).SaveToAccount(pop, true);
        Command(new MailCommandHandler().MarkRead, Listed(pop, popSubject));
        scheduler.GetChecker(pop).SaveToAccount(pop, true);
        Assert.Equal(ItemState.Read, Listed(pop, popSubject).State);
        Assert.Contains(Listed(pop, popSubject).ItemID, pop.ReadMailList);
    }

    [Fact]
    public void SmtpTestReportsLoginAndConnectionFailures()
    {
        SmtpSettings settings = new SmtpSettings { UseCustom = true, Hostname = "localhost", Port = 587, ServerAuthType = ConnectionSecurity.Explicit, UseAuth = true };
        MailSender2 sender = new MailSender2();

        Assert.Equal(AuthResult.Ok, sender.TestConnection(settings, AccountType.GenericImap, "test@example.com", "test"));
        Assert.Equal(AuthResult.AuthFailed, sender.TestConnection(settings, AccountType.GenericImap, "test@example.com", "wrong"));
        Assert.Equal(AuthResult.Ok, sender.TestConnection(new SmtpSettings(), AccountType.GmailImap, "test@gmail.com", "test"));
        settings.Port = 1;
        Assert.Equal(AuthResult.ConnectionFailed, sender.TestConnection(settings, AccountType.GenericImap, "test@example.com", "test"));
    }
}
