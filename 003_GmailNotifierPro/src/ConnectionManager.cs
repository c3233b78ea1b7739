/*
 * Keeps one shared IMAP or POP3 session per account connection identifier, creating, reusing and
 * finally closing the Rebex clients behind those sessions. GetImapMailConnection adds the
 * dictionary entry and opens or revalidates the client. AcquireConnection and ReleaseConnection
 * then move the entry's stage counter, which is logged as the reference count, up and down. Once
 * that count reaches zero, a released IMAP session may be parked in a background CheckForUpdates
 * wait whose server notifications and completion callback either restart the wait or queue a mail
 * check. Otherwise CloseMailConnection runs, usually from a 40-second timer that AcquireConnection
 * cancels. The dictionary work in all of these except GetImapMailConnection runs under one static
 * lock.
 */
using System;
using System.Collections.Generic;
using GmailNotifierPro;
using GmailNotifierPro.Properties;
using System.IO;
using System.Xml.Serialization;
using System.Threading;
using BelroRia;

/// <summary>
/// Keeps the mail server connections of the accounts
/// </summary>
internal sealed class ConnectionManager
{
    /// <summary>
    /// Used to look up the account for a session by the session's GetPort value, both while idling
    /// and when a notification arrives.
    /// </summary>
    private AccountManager configManager;
    /// <summary>
    /// Fetched lazily on the first completed idle wait that needs to queue an account check.
    /// </summary>
    private AccountUpdateScheduler mailQueueManager;
    /// <summary>
    /// Accounts whose GetConnectionIdentifier values are equal share one entry, and so share one
    /// client and one stage counter.
    /// </summary>
    private Dictionary<string, MailSession> mailConnectionDictonary =
        new Dictionary<string, MailSession>();

    public ConnectionManager()
    {
        configManager = MainApplicationContext.GetInstance().GetAlertManager();
    }

    /// <summary>
    /// Static, so every ConnectionManager instance serialises on the same lock.
    /// </summary>
    private static object _connectionLockObject = new object();

    /// <summary>
    /// Only counts a user of an entry already created by GetImapMailConnection, and does nothing
    /// for an unknown identifier. Stopping the session's timers cancels any pending 40-second
    /// close, so a session that is in use again is not torn down.
    /// </summary>
    public void AcquireConnection(MailAccount account)
    {
        lock (_connectionLockObject)
        {
            string imapConnectIdentifier = account.GetConnectionIdentifier();
            if (mailConnectionDictonary.ContainsKey(imapConnectIdentifier))
            {
                MailSession con = mailConnectionDictonary[imapConnectIdentifier];
                con.SetStage(con.GetStage() + 1);
                con.GetTransaction().StopAll();
                Logger.LogInfoI("++IMAP connection [" + account.ID +
                    "]. RefCount=" + con.GetStage());
            }
        }
    }

