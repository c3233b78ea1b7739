/*
 * Starts OAuth consent for an account in a login window and later hands the authorization code
 * from that window to the account's tokens. The host state and login form are static, so every
 * instance shares them. GetAccountCheckResult must run before OnBeforeRefresh, because
 * OnBeforeRefresh reads both tokens and loginForm.
 */
using System;
using System.Windows.Forms;
using System.Web;

using BelroRia;
using GmailNotifierPro;

internal sealed class ConnectionAuthorizer : ViewHostBase
{
    private static ConnectionState hostState;
    private static AccountLoginForm loginForm = null;
    private IOAuthTokens tokens;
    private string oauthScopes;

    public ConnectionAuthorizer(string oauthScopes)
    {
        this.oauthScopes = oauthScopes;
    }

    public override ConnectionState GetHostState()
    {
        return hostState;
    }

    public override void SetHostState(ConnectionState state)
    {
        hostState = state;
    }

    public override IStatusProvider GetHostView()
    {
        return loginForm;
    }

    public override void SetHostView(IStatusProvider view)
    {
        loginForm = view as AccountLoginForm;
    }

    public override AuthResult GetAccountCheckResult(Account account)
    {
        AuthResult ret = AuthResult.ConfigError;
        this.tokens = account as IOAuthTokens;

        try
        {
            const string format = "https://accounts.google.com/o/oauth2/auth?approval_prompt=force&access_type=offline" +
                "&client_id={0}&scope={1}&response_type={2}&redirect_uri={3}";

            // The request asks for offline access and forces the approval prompt. The redirect
            // value is URL-encoded because it sits inside the query string.
            Uri uri = new Uri(String.Format(format, "YOUR_CLIENT_ID", this.oauthScopes, "code", HttpUtility.UrlEncode("http://localhost")));

            loginForm = new AccountLoginForm(account as PasswordAccount);
            loginForm.Show();

            // Open form of user consent
            loginForm.NavigateTo(uri.AbsoluteUri);

            // Success here only means the consent page was opened; the code itself is collected
            // later.
            ret = AuthResult.Success;
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
        }

        return ret;
    }

    public override void OnBeforeRefresh()
    {
        this.tokens.AuthorizationCode = loginForm.GetAuthCode();
    }
}
