/*
 * Checks a Facebook account on a throttled timer. It validates the stored access token and, when
 * needed, refreshes it, then fetches items, sorts them newest first and hands status and items to
 * the AccountManager. TestConnection runs a similar validate, refresh and revalidate cycle and
 * returns the result instead of publishing it. QueueNotification puts mark requests on the session
 * ActionQueue, and ProcessNotification later carries them out. It marks items read on the notifier
 * and in the account's ReadItemList. The single _fbs instance is shared by all of these calls, and
 * its token is reset at the start of each check.
 */
using System;
using GmailNotifierPro;

internal sealed class FacebookAccountChecker : AccountEditorBase
{
    private AccountManager _accountManager;
    FacebookNotifier _fbs = new FacebookNotifier();
    /// <summary>
    /// Gates SaveToAccount: a check runs only when IsElapsed reports true.
    /// </summary>
    IntervalTimer _wt = new IntervalTimer(8, 0);

    public FacebookAccountChecker()
    {
        _accountManager = MainApplicationContext.GetInstance().GetAlertManager();
    }

    public override void SaveToAccount(Account account, bool forceLoadItems)
        
    {
        // When the timer has not elapsed, the call does nothing and no update reaches the manager.
        if (_wt.IsElapsed())
        {
            // Accounts of any other type are ignored without logging.
            FacebookAccount fa = account as FacebookAccount;
            if (fa != null)
            {
                try
                {
                    BelroRia.Logger.LogInfo("Service: " + account.ToString());

                    // Items are only filled in when the fetch below runs; otherwise the manager
                    // receives rar as constructed.
                    AccountItems rar = new AccountItems(account);

                    ConnectionStatus2 air = new ConnectionStatus2();
                    // Starts as Ready so the update is withheld only when a refresh actually
                    // returns WaitingUserAuth.
                    ConnectionState fsr = ConnectionState.Ready;
                    try
                    {
                        ConnectionStatus se = new ConnectionStatus();
                        bool tokenIsValid = false;
                        _fbs.SetAccessToken(fa.AccessToken);
                        // Three outcomes: invalid only records that status, Ready marks the token
                        // valid, and anything else falls through to a refresh attempt.
                        AuthResult tokenResult = _fbs.ValidateToken(fa.AccessToken, fa.AccessTokenExpires);
                        if (tokenResult == AuthResult.AccessTokenIsInvalid)
                        {
                            se.SetStatus(AuthResult.AccessTokenIsInvalid);
                        }
                        else
                        {
                            tokenIsValid = tokenResult == AuthResult.Ready;
                            if (!_fbs.IsTokenExpired() && !tokenIsValid)
                            {
                                fsr = _fbs.RefreshAccessToken(fa, false);
                                tokenIsValid = fsr == ConnectionState.Ready;
                                if (tokenIsValid)
                                {
                                    // The refresh can change fa.AccessToken, so the notifier is
                                    // given the current value before fetching.
                                    _fbs.SetAccessToken(fa.AccessToken);
                                }
                            }
                            if (!_fbs.IsTokenExpired())
                            {
                                // EventTypes of 0 skips the fetch, leaving se as the freshly
                                // created status.
                                if (tokenIsValid && fa.EventTypes != 0)
                                {
                                    //we will retrieve the notifications data
                                    rar.items = _fbs.FetchItems(fa, true, out se);
                                    rar.items.Sort(new Comparison<ItemInfo>(CompareByIssuedDescending));
                                }
                            }
                        }

                        air.Update(se);
                    }
                    catch (Exception ex)
                    {
                        BelroRia.Logger.LogException(ex, true, null);
                        // An exception still produces an update, carrying Error and the exception
                        // message.
                        air.UpdateStateAndError(AuthResult.Error, ex.Message);
                    }

                    // While a refresh waits for user authorization, the manager gets no update for
                    // this check.
                    if (fsr != ConnectionState.WaitingUserAuth)
                    {
                        _accountManager.ApplyProviderUpdate(fa.ID, air, rar);
                    }
                }
                catch (Exception e1)
                {

                    BelroRia.Logger.LogException(e1, false, "FireCheckAccount_phase2");
                }
            }

        }

    }