    /// <summary>
    /// Decrements the counter and, once it is zero or below, resets it to 0 and stops pending
    /// timers, then picks one of three endings. A forced release of a non-idling IMAP session with
    /// idle configured starts the idle wait and schedules a close. A non-forced release in that
    /// same case closes at once. Every other case schedules a close for 40000 ms later. For
    /// example, a count of 1 released without force on such an account becomes 0 and disconnects
    /// immediately.
    /// </summary>
    public void ReleaseConnection(MailAccount account, bool force)
    {
        lock (_connectionLockObject)
        {
            string imapConnectIdentifier = account.GetConnectionIdentifier();
            if (mailConnectionDictonary.ContainsKey(imapConnectIdentifier))
            {
                MailSession con = mailConnectionDictonary[imapConnectIdentifier];
                con.SetStage(con.GetStage() - 1);
                Logger.LogInfoI("--IMAP connection [" + account.ID +
                    "]. RefCount=" + con.GetStage());
                if (con.GetStage() <= 0)
                {
                    bool closed = false;

                    if (GNconfig.Data.ImapIdle && !con.IsConnectedState() && 
                        account.GetMailServerType() == MailServerType.IMAP)
                    {
                        if (force)
                        {
                            EnableImapIdle(con);
                        }
                        else
                        {
                            Logger.LogInfoI("Delaying IMAP connection termination: " + account.ID);
                            closed = true;
                        }
                    }
                    // Clamping to 0 keeps an extra release from leaving a negative count that a
                    // later acquire would not bring back above zero.
                    con.SetStage(0);
                    con.GetTransaction().StopAll();
                    if (closed)
                    {
                        CloseMailConnection(account);
                    }
                    else
                    {
                        // wait 40 seconds before terminating the connection.
                        con.GetTransaction().ScheduleOnce<MailAccount>(40000,
                            new TimerScheduler.ValueCallback<MailAccount>(CloseMailConnection), account);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Starts a background CheckForUpdates wait of 900000 ms on an authenticated IMAP client and
    /// marks the session's connected flag, which the rest of this class reads as "idle wait
    /// active". An account with several folders first switches to a fixed folder if another one is
    /// selected. Failures there are only logged. The Notification handler is removed before it is
    /// added, so repeated calls never register it twice.
    /// </summary>
    private void EnableImapIdle(MailSession con)
    {
        if (con.GetImap() != null)
        {
            if (!con.GetImap().IsAuthenticated)
            {
                Logger.LogInfo(StringDecoder.Decode(-870393375) + con.GetPort());
                return;
            }
            con.SetConnected(true);
            try
            {
                AdvMailAccount account = configManager.GetAccount(con.GetPort()) as AdvMailAccount;
                if (account != null && account.HasMultiFolders() &&
                    !StringDecoder.Decode(-870388887).Equals(con.GetImap().CurrentFolder.Name,
                        StringComparison.InvariantCultureIgnoreCase))
                {
                    con.GetImap().SelectFolder(StringDecoder.Decode(-870388887));
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true, StringDecoder.Decode(-870392262));
            }
            Logger.LogInfo(StringDecoder.Decode(-870392240) + con.GetPort());
            try
            {
                con.SetPendingResult(con.GetImap().BeginCheckForUpdates(900000,
                    new AsyncCallback(IdleCheckCompleted), con));
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true, StringDecoder.Decode(-870392243));
            }
            con.GetImap().Notification -= new Rebex.Net.ImapNotificationEventHandler(Notification);
            con.GetImap().Notification += new Rebex.Net.ImapNotificationEventHandler(Notification);
        }
    }

    /// <summary>
    /// Completion callback for the idle wait. It clears the authenticated flag that DisableImapIdle
    /// polls, releasing a waiting caller. If the idle flag is still set, no one stopped the wait,
    /// so it simply restarts. If DisableImapIdle set the secure flag through its recheck argument,
    /// it queues a non-forced check of the account instead. Any failure clears both flags, so the
    /// session is no longer treated as idling.
    /// </summary>
    private void IdleCheckCompleted(IAsyncResult result)
    {
        MailSession con = result.AsyncState as MailSession;
        try
        {
            bool inIdle = con.IsConnectedState();
            con.GetImap().EndCheckForUpdates(con.GetPendingResult());
            con.SetAuthenticated(false);
            Logger.LogInfoI(StringDecoder.Decode(-870392076));
            if (inIdle)
            {
                Logger.LogInfoI(StringDecoder.Decode(-870392041));
                EnableImapIdle(con);
            }
            else if (con.IsSecureState())
            {
                AdvMailAccount account = configManager.GetAccount(con.GetPort()) as AdvMailAccount;
                if (mailQueueManager == null)
                {
                    mailQueueManager = MainApplicationContext.GetInstance().GetPopupNotifier();
                }
                if (account != null)
                {
                    mailQueueManager.QueueCheck(account, false);
                }
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, true, StringDecoder.Decode(-870392054));
            if (con != null)
            {
                con.SetConnected(false);
                con.SetAuthenticated(false);
            }
        }
    }

    /// <summary>
    /// Stops the idle wait: it detaches the notification handler, clears the idle flag and records
    /// whether the completion callback should queue a recheck. It sets the authenticated flag as a
    /// marker and then aborts the client. With wait set, it polls every 200 ms, at most 50 times
    /// (about 10 seconds), until IdleCheckCompleted clears that marker.
    /// </summary>
    private void DisableImapIdle(MailSession con, bool recheck, bool wait)
    {
        if (con.GetImap() != null)
        {
            con.GetImap().Notification -= new Rebex.Net.ImapNotificationEventHandler(Notification);
            con.SetConnected(false);
            Logger.LogInfo("Disabling IMAP IDLE for: "
                + con.GetPort());
            try
            {
                con.SetSecure(recheck);
                con.SetAuthenticated(true);
                con.GetImap().Abort();
                if (wait)
                {
                    for (int i = 0; i < 50; i++)
                    {
                        if (!con.IsAuthenticatedState())
                        {
                            break;
                        }
                        else
                        {
                            Thread.Sleep(200);
                        }
                    }
                }
                Logger.LogInfoI("Disabled IMAP IDLE for: "
                    + con.GetPort());
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true, null);
            }
        }
    }

    /// <summary>
    /// Handles new or missing message notifications from an idling IMAP client. The sending client
    /// is matched by reference against each session's client. If no account is found for the
    /// session, idling stops without a recheck. If the notified number differs from the account's
    /// ImapFolderCount, or a message went missing, idling stops with a recheck and a close is
    /// scheduled in 40 s. For example, a count of 12 with a notified number of 13 triggers the
    /// recheck.
    /// </summary>
    void Notification(object sender, Rebex.Net.ImapNotificationEventArgs e)
    {
        int sender_count;
        // This lock statement has no braces, so it guards the whole try/catch below, including the
        // scan of the dictionary.
        lock (_connectionLockObject)
        try{
            Rebex.Net.Imap imapSender = sender as Rebex.Net.Imap;
            if (imapSender == null)
            {
                return;
            }

            sender_count = e.Number;
            if (e.Notification == Rebex.Net.ImapNotification.New
                || e.Notification == Rebex.Net.ImapNotification.Missing)
            {

                MailSession smon = null;
                foreach (KeyValuePair<string, MailSession> item in mailConnectionDictonary)
                {
                    if (item.Value.GetSession() == imapSender)
                    {
                        smon = item.Value;
                        break;
                    }
                }
                if (smon != null)
                {
                    AdvMailAccount account =
                        this.configManager.GetAccount(smon.GetPort()) as AdvMailAccount;
                    object[] p = { "IMAP change notification: " + smon.GetPort(),
                                   " sender: ", sender_count };
                    Logger.LogInfoI(string.Concat(p));
                    if (account == null)
                    {
                        DisableImapIdle(smon, false, false);
                    }
                    else if (account != null)
                    {
                        if (account.ImapFolderCount != sender_count ||
                            e.Notification == Rebex.Net.ImapNotification.Missing)
                        {
                            smon.GetTransaction().StopAll();
                            smon.GetTransaction().ScheduleOnce<MailAccount>(40000,
                                 new TimerScheduler.ValueCallback<MailAccount>(CloseMailConnection), account);
                            // wait is false, so the handler returns under the lock without polling
                            // for the completion callback.
                            DisableImapIdle(smon, true, false);
                        }
                    }
                }
            }
        }
        catch (System.Exception ex)
        {
            Logger.LogException(ex, true, null);
        }
    }

    /// <summary>
    /// Timer target and direct close path. While idle is configured, the account is enabled and the
    /// session is idling, it only reschedules itself for another 40 s, which keeps an idle session
    /// alive indefinitely. Otherwise it disconnects and drops the client, but only when the counter
    /// is zero or less, so a session acquired again meanwhile survives.
    /// </summary>
    private void CloseMailConnection(MailAccount account)
    {
        lock (_connectionLockObject)
        {
            string imapConnectIdentifier = account.GetConnectionIdentifier();
            if (mailConnectionDictonary.ContainsKey(imapConnectIdentifier))
            {
                MailSession con = mailConnectionDictonary[imapConnectIdentifier];
                if (GNconfig.Data.ImapIdle && account.Enabled && con.IsConnectedState())
                {
                    con.GetTransaction().StopAll();
                    con.GetTransaction().ScheduleOnce<MailAccount>(40000,
                        new TimerScheduler.ValueCallback<MailAccount>(CloseMailConnection), account);
                    return;
                }
                object[] p = { StringDecoder.Decode(-870392020), account.ID,
                               "]. RefCount=", con.GetStage() };
                Logger.LogInfo(string.Concat(p));
                if (con.GetStage() <= 0 && con.GetSession() != null)
                {
                    try
                    {
                        con.Disconnect();
                        Logger.LogInfoI("IMAP connection terminated: ");
                    }
                    catch (System.Exception ex)
                    {
                        Logger.LogException(ex, true, null);
                    }
                    con.SetSession(null);
                }
            }
        }
    }

    /// <summary>
    /// Returns the shared client for the account, creating the dictionary entry on first use. An
    /// existing IMAP client has its idle wait stopped, waiting up to about 10 s, before it is
    /// revalidated with CheckConnectionState and CheckForUpdates. A POP3 client is only checked
    /// with CheckConnectionState. If any of this fails, the client is disconnected and discarded,
    /// with errors ignored, and a new one is built. The returned client may not be logged in, so
    /// callers must read conInfo for the outcome.
    /// </summary>
    public Rebex.Net.NetworkSession GetImapMailConnection(MailAccount account, out ConnectionStatus conInfo)
    {
        conInfo = new ConnectionStatus();

        string imapConnectIdentifier = account.GetConnectionIdentifier();
        if (!mailConnectionDictonary.ContainsKey(imapConnectIdentifier))
        {
            MailSession newCon = new MailSession ( account.ID );
            mailConnectionDictonary.Add (imapConnectIdentifier, newCon);
            Logger.LogInfoI("Creating new IMAP idle connection: " + account.ID);
        }
        bool bConnected = false;
        MailSession connection = mailConnectionDictonary[imapConnectIdentifier];
        if(connection.GetSession() != null)
        {
            try
            {
                if (account.GetMailServerType() == MailServerType.IMAP)
                {
                    if (connection.IsConnectedState())
                    {
                        DisableImapIdle(connection, false, true);
                    }
                    connection.GetImap().CheckConnectionState();
                    connection.GetImap().CheckForUpdates();
                }
                else
                {
                    connection.GetPop3().CheckConnectionState();
                }
                object[] p2 = { "Reusing IMAP connection [", account.ID, 
                                  "]. RefCount=", connection.GetStage() };
                Logger.LogInfoI(string.Concat(p2));
                bConnected = true;
                conInfo.Set(AuthResult.Ok, null);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, false, "Error in reusing mail connection");
            }

            // Fail to reuse mail connection.
            if(!bConnected)
            {
                try
                {
                    connection.Disconnect();
                    connection.SetSession(null);
                }
                catch(Exception) { }
            }
        }

        if (!bConnected)
        {
            Logger.LogInfoI("Creating new IMAP connection: " + account.ID);
            try
            {
                // Clears the idle flag so a freshly created client is never treated as idling.
                connection.SetConnected(false);
                if (account.GetMailServerType() == MailServerType.IMAP)
                {
                    connection.SetSession(CreateImapClient(account, out conInfo));
                }
                else
                {
                    connection.SetSession(CreatePopClient(account, out conInfo));
                }
                connection.SetHost(account.User);
                connection.SetUserName(account.PlainPassword);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, false, "Error in creating a new mail connection: " + account.ToString());
                conInfo.Set(AuthResult.ConnectionError, ex.Message);
            }
        }
        return connection.GetSession();
    }
    
    /// <summary>
    /// Opens and logs in an IMAP client, returning it even when that fails, with the result in
    /// conInfo. Known providers use fixed hosts on port 993 with implicit TLS, while GenericImap
    /// takes its server, port, security and credentials from its settings. A failed Yahoo login is
    /// retried once on a new client after a 2-second pause. Failures while authenticated map to
    /// CannotListFolders, and every other failure, including a failed connect, maps to
    /// PasswordError.
    /// </summary>
    public Rebex.Net.Imap CreateImapClient(
        MailAccount account, out ConnectionStatus conInfo)
    {
        Rebex.Net.Imap imap = new Rebex.Net.Imap();
        conInfo = new ConnectionStatus();

        IncomingServerSettings serverSettings = null;

        try
        {
            // A debug-level Rebex log file is written only at the MostVerbose log level.
            if (GNconfig.Data.LogLevel == BelroRia.LogLevel.MostVerbose)
            {
                imap.LogWriter = new Rebex.FileLogWriter(
                    System.IO.Path.Combine(DataFolderManager.GetLogFolder(),"rbx_imap.log"),
                    Rebex.LogLevel.Debug);
            }

            // Proxy settings are applied through a ref to the client's own proxy object.
            Rebex.Net.Proxy proxy = imap.Proxy;
            ProxyHelper.ApplyProxySettings(ref proxy);

            Rebex.Net.TlsParameters tlsParameters = new Rebex.Net.TlsParameters();
            tlsParameters.CertificateVerifier = Rebex.Net.CertificateVerifier.Default;

            if (account.AccountType == AccountType.GmailImap)
            {
                imap.Connect("imap.gmail.com", 993, tlsParameters,
                    Rebex.Net.ImapSecurity.Implicit);
            }
            else if (account.AccountType == AccountType.YahooMail)
            {
                imap.Connect("imap.mail.yahoo.com", 993, tlsParameters,
                    Rebex.Net.ImapSecurity.Implicit);
            }
            else if (account.AccountType == AccountType.Outlook)
            {
                imap.Connect("imap-mail.outlook.com", 993, tlsParameters,
                    Rebex.Net.ImapSecurity.Implicit);
            }
            else if (account.AccountType == AccountType.GenericImap)
            {
                GenericImapAccount genericAccount = account as GenericImapAccount;
                serverSettings = genericAccount.IncomingServerSettings;

                imap.Connect(serverSettings.Server, serverSettings.Port,
                    tlsParameters, ConvertToRebexImapAuthType(serverSettings.ServerAuthType));
            }
            
            try
            {
                if (account.AccountType == AccountType.GenericImap)
                {
                    imap.Login(serverSettings.Username, serverSettings.PlainPassword);
                }
                else
                {
                    imap.Login(account.User, account.PlainPassword);                        
                }
            }
            catch(System.Exception)
            {
                if (account.AccountType == AccountType.YahooMail)
                {
                    imap.Dispose();
                    Thread.Sleep(2000);
                    imap = new Rebex.Net.Imap();
                    imap.Connect("imap.mail.yahoo.com", 993, tlsParameters,
                        Rebex.Net.ImapSecurity.Implicit);
                    imap.Login(account.User, account.PlainPassword);
                }
                else
                {
                    // Rethrowing sends non-Yahoo login failures to the outer catch, which sets the
                    // error result.
                    throw;
                }
            }

            conInfo.Set(AuthResult.Ok, null);
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, false, "Unable to create IMAP connection: " + account.ToString());
            if (imap.State == Rebex.Net.ImapState.Authenticated)
            {
                conInfo.Set(AuthResult.CannotListFolders, ex.Message);
            }
            else
            {
                conInfo.Set(AuthResult.PasswordError, ex.Message);
            }
        }
        return imap;
    }

