// Drives a login handler: shows its sign-in window (on the UI thread), waits until the window is done or closed, then lets the handler store the result.
using System;
using System.Threading;
using System.Windows.Forms;
using GmailNotifierPro;

internal sealed class AuthFlowController
{
    private readonly ViewHostBase host;
    private string statusMessage;

    public AuthFlowController(ViewHostBase host)
    {
        this.host = host;
    }

    public string GetStatusMessage()
    {
        return statusMessage;
    }

    // Without the user (interactive false) no window opens: the account needs a sign-in.
    public ConnectionState RunAuthorization(bool interactive, Account account)
    {
        if (host.GetHostView() != null)
        {
            statusMessage = "A sign-in window is open";
            return ConnectionState.WaitingUserAuth;
        }
        if (!interactive)
        {
            statusMessage = "Sign-in required";
            host.SetHostState(ConnectionState.ConnectionFailure);
            return ConnectionState.ConnectionFailure;
        }
        if (!Application.MessageLoop && Application.OpenForms.Count > 0)
        {
            return (ConnectionState)Application.OpenForms[0].Invoke(new Func<ConnectionState>(() => RunAuthorization(true, account)));
        }

        ConnectionState state = ConnectionState.ConnectionFailure;
        AuthResult opened = host.GetAccountCheckResult(account);
        IStatusProvider view = host.GetHostView();
        statusMessage = opened.ToString();
        if (view != null)
        {
            host.SetHostState(ConnectionState.WaitingUserAuth);
            while (!view.IsLoginComplete())
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            if (view.IsBusy())
            {
                statusMessage = "Sign-in cancelled";
            }
            else
            {
                host.OnBeforeRefresh();
                state = ConnectionState.Ready;
            }
            Form window = view as Form;
            if (window != null && !window.IsDisposed)
            {
                window.Close();
            }
            host.SetHostView(null);
        }
        host.SetHostState(state);
        return state;
    }
}
