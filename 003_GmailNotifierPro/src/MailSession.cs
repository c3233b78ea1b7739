/*
 * Holds the state of one IMAP or POP3 connection: a session object, a timer scheduler, two
 * strings, three flags, two integers and a pending asynchronous result, each behind a plain getter
 * and setter. Disconnect closes and disposes the session through whichever protocol type it is.
 */
using System;
using Rebex;
using Rebex.Net;
using Rebex.Security.Certificates;

internal sealed class MailSession
{
    private int retry_count;
    private TimerScheduler current_item;
    private NetworkSession network_session;
    private string account_name;
    private string account_password;
    private bool subscribed_only;
    private bool suppress_interactive_logon;
    private bool suppress_certificate_event;
    private int last_validation_error;
    private IAsyncResult async_result;

    /// <summary>
    /// The constructor argument is stored through SetPort, so GetPort returns it. GetStage starts
    /// at 0, and a new scheduler is attached.
    /// </summary>
    public MailSession(int local_retry_count)
    {
        this.SetStage(0);
        this.SetPort(local_retry_count);
        this.SetTransaction(new TimerScheduler());
    }

    public int GetStage()
    {
        return this.retry_count;
    }

    public void SetStage(int local_retry_count)
    {
        this.retry_count = local_retry_count;
    }

    public TimerScheduler GetTransaction()
    {
        return this.current_item;
    }

    public void SetTransaction(TimerScheduler local_current_item)
    {
        this.current_item = local_current_item;
    }

    public NetworkSession GetSession()
    {
        return this.network_session;
    }

    public void SetSession(NetworkSession local_network_session)
    {
        this.network_session = local_network_session;
    }

    public string GetHost()
    {
        return this.account_name;
    }

    public void SetHost(string local_account_name)
    {
        this.account_name = local_account_name;
    }

    public string GetUserName()
    {
        return this.account_password;
    }

    public void SetUserName(string local_account_password)
    {
        this.account_password = local_account_password;
    }

    public bool IsConnectedState()
    {
        return this.subscribed_only;
    }

    public void SetConnected(bool local_subscribed_only)
    {
        this.subscribed_only = local_subscribed_only;
    }

    public bool IsAuthenticatedState()
    {
        return this.suppress_interactive_logon;
    }

    public void SetAuthenticated(bool local_suppress_interactive_logon)
    {
        this.suppress_interactive_logon = local_suppress_interactive_logon;
    }

    public bool IsSecureState()
    {
        return this.suppress_certificate_event;
    }

    public void SetSecure(bool local_suppress_certificate_event)
    {
        this.suppress_certificate_event = local_suppress_certificate_event;
    }

    public int GetPort()
    {
        return this.last_validation_error;
    }

    public void SetPort(int local_last_validation_error)
    {
        this.last_validation_error = local_last_validation_error;
    }

    /// <summary>
    /// Returns null when the session is not an Imap, including when no session is set. GetPop3
    /// works the same way for Pop3.
    /// </summary>
    public Imap GetImap()
    {
        return this.GetSession() as Imap;
    }

    public Pop3 GetPop3()
    {
        return this.GetSession() as Pop3;
    }

    public IAsyncResult GetPendingResult()
    {
        return this.async_result;
    }

    /// <summary>
    /// Keeps the result of an operation in progress so that it can be fetched later through
    /// GetPendingResult.
    /// </summary>
    public void SetPendingResult(IAsyncResult local_async_result)
    {
        this.async_result = local_async_result;
    }

    /// <summary>
    /// Only one of the two branches can run, since a session cannot be both an Imap and a Pop3;
    /// with no session set, nothing happens.
    /// </summary>
    public void Disconnect()
    {
        Imap _imap = this.GetImap();
        Pop3 _pop = this.GetPop3();
        if (_imap != null)
        {
            // Disconnect runs before Dispose so the server connection is closed before the
            // object's resources are released.
            _imap.Disconnect();
            _imap.Dispose();
        }
        if (_pop != null)
        {
            _pop.Disconnect();
            _pop.Dispose();
        }
    }
}