    /// <summary>
    /// POP3 counterpart of CreateImapClient: Hotmail uses a fixed host on port 995 with implicit
    /// TLS, and GenericPop uses its stored settings. There is no login retry. The same State check
    /// splits failures into CannotListFolders and PasswordError.
    /// </summary>
    public Rebex.Net.Pop3 CreatePopClient(MailAccount account, out ConnectionStatus conInfo)
    {
        Rebex.Net.Pop3 pop3 = new Rebex.Net.Pop3();
        conInfo = new ConnectionStatus();

        IncomingServerSettings serverSettings = null;

        try
        {
            if (GNconfig.Data.LogLevel == BelroRia.LogLevel.MostVerbose)
            {
                pop3.LogWriter = new Rebex.FileLogWriter(
                    System.IO.Path.Combine(DataFolderManager.GetLogFolder(),"rbx_pop3.log"),
                    Rebex.LogLevel.Debug);
            }

            Rebex.Net.Proxy proxy = pop3.Proxy;
            ProxyHelper.ApplyProxySettings(ref proxy);

            Rebex.Net.TlsParameters tlsParameters = new Rebex.Net.TlsParameters();
            tlsParameters.CertificateVerifier = Rebex.Net.CertificateVerifier.Default;

            if (account.AccountType == AccountType.Hotmail)
            {
                pop3.Connect("pop3.live.com", 995, tlsParameters,
                    Rebex.Net.Pop3Security.Implicit);
                pop3.Login(account.User, account.PlainPassword);
            }
            else if (account.AccountType == AccountType.GenericPop)
            {
                GenericPopAccount genericAccount = account as GenericPopAccount;
                serverSettings = genericAccount.IncomingServerSettings;

                pop3.Connect(serverSettings.Server, serverSettings.Port,
                    tlsParameters, ConvertToRebexPop3AuthType(serverSettings.ServerAuthType));
                pop3.Login(serverSettings.Username, serverSettings.PlainPassword);
            }

            conInfo.Set(AuthResult.Ok, null);
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, false, "Unable to create POP3 connection: " + account.ToString());
            if (pop3.State == Rebex.Net.Pop3State.Authenticated)
            {
                conInfo.Set(AuthResult.CannotListFolders, ex.Message);
            }
            else
            {
                conInfo.Set(AuthResult.PasswordError, ex.Message);
            }
        }
        return pop3;
    }

    /// <summary>
    /// Maps ImplicitTlsSsl to Implicit and ExplicitTls to Explicit. Any other value, including ones
    /// added to the enum later, falls back to Unsecure.
    /// </summary>
    private Rebex.Net.ImapSecurity ConvertToRebexImapAuthType(ConnectionSecurity type)
    {
        Rebex.Net.ImapSecurity authType = Rebex.Net.ImapSecurity.Unsecure;
        if (type == ConnectionSecurity.ImplicitTlsSsl)
        {
            authType = Rebex.Net.ImapSecurity.Implicit;
        }
        else if (type == ConnectionSecurity.ExplicitTls)
        {
            authType = Rebex.Net.ImapSecurity.Explicit;
        }
        return authType;
    }

    /// <summary>
    /// Same mapping as the IMAP variant, with Unsecure as the fallback for every other value.
    /// </summary>
    private Rebex.Net.Pop3Security ConvertToRebexPop3AuthType(ConnectionSecurity type)
    {
        Rebex.Net.Pop3Security authType = Rebex.Net.Pop3Security.Unsecure;
        if (type == ConnectionSecurity.ImplicitTlsSsl)
        {
            authType = Rebex.Net.Pop3Security.Implicit;
        }
        else if (type == ConnectionSecurity.ExplicitTls)
        {
            authType = Rebex.Net.Pop3Security.Explicit;
        }
        return authType;
    }
}
