/*
 * Reads one account's Google Drive file list and turns it into notification items. FetchFileList
 * authenticates with the Drive scope, sends one list request and reports the outcome through a
 * ConnectionStatus; on failure it returns null. BuildItems then keeps only files modified since
 * the user last viewed them, drops titles on the account's ignore list and sorts the rest newest
 * first.
 */
using System;
using System.Collections.Generic;
using Google;
using Google.Apis.Authentication;
using Google.Apis.Util;
using Google.Apis.Drive.v2;
using Google.Apis.Drive.v2.Data;
using BelroRia;
using GmailNotifierPro;

internal sealed class DriveDocsFetcher
{
    GmailAuthenticator gAuthenticator;
    Google.Apis.Drive.v2.DriveService docsService;

    public DriveDocsFetcher()
    {
        gAuthenticator = new GmailAuthenticator( DriveService.Scopes.Drive.GetStringValue() );
    }

    /// <summary>
    /// Returns true without checking any state.
    /// </summary>
    public bool IsReady() 
    {
        return true;
    }

    public FileList FetchFileList(  DocsAccount va , out ConnectionStatus refEC )
    {
        FileList feed = null;
        refEC = new ConnectionStatus();
        try
        {
            // A new authenticator and DriveService are built on every call, so the docsService
            // field always holds the service from the latest fetch.
            IAuthenticator authenticator = gAuthenticator.CreateAuthenticator( va, false );
            docsService = new Google.Apis.Drive.v2.DriveService( new Google.Apis.Services.BaseClientService.Initializer() { Authenticator = authenticator } );
            Google.Apis.Drive.v2.FilesResource.ListRequest req = new FilesResource.ListRequest(docsService );
            feed = req.Fetch();
            refEC.Set(AuthResult.Success , null );
        }
        catch( GoogleApiRequestException aEx2 )
        {
            // API request errors are reported as NotLoggedIn and any other exception as
            // OtherError. This handler has to come before the general one, or the general one
            // would catch these errors too.
            Logger.LogException(aEx2, true, null);
            refEC.Set( AuthResult.NotLoggedIn, aEx2.Message);
      
        }
        catch( Exception aEx )
        {
            Logger.LogException(aEx, true, null);
            refEC.Set(AuthResult.OtherError, aEx.Message);
        }
        return feed;
    }

    public AccountItems BuildItems( DocsAccount va1, FileList feed )
    {
        AccountItems result = new AccountItems(va1);
        result.items = new List<ItemInfo>();
        foreach (Google.Apis.Drive.v2.Data.File item in feed.Items)
        {
            NotificationItem i = new NotificationItem();
            i.SetAccountId(va1.ID);
            i.ItemID = item.Id;
            i.Title = item.Title;
            i.Link = item.AlternateLink;
            i.SetModifiedBy(item.LastModifyingUserName);
            if (!string.IsNullOrEmpty(item.ModifiedDate))
                i.Issued = DateTime.Parse(item.ModifiedDate);
            if (!string.IsNullOrEmpty(item.LastViewedByMeDate))
                i.SetLastViewed(DateTime.Parse(item.LastViewedByMeDate));
            // A file is kept when the user last viewed it before it was last modified and its
            // title is not in IgnoreDocsList. For example, modified at 10:00 and viewed at 09:00
            // gives a negative CompareTo, so the file is kept.
            if (i.GetLastViewed().CompareTo(i.Issued) < 0
                && !va1.IgnoreDocsList.Contains(i.Title))
            {
                result.items.Add(i);
            }
        }
        result.items.Sort(
                delegate(GmailNotifierPro.ItemInfo f1, GmailNotifierPro.ItemInfo f2)
                {
                    // Comparing f2 against f1 sorts by Issued in descending order, so the most
                    // recently modified file comes first. The casts hold because only
                    // NotificationItem objects are added above.
                    return ((f2 as NotificationItem).Issued).CompareTo((f1 as NotificationItem).Issued);
                });
        return result;
    }
}
