/*
 * Runs a browser-based login for a Feedly account. The account check builds a URL from decoded
 * text and two URL-encoded values, opens a login form at it, and reports that a code is awaited.
 * Before a refresh, the token read from that form is stored as the account's code. The host state
 * and the form are static, so every handler instance shares them.
 */
using System;
using System.Web;
using BelroRia;
using GmailNotifierPro;

internal sealed class FeedlyLoginHandler : ViewHostBase
{
    private static ConnectionState s_State;
    private static LoginBrowserForm s_LoginForm = null;
    private FeedlyAccount m_Account;

    public FeedlyLoginHandler()
    {
    }

    public override ConnectionState GetHostState()
    {
        return s_State;
    }

    public override void SetHostState(ConnectionState state)
    {
        s_State = state;
    }

    public override IStatusProvider GetHostView()
    {
        return s_LoginForm;
    }

    public override void SetHostView(IStatusProvider view)
    {
        s_LoginForm = view as LoginBrowserForm;
    }

    public override AuthResult GetAccountCheckResult(Account account)
    {
        AuthResult result = AuthResult.Error;
        m_Account = account as FeedlyAccount;

        try
        {
            Uri uri = new Uri(string.Format(StringDecoder.Decode(-870390873)
                , StringDecoder.Decode(-870391794)
                , HttpUtility.UrlEncode(StringDecoder.Decode(-870391774))
                , HttpUtility.UrlEncode(StringDecoder.Decode(-870391689))));

            s_LoginForm = new LoginBrowserForm();
            s_LoginForm.Show();
            s_LoginForm.NavigateTo(uri.AbsoluteUri);

            // This line is reached only if the form was created, shown and navigated; any
            // exception is logged and Error is returned.
            result = AuthResult.WaitingCode;
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, true, null);
        }

        return result;
    }

    public override void OnBeforeRefresh()
    {
        // GetAccountCheckResult must run first, because it sets both m_Account and the form.
        m_Account.Code = s_LoginForm.GetToken();
    }
}
