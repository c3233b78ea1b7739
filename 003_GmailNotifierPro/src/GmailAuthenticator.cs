// Google OAuth 2 for one scope: requests are signed with the account's stored tokens (refreshed when expired at accounts.google.com); without tokens the sign-in window's code is exchanged for them.
using System;
using System.Net;
using System.Windows.Forms;
using BelroRia;
using DotNetOpenAuth.OAuth2;
using Google;
using Google.Apis.Authentication;
using Google.Apis.Authentication.OAuth2;
using GmailNotifierPro;

internal sealed class GmailAuthenticator
{
    private const string ClientId = "YOUR_CLIENT_ID";
    private const string ClientSecret = "YOUR_CLIENT_SECRET";
    private static readonly Uri Callback = new Uri("http://localhost");
    private readonly AuthFlowController authFlow;

    public GmailAuthenticator(string scope)
    {
        authFlow = new AuthFlowController(new ConnectionAuthorizer(scope));
    }

    // interactive: sign in through the window when the account has no tokens (always so on the UI thread).
    public IAuthenticator CreateAuthenticator(PasswordAccount account, bool interactive)
    {
        return new OAuth2Authenticator<PasswordOAuthClient>(CreateClient(account, interactive), GetAuthorization);
    }

    public ConnectionState LoadAuthState(PasswordAccount account, bool interactive)
    {
        IOAuthTokens code = (IOAuthTokens)account;
        ConnectionState state = ConnectionState.Ready;
        if (string.IsNullOrEmpty(code.AuthorizationCode))
        {
            state = authFlow.RunAuthorization(interactive, account);
        }
        if (state == ConnectionState.Ready)
        {
            if (string.IsNullOrEmpty(code.AuthorizationCode))
            {
                return ConnectionState.ConnectionFailure;
            }
            try
            {
                PasswordOAuthClient client = CreateClient(account, interactive);
                client.ApplyAuthorizationState(client.ProcessUserAuthorization(code.AuthorizationCode, new AuthorizationState { Callback = Callback }));
                code.AuthorizationCode = null;
            }
            catch (WebException ex)
            {
                Logger.LogException(ex, false, "Google token exchange " + account);
                state = ConnectionState.ConnectionFailure;
            }
        }
        return state;
    }

    private static PasswordOAuthClient CreateClient(PasswordAccount account, bool interactive)
    {
        PasswordOAuthClient client = new PasswordOAuthClient(GoogleAuthenticationServer.Description, account, interactive);
        client.ClientIdentifier = ClientId;
        client.ClientSecret = ClientSecret;
        return client;
    }

    private IAuthorizationState GetAuthorization(PasswordOAuthClient client)
    {
        IExpiringOAuthTokens tokens = client.GetMailAccount();
        if (string.IsNullOrEmpty(tokens.AccessToken) && string.IsNullOrEmpty(tokens.RefreshToken)
            && LoadAuthState(client.GetAccount(), client.IsEnabled() || Application.MessageLoop) != ConnectionState.Ready)
        {
            throw new GoogleApiRequestException("Not signed in: " + authFlow.GetStatusMessage(), null);
        }
        AuthorizationState state = new AuthorizationState
        {
            Callback = Callback,
            AccessToken = tokens.AccessToken,
            RefreshToken = tokens.RefreshToken,
            AccessTokenExpirationUtc = tokens.AccessTokenExpirationUtc,
            AccessTokenIssueDateUtc = tokens.AccessTokenIssueDateUtc
        };
        bool expired = string.IsNullOrEmpty(state.AccessToken)
            || (state.AccessTokenExpirationUtc.HasValue && state.AccessTokenExpirationUtc.Value <= DateTime.UtcNow.AddMinutes(1));
        if (expired && !string.IsNullOrEmpty(state.RefreshToken))
        {
            client.RefreshAuthorization(state);
            client.ApplyAuthorizationState(state);
        }
        return state;
    }
}
