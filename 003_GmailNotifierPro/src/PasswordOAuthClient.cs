/*
 * Wraps a native-application OAuth2 client around a password account and copies the tokens of an
 * authorization state onto that account through its expiring-token interface. The account and an
 * enabled flag are fixed at construction through private setters; callers read them back through
 * GetAccount and IsEnabled.
 */
using DotNetOpenAuth.OAuth2;
using Google.Apis.Authentication.OAuth2.DotNetOpenAuth;
using GmailNotifierPro;

internal sealed class PasswordOAuthClient : NativeApplicationClient
{
    private PasswordAccount account;
    private bool enabled;

    public PasswordOAuthClient(AuthorizationServerDescription serverDescription, PasswordAccount account, bool enabled)
        : base(serverDescription)
    {
        SetAccount(account);
        SetEnabled(enabled);
    }

    public PasswordAccount GetAccount()
    {
        return account;
    }

    private void SetAccount(PasswordAccount value)
    {
        account = value;
    }

    public bool IsEnabled()
    {
        return enabled;
    }

    private void SetEnabled(bool value)
    {
        enabled = value;
    }

    /// <summary>
    /// The as cast yields null when the account does not implement IExpiringOAuthTokens, so
    /// ApplyAuthorizationState would then throw on its first write.
    /// </summary>
    public IExpiringOAuthTokens GetMailAccount()
    {
        return GetAccount() as IExpiringOAuthTokens;
    }

    /// <summary>
    /// Each of the four writes resolves the account again through GetMailAccount; state must not be
    /// null.
    /// </summary>
    public void ApplyAuthorizationState(IAuthorizationState state)
    {
        GetMailAccount().AccessToken = state.AccessToken;
        GetMailAccount().RefreshToken = state.RefreshToken;
        GetMailAccount().AccessTokenExpirationUtc = state.AccessTokenExpirationUtc;
        GetMailAccount().AccessTokenIssueDateUtc = state.AccessTokenIssueDateUtc;
    }
}
