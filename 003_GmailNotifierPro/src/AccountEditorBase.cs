/*
 * Abstract base for account editors: subclasses must save options back to an account and test its
 * connection, while the default option list is empty.
 */
using GmailNotifierPro.Properties;

internal abstract class AccountEditorBase
{
    #region Constructors
    protected AccountEditorBase()
    {
    }
    #endregion

    #region Methods    

    public virtual PairList CreateAccountOptions(GmailNotifierPro.Account account) {
        return new PairList();
    }

    public abstract void SaveToAccount(GmailNotifierPro.Account account, bool option);
    public abstract AuthResult TestConnection(GmailNotifierPro.Account account);

    #endregion
}
