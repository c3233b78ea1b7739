/*
 * Starts a Facebook sign-in for an account by building a login URL from fixed parameters and
 * opening it in a login form. Before a refresh, it copies the access token and expiry from that
 * form onto the account. The connection state and the login form are static, so every instance
 * shares them. GetAccountCheckResult must run before OnBeforeRefresh so that the account and the
 * form are set.
 */
using BelroRia;
using System;
using System.Collections.Generic;
using Facebook;
using GmailNotifierPro;

internal sealed class FacebookAuthenticator : ViewHostBase
{
    private static ConnectionState _reply;
    private FacebookAccount _acc;
    private Facebook.FacebookClient _fbClient = new Facebook.FacebookClient();

    private static FacebookLoginForm _login = null;

    public override ConnectionState GetHostState()
    {
        return _reply;
    }
    public override void SetHostState(ConnectionState arg)
    {
        _reply = arg;
    }
    public override IStatusProvider GetHostView()
    {
        return _login;
    }
    public override void SetHostView(IStatusProvider arg)
    {
        _login = arg as FacebookLoginForm;
    }

    /// <summary>
    /// Always returns Refused, even when building the URL or opening the form throws, because the
    /// exception is logged and not passed on.
    /// </summary>
    public override AuthResult GetAccountCheckResult(Account account)
    {
        AuthResult serviceResult = AuthResult.Refused;

        _acc = account as FacebookAccount;

        try
        {
            var parameters = new Dictionary<string, object>();
            parameters.Add(StringDecoder.Decode(-870391104), StringDecoder.Decode(-870391056));
            parameters.Add(StringDecoder.Decode(-870391062), StringDecoder.Decode(-870391015));
            parameters.Add(StringDecoder.Decode(-870390953), StringDecoder.Decode(-870390965));
            parameters.Add(StringDecoder.Decode(-870390921), StringDecoder.Decode(-870390943));
            parameters.Add(StringDecoder.Decode(-870390931), StringDecoder.Decode(-870390887));

            Uri loginUrl = _fbClient.GetLoginUrl(parameters);
            // Replaces the shared form, so this call or a later SetHostView decides which form
            // OnBeforeRefresh reads.
            _login = new FacebookLoginForm();
            _login.Show();
            _login.NavigateTo(loginUrl.AbsoluteUri);

            serviceResult = AuthResult.Refused; // filled in asynchronously when the login form completes
        }
        catch (Exception ex)
        {
            BelroRia.Logger.LogException(ex, true, null);
        }

        return serviceResult;
    }

    public override void OnBeforeRefresh()
    {
        _acc.AccessToken = _login.GetAccessToken();
        _acc.AccessTokenExpires = _login.GetTokenExpiry();
    }
}
