/*
 * Refreshes a Drive docs account by fetching its file list and handing the resulting items and
 * connection state to the alert manager. It also tests a connection using the same fetch. Any
 * account that is not a DocsAccount is ignored: SaveToAccount does nothing and TestConnection
 * returns AuthResult.Misc.
 */
using GmailNotifierPro;
using BelroRia;

sealed class DocsAccountUpdater : AccountEditorBase
{
    AccountManager accountManager;
    DriveDocsFetcher fetcher = new DriveDocsFetcher();

    public DocsAccountUpdater()
    {
        accountManager = MainApplicationContext.GetInstance().GetAlertManager();
    }

    public override void SaveToAccount(Account account, bool forceUpdate)
    {
        DocsAccount acc = account as DocsAccount;
        if (acc != null)
        {
            try
            {
                Logger.LogInfo("FetchAccount " + account.ToString());
                // Starts from a default item set, so the manager still receives an update when the
                // fetch returns null or throws.
                AccountItems items = new AccountItems(acc);
                ConnectionStatus2 res = new ConnectionStatus2();
                try
                {
                    ConnectionStatus status;
                    Google.Apis.Drive.v2.Data.FileList digest = fetcher.FetchFileList(acc, out status);
                    if (digest != null)
                    {
                        Logger.LogInfoI("Digest not null");
                        items = fetcher.BuildItems(acc, digest);
                    }
                    // This runs even when the digest is null, so the fetch status is passed on.
                    res.Update(status);
                }
                catch (System.Exception ex)
                {
                    Logger.LogException(ex, true, null);
                    // A fetch exception becomes a Misc state carrying its message, so the update
                    // below still goes out.
                    res.UpdateStateAndError(AuthResult.Misc, ex.Message);
                }

                accountManager.ApplyProviderUpdate(acc.ID, res, items);
            }
            catch (System.Exception ex)
            {
                Logger.LogException(ex, true, null);
            }
        }
    }

    public override AuthResult TestConnection(Account account)
    {
        AuthResult result = AuthResult.Misc;
        DocsAccount acc = account as DocsAccount;
        if (acc != null)
        {
            try
            {
                ConnectionStatus status;
                fetcher.FetchFileList(acc, out status);
                // If FetchFileList throws, this line is skipped and Misc is returned.
                result = status.GetStatus();
            }
            catch (System.Exception ex)
            {
                Logger.LogException(ex, true, null);
            }
        }
        return result;
    }
}
