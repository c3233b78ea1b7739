/*
 * Checks a Twitter account and publishes its timeline to the account manager, and tests whether an
 * account's credentials can be made to work. Both paths first validate the stored access token and
 * secret. When that fails for a reason other than a rejected authorization, they run SyncAccount
 * and proceed on its outcome. SaveToAccount reports status and items through ApplyProviderUpdate,
 * while TestConnection only returns a result.
 */
using System;
using BelroRia;
using GmailNotifierPro;

// Twitter Account
internal sealed class TwitterAccountHandler : AccountEditorBase
{
    private AccountManager accountManager;
    private TwitterFeedService twitterService = new TwitterFeedService();

    public TwitterAccountHandler()
    {
        accountManager = MainApplicationContext.GetInstance().GetAlertManager();
    }

    public override void SaveToAccount(Account account, bool interactive)
    {
        // Non-Twitter accounts are ignored and no update is sent for them.
        if (account as TwitterAccount != null)
        {
            TwitterAccount twitterAccount = (TwitterAccount)account;

            try
            {
                Logger.LogInfo("Checking Twitter " + account.ToString());

                AccountItems accountItems = new AccountItems(account);
                ConnectionStatus2 returnValue = new ConnectionStatus2();

                // This stays Ready unless SyncAccount runs, so a plain credential success or an
                // authorization error still sends an update below.
                ConnectionState authType = ConnectionState.Ready;

                try
                {
                    ConnectionStatus config = new ConnectionStatus();
                    bool authenticated = false;
                    AuthResult ret = twitterService.ValidateCredentials(twitterAccount.AccessToken, twitterAccount.AccessTokenSecret);
                    if (ret == AuthResult.AuthorizationError)   // The Authorization is invalid
                    {                     
                        config.SetStatus(AuthResult.AuthorizationError);
                    }
                    else
                    {
                        authenticated = ret == AuthResult.Success;
                        if (!authenticated)
                        {
                            // Here the sync is called with false, unlike TestConnection, which
                            // passes true. The account counts as authenticated only if the sync
                            // returns Ready.
                            authType = twitterService.SyncAccount(twitterAccount, false);
                            authenticated = authType == ConnectionState.Ready;
                        }

                        if (authenticated)
                        {
                            accountItems.items = twitterService.FetchTimelineItems(twitterAccount, out config);
                            // Sorts newest first: comparing i2 to i1 reverses the order, so an
                            // item issued later lands before an earlier one.
                            accountItems.items.Sort(delegate(ItemInfo i1, ItemInfo i2) { return (i2 as MailItemInfo).Issued.CompareTo((i1 as MailItemInfo).Issued); });
                        }
                        else if (authType == ConnectionState.ConnectionFailure)
                        {
                            // Example: validation fails and the sync returns ConnectionFailure, so
                            // the status becomes AuthorizationError and no items are fetched. Any
                            // other non-Ready sync state leaves config unchanged.
                            config.SetStatus(AuthResult.AuthorizationError);
                        }
                    }
                    returnValue.Update(config);
                }
                catch (Exception ex)
                {
                    Logger.LogException(ex);
                    // An exception during the check becomes a ConfigError carrying its message.
                    // The update is still sent unless the sync had reported WaitingUserAuth.
                    returnValue.UpdateStateAndError(AuthResult.ConfigError, ex.Message);
                }

                // Let assume user cancel is not an error, don't perform any anymore as we are just waiting.
                if (authType != ConnectionState.WaitingUserAuth) //User requesting Auth, just wait
                {
                    //fire event
                    accountManager.ApplyProviderUpdate(twitterAccount.ID, returnValue, accountItems);
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, false, "Exception ");
            }
        }
    }

    public override AuthResult TestConnection(Account account)
    {
        AuthResult ret = AuthResult.ConfigError;

        try
        {
            TwitterAccount twitterAccount = account as TwitterAccount;

            // user validate account
            AuthResult check = twitterService.ValidateCredentials(twitterAccount.AccessToken, twitterAccount.AccessTokenSecret);

            bool authenticate = check == AuthResult.Success;
            // A rejected authorization is final here. Only other failures trigger a sync with true
            // and a second validation.
            if (!authenticate && check != AuthResult.AuthorizationError)
            {
                twitterService.SyncAccount(twitterAccount, true);
                authenticate = twitterService.ValidateCredentials(twitterAccount.AccessToken, twitterAccount.AccessTokenSecret) == AuthResult.Success;
            }

            if (authenticate)
            {
                // Every other outcome, including an exception, yields ConfigError.
                ret = AuthResult.Success;
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, false, "Exception register Twitter account");
        }

        return ret;
    }
}
