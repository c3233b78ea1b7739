// A login handler: opens its sign-in window for an account and, once the window is done, takes the result into the account.
using GmailNotifierPro;

internal abstract class ViewHostBase
{
    public abstract ConnectionState GetHostState();
    public abstract void SetHostState(ConnectionState state);
    public abstract IStatusProvider GetHostView();
    public abstract void SetHostView(IStatusProvider view);
    public abstract AuthResult GetAccountCheckResult(Account account);
    public abstract void OnBeforeRefresh();
}