    /// <summary>
    /// Returns Error on any exception, including a non-Facebook account whose cast yields null.
    /// </summary>
    public override AuthResult TestConnection(Account account)
    {
        AuthResult tc = AuthResult.Error;

        try
        {
            FacebookAccount fa = account as FacebookAccount;


            AuthResult sr = _fbs.ValidateToken(fa.AccessToken, fa.AccessTokenExpires);
            // Ready passes straight through and an invalid token leaves Error; any other result
            // triggers a refresh and returns the second validation as is.
            if (sr == AuthResult.Ready)
            {
                tc = AuthResult.Ready;
            }
            else if (sr != AuthResult.AccessTokenIsInvalid)
            {
                _fbs.RefreshAccessToken(fa, true);
                tc = _fbs.ValidateToken(fa.AccessToken, fa.AccessTokenExpires);
            }
        }
        catch (Exception e)
        {

            BelroRia.Logger.LogException(e, false, "CanExecuteService");
        }

        return tc;
    }

    /// <summary>
    /// Returns true only when the request was enqueued without an exception; a null account returns
    /// false.
    /// </summary>
    public bool QueueNotification(FacebookAccount fa, MarkOperation action, FacebookItemInfo item)
    {
        bool result = false;
        FacebookAccount lFA = fa;
        if (lFA != null)
        {
            try
            {
                ActionQueue queue = MainApplicationContext.GetInstance().GetSessionState();
                NotificationRequest request = new NotificationRequest();
                request.SetAccount(lFA);
                request.SetItem(item);
                request.SetAction(action);
                queue.Enqueue(request);

                result = true;
            }
            catch (Exception ex)
            {
                BelroRia.Logger.LogException(ex, true, null);
            }
        }

        return result;
    }


    public void ProcessNotification(NotificationRequest request)
        
    {
        try
        {
            BelroRia.Logger.LogMessage(string.Concat(new string[] {
                "RetrieveMessage action:",
                request.GetAction().ToString(),
                StringDecoder.Decode(-870390648),
                request.GetAccount().ToString(),
                ", ItemID:",
                request.GetItem().ItemID,
                " " }));

            // Only the action with value 0 does any work; every other action is only logged.
            if (request.GetAction() == 0)
            {
                if (request.GetItem().GetEventType() == FacebookEventType.Notification)
                {
                    // Only Notification items are marked on the notifier; the local read state
                    // below depends on IsNotFriendRequest instead.
                    _fbs.MarkItemAsRead(request.GetItem());
                }

                if (request.GetItem().IsNotFriendRequest())
                {
                    request.GetItem().State = ItemState.Read;
                    // The Contains check keeps each ItemID in ReadItemList at most once.
                    if (!request.GetAccount().ReadItemList.Contains(request.GetItem().ItemID))
                    {
                        request.GetAccount().ReadItemList.Add(request.GetItem().ItemID);
                    }
                    AccountManager am = MainApplicationContext.GetInstance().GetAlertManager();
                    // Raises the account-changed notification so listeners pick up the new read
                    // state.
                    am.RaiseAccountChanged(request.GetAccount().ID);
                }
            }
        }
        catch (Exception e)
        {
            BelroRia.Logger.LogException(e, true, null);
        }
           
    }

    private static int CompareByIssuedDescending(ItemInfo a, ItemInfo b)
    {
        // Arguments are compared as b against a, which sorts descending: an item issued later
        // compares greater and moves ahead of an earlier one.
        return (b as FacebookItemInfo).Issued.CompareTo((a as FacebookItemInfo).Issued);
    }

}
