/*
 * Holds a mark operation, a Feedly account and a token for one pending action. Reset passes the
 * whole object to the sync provider that the popup notifier keeps for that account.
 */
using GmailNotifierPro;

// Pending action on a Feedly account, handed over to the account's sync provider
internal sealed class FeedlyAccountTask : IInitializable
{
    private MarkOperation _feedDesc;
    private FeedlyAccount _fAccount;
    private string _token;

    public MarkOperation GetProvider()
    {
        return _feedDesc;
    }

    public void SetProvider(MarkOperation value)
    {
        _feedDesc = value;
    }

    public FeedlyAccount GetAccount()
    {
        return _fAccount;
    }

    public void SetAccount(FeedlyAccount value)
    {
        _fAccount = value;
    }

    public string GetToken()
    {
        return _token;
    }

    public void SetToken(string value)
    {
        _token = value;
    }

    public void Reset()
    {
        // The checker found for the account must be a FeedlySyncProvider, or the as-cast gives
        // null and the next call throws.
        FeedlySyncProvider syncProvider = MainApplicationContext.GetInstance().GetPopupNotifier().GetChecker(GetAccount()) as FeedlySyncProvider;
        syncProvider.ApplyAction(this);
    }
}
