/*
 * Wraps a Rebex network session together with its mail account and ties a connection slot in the
 * notification queue to the holder's lifetime. The constructor acquires the slot for the account,
 * and Dispose releases it, passing the keep-session flag that callers can set beforehand.
 */
using System;
using HtmlAgilityPack;
using BelroRia;
using System.Web;
using GmailNotifierPro;

sealed class SessionHolder<T> : IDisposable
    where T : Rebex.Net.NetworkSession
{
    bool disposed;
    private T session;
    private MailAccount storedAccount;
    private bool keepSession;

    public SessionHolder(MailAccount account, T session)
    {
        SetAccount(account);
        SetSession(session);
        MainApplicationContext.GetInstance().GetNotificationQueue().AcquireConnection(account);
        SetKeepSession(false);
    }

    public T GetSession()
    {
        return session;
    }

    public void SetSession(T value)
    {
        session = value;
    }

    public MailAccount GetAccount()
    {
        return storedAccount;
    }

    public void SetAccount(MailAccount value)
    {
        storedAccount = value;
    }

    public bool GetKeepSession()
    {
        return keepSession;
    }

    public void SetKeepSession(bool value)
    {
        keepSession = value;
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    private void Dispose(bool disposing)
    {
        if (!this.disposed)
        {
            if (disposing)
            {
                // Runs only on the first explicit Dispose; the flag tells the queue whether to
                // keep the session.
                MainApplicationContext.GetInstance().GetNotificationQueue().ReleaseConnection(GetAccount(), GetKeepSession());
            }
        }
        disposed = true;
    }
}
