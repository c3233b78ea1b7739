/*
 * Carries out commands on selected mail, reader, feed, Facebook and Twitter items and on whole
 * accounts, then tells listeners and the shared AccountManager what changed. Each public command
 * takes a FeatureProviderGroup and checks the runtime type of its first provider to pick a route:
 * ExecuteMailAction, ExecuteAccountAction, ExecuteReaderStarAction, or a checker's action queue.
 * The workers change local item state first (read flag, star, folder, pending removal), then send
 * the server request, then raise summary or account change events. Two delegate fields report
 * reply-style commands per handler and mark-read requests across all handlers. RunCommandAction
 * chains these same commands from a configured list of steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using BelroRia;

using GmailNotifierPro;
using GmailNotifierPro.Properties;

internal sealed class MailCommandHandler
{
    /// <summary>
    /// The AccountManager fetched once in the constructor; every RaiseSummaryChanged and
    /// RaiseAccountChanged call in this class goes through it, and it also looks up accounts by ID
    /// for the reader, feed and social branches.
    /// </summary>
    private AccountManager service;

    /// <summary>
    /// Per-instance listeners, notified by RaiseCommand when Reply, ReplyAll, Forward or MarkUnread
    /// runs on this handler.
    /// </summary>
    private EventHandler<ItemNotificationEventArgs> replyCommandEvent;
    /// <summary>
    /// Static, so listeners added through AddGlobalChangeListener hear mark-read requests from
    /// every MailCommandHandler instance, not just one.
    /// </summary>
    private static EventHandler<ItemNotificationEventArgs> sendCommandEvent;

    /// <summary>
    /// Takes the AccountManager from the application context singleton, so that context must exist
    /// before any handler is constructed.
    /// </summary>
    public MailCommandHandler()
    {
        service = MainApplicationContext.GetInstance().GetAlertManager();
    }

    #region Event Sender etc...
    /// <summary>
    /// Adds a listener without a lock. Each pass builds a combined delegate from the last value
    /// seen and stores it only if the field still holds that value. If another thread changed the
    /// field in between, CompareExchange returns the newer value and the loop retries, so
    /// concurrent adds cannot overwrite each other.
    /// </summary>
    public void AddChangeListener(EventHandler<ItemNotificationEventArgs> a)
    {
        EventHandler<ItemNotificationEventArgs> handler2;
        EventHandler<ItemNotificationEventArgs> replyCommandEvent = this.replyCommandEvent;
        do
        {
            handler2 = replyCommandEvent;
            EventHandler<ItemNotificationEventArgs> handler3 = (EventHandler<ItemNotificationEventArgs>) Delegate.Combine(handler2, a);
            replyCommandEvent = Interlocked.CompareExchange<EventHandler<ItemNotificationEventArgs>>(ref this.replyCommandEvent, handler3, handler2);
        }
        while (replyCommandEvent != handler2);
    }

    /// <summary>
    /// Same compare-and-swap retry loop as AddChangeListener, using Delegate.Remove; removing a
    /// handler that was never added leaves the delegate unchanged, and the loop ends after one
    /// pass.
    /// </summary>
    public void RemoveChangeListener(EventHandler<ItemNotificationEventArgs> a)
    {
        EventHandler<ItemNotificationEventArgs> handler2;
        EventHandler<ItemNotificationEventArgs> replyCommandEvent = this.replyCommandEvent;
        do
        {
            handler2 = replyCommandEvent;
            EventHandler<ItemNotificationEventArgs> handler3 = (EventHandler<ItemNotificationEventArgs>) Delegate.Remove(handler2, a);
            replyCommandEvent = Interlocked.CompareExchange<EventHandler<ItemNotificationEventArgs>>(ref this.replyCommandEvent, handler3, handler2);
        }
        while (replyCommandEvent != handler2);
    }

    /// <summary>
    /// Static counterpart of AddChangeListener for sendCommandEvent; the retry loop keeps
    /// concurrent subscriptions from different handlers or threads from being lost.
    /// </summary>
    public static void AddGlobalChangeListener(EventHandler<ItemNotificationEventArgs> a)
    {
        EventHandler<ItemNotificationEventArgs> handler2;
        EventHandler<ItemNotificationEventArgs> sendCommandEvent = MailCommandHandler.sendCommandEvent;
        do
        {
            handler2 = sendCommandEvent;
            EventHandler<ItemNotificationEventArgs> handler3 = (EventHandler<ItemNotificationEventArgs>) Delegate.Combine(handler2, a);
            sendCommandEvent = Interlocked.CompareExchange<EventHandler<ItemNotificationEventArgs>>(ref MailCommandHandler.sendCommandEvent, handler3, handler2);
        }
        while (sendCommandEvent != handler2);
    }

    /// <summary>
    /// Static removal using the same retry loop; Delegate.Remove drops the last matching
    /// occurrence, so a listener added twice needs two removals.
    /// </summary>
    public static void RemoveGlobalChangeListener(EventHandler<ItemNotificationEventArgs> a)
    {
        EventHandler<ItemNotificationEventArgs> handler2;
        EventHandler<ItemNotificationEventArgs> sendCommandEvent = MailCommandHandler.sendCommandEvent;
        do
        {
            handler2 = sendCommandEvent;
            EventHandler<ItemNotificationEventArgs> handler3 = (EventHandler<ItemNotificationEventArgs>) Delegate.Remove(handler2, a);
            sendCommandEvent = Interlocked.CompareExchange<EventHandler<ItemNotificationEventArgs>>(ref MailCommandHandler.sendCommandEvent, handler3, handler2);
        }
        while (sendCommandEvent != handler2);
    }

    /// <summary>
    /// Builds the event arguments only when at least one instance listener exists, so commands run
    /// without subscribers cost nothing extra. The item may be null when the group's first provider
    /// is not a MailInfo, because callers pass the result of an as-cast.
    /// </summary>
    private void RaiseCommand(Features a, ItemInfo b)
    {
        if (this.replyCommandEvent != null)
        {
            ItemNotificationEventArgs args = new ItemNotificationEventArgs();
            args.SetFeatures(a);
            args.SetItem(b);
            replyCommandEvent(this, args);
        }
    }

    /// <summary>
    /// Invokes sendCommandEvent without a null test of its own. Every caller checks
    /// sendCommandEvent != null and that the item is not already Read before calling, so listeners
    /// hear about each item only while it is still unread.
    /// </summary>
    private void RaiseMarkRead(MailInfo item)
    {
        ItemNotificationEventArgs args = new ItemNotificationEventArgs();
        args.SetFeatures(Features.MarkRead);
        args.SetItem(item);
        sendCommandEvent(this, args);
    }
    #endregion

    #region Commands
    /// <summary>
    /// Applies one MailAction to every MailInfo in the group in three phases: local state, then one
    /// AsyncCommand for the whole list, then change events. The request goes through the first
    /// item's account, so the group is expected to hold mail from a single account. Any exception
    /// is logged and swallowed, and the wait cursor is reset when the using block ends.
    /// </summary>
    private void ExecuteMailAction(FeatureProviderGroup a, MailAction b)
    {
        List<MailInfo> reqMail = new List<MailInfo>();

        using (WaitCursor wait = new WaitCursor())
        {
            try
            {
                foreach (IFeatureProvider obj in a)
                {
                    // The as-cast yields null for non-mail providers; callers route only groups
                    // whose first provider is a MailInfo here.
                    MailInfo singleMailInfo = obj as MailInfo;                        

                    // Set New State
                    if (b == MailAction.Read)
                    {
                        singleMailInfo.State = ItemState.Read;
                    }
                    else if (b == MailAction.Unread)
                    {
                        singleMailInfo.State = ItemState.Unread;
                    }
                    else if (b == MailAction.AddStar)
                    {
                        singleMailInfo.HasStar = true;
                    }
                    else if (b == MailAction.RemoveStar)
                    {
                        singleMailInfo.HasStar = false;
                    }
                    else 
                    {
                        // Every other action (Archive, MoveToSpam, Delete and the rest) falls into
                        // this branch and normally marks the item PendingRemove. The exception is
                        // a multi-folder AdvMailAccount doing MoveToSpam or Delete: there the item
                        // stays listed, and UpdateFolder below moves it into the spam or trash
                        // folder instead.
                        AdvMailAccount advAccount = singleMailInfo.GetAccount() as AdvMailAccount;
                        // Example: Delete on a multi-folder account gives sameFolder = true, so
                        // the state is left alone. Archive on the same account gives false, so the
                        // item becomes PendingRemove.
                        bool sameFolder = advAccount != null && advAccount.HasMultiFolders() && (b == MailAction.MoveToSpam || b == MailAction.Delete);

                        if (!sameFolder)
                        {
                            singleMailInfo.State = ItemState.PendingRemove;
                        }                            
                    }

                    reqMail.Add(singleMailInfo);                        

                }

                // The account is taken from the first provider only, and the full reqMail list is
                // sent through it in one call.
                IFeatureProvider tvInfo = a.GetFirstProvider();
                MailInfo mailInfo = tvInfo as MailInfo;
                (mailInfo.GetAccount() as MailAccount).AsyncCommand(reqMail, b, null, null, null);

                // The default is true, so one RaiseSummaryChanged runs after the command. It is
                // switched off below for spam and delete on an AdvMailAccount because UpdateFolder
                // raises the summary and account events itself.
                bool sync = true;

                if (mailInfo.GetAccount() is AdvMailAccount)
                {
                    if (b == MailAction.MoveToSpam)
                    {
                        // This applies to any AdvMailAccount, not only multi-folder ones. The
                        // items' Folder becomes the spam folder name whenever that name is
                        // non-empty.
                        string spamFolder = (mailInfo.GetAccount() as AdvMailAccount).SpamFolder;
                        this.UpdateFolder(a, spamFolder);

                        sync = false;
                    }
                    else if (b == MailAction.Delete)
                    {
                        string trashFolder = (mailInfo.GetAccount() as AdvMailAccount).TrashFolder;
                        this.UpdateFolder(a, trashFolder);

                        sync = false;
                    }
                }

                if (sync)
                {
                    service.RaiseSummaryChanged(a);
                }

                // MarkUnread is reported to the instance listeners only after the state change and
                // server request, and only with the first item of the group.
                if (b == MailAction.Unread)
                {
                    this.RaiseCommand(Features.MarkUnread, a.GetFirstProvider() as MailInfo);
                }                    
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true);
            }
        }
    }

    /// <summary>
    /// Sets Folder on every item in the group to newFolder, then raises a summary change for the
    /// group and an account change for the first item's account. An empty or null folder name skips
    /// all of this, including both events.
    /// </summary>
    private void UpdateFolder(FeatureProviderGroup a, string newFolder)
    {
        IFeatureProvider tvInfo = a.GetFirstProvider();            

        if (!string.IsNullOrEmpty(newFolder))
        {
            MailInfo singleMailInfo;
            foreach (IFeatureProvider obj in a)
            {
                singleMailInfo = obj as MailInfo;
                singleMailInfo.Folder = newFolder;
            }

            service.RaiseSummaryChanged(a);
            service.RaiseAccountChanged((tvInfo as MailInfo).GetAccountID());
        }            
    }

    /// <summary>
    /// Applies an action to stored items of each account in the group. customFolder limits the work
    /// to items in that folder, and null means all of them. reqMail holds one account's items at a
    /// time and is cleared after each AsyncCommand. listToUpdate gathers matches from every account
    /// for the closing trash-folder update and summary event.
    /// </summary>
    private void ExecuteAccountAction(FeatureProviderGroup a, MailAction b, string customFolder)
    {
        FeatureProviderGroup listToUpdate = new FeatureProviderGroup();

        List<MailInfo> reqMail = new List<MailInfo>();            
        
        using (WaitCursor wait = new WaitCursor())
        {
            foreach(IFeatureProvider obj in a)
            {
                MailAccount account = obj as MailAccount;

                if (account != null)
                {
                    // BackList supplies the account's stored items; each entry is cast to MailInfo
                    // by the foreach, so the list is expected to hold only mail items.
                    List<ItemInfo> lstGmailPerAccount = account.MailData.BackList();

                    foreach (MailInfo gmailAccount in lstGmailPerAccount)
                    {
                        // customFolder.Equals(null) may cause NullReferenceException because customFolder can be null.
                        if (customFolder == null || customFolder.Equals(gmailAccount.Folder, StringComparison.OrdinalIgnoreCase))
                        {
                            // For Read, listeners hear about each item that was not already Read
                            // before its state is overwritten on the next lines. Checking
                            // afterwards would find every item already Read and report nothing.
                            if (b == MailAction.Read && gmailAccount.State != ItemState.Read && sendCommandEvent != null)
                            {
                                this.RaiseMarkRead(gmailAccount);
                            }

                            if (b == MailAction.Read)
                            {
                                gmailAccount.State = ItemState.Read;
                            }
                            else
                            {
                                AdvMailAccount advAccount = gmailAccount.GetAccount() as AdvMailAccount;
                                // Unlike ExecuteMailAction, only Delete keeps items listed on
                                // multi-folder accounts. MoveToSpam and Archive here always mark
                                // items PendingRemove.
                                bool sameFolder = advAccount != null && advAccount.HasMultiFolders() && b == MailAction.Delete;

                                if (!sameFolder)
                                {
                                    gmailAccount.State = ItemState.PendingRemove;
                                }
                            }

                            reqMail.Add(gmailAccount);
                            listToUpdate.Add(gmailAccount);
                        }
                    }

                    // Each account gets its own request containing only its matching items. An
                    // account with no match still gets the call, with an empty list.
                    account.AsyncCommand(reqMail, b, null, null, null);
                    reqMail.Clear();
                }
            }

            // Update Folder
            if (a.Count > 0 && listToUpdate.Count > 0)
            {
                // The trash folder is read from the group's first entry only. If that entry is not
                // an AdvMailAccount, no folder update happens even when later accounts are.
                AdvMailAccount mailAccount = a[0] as AdvMailAccount;
                if (mailAccount != null && b == MailAction.Delete)
                {
                    string newFolder = mailAccount.TrashFolder;
                    this.UpdateFolder(listToUpdate, newFolder);
                }
            }

            // Raised even when listToUpdate is empty, and in addition to the summary event
            // UpdateFolder may already have raised for a Delete.
            service.RaiseSummaryChanged(listToUpdate);
        }
    }
    #endregion

    #region Gmail Commands
    /// <summary>
    /// When GNconfig.Data.DeleteDialog is false the question is skipped and deletion runs at once;
    /// otherwise it runs only on a Yes answer.
    /// </summary>
    public void ConfirmAndDelete(FeatureProviderGroup a)
    {
        if (!GNconfig.Data.DeleteDialog || MessageDialogs.ShowQuestion(ResourceLocalizer.Translate(LStrings.DeleteConfirmation, false), true, MainApplicationContext.GetInstance().GetActiveForm()) == DialogResult.Yes)
        {
            this.ExecuteMailAction(a, MailAction.Delete);
        }            
    }

    /// <summary>
    /// Archive on a single-folder or non-advanced account marks the items PendingRemove inside
    /// ExecuteMailAction; multi-folder accounts do the same, since Archive is not a spam or delete
    /// action.
    /// </summary>
    public void Archive(FeatureProviderGroup a)
    {
        this.ExecuteMailAction(a, MailAction.Archive);
    }

    /// <summary>
    /// Runs only for mail groups. Other item kinds have no unread path here and are ignored.
    /// </summary>
    public void MarkUnread(FeatureProviderGroup a)
    {
        IFeatureProvider tvInfo = a.GetFirstProvider();
        if (tvInfo is MailInfo)
        {
            this.ExecuteMailAction(a, MailAction.Unread);
        }
    }

    /// <summary>
    /// Sets the KeepUnread flag locally with no server request. The summary event is raised inside
    /// the loop, once per item in the group.
    /// </summary>
    public void KeepUnread(FeatureProviderGroup a)
    {
        IFeatureProvider tvInfo = a.GetFirstProvider();
        if (tvInfo is MailInfo)
        {
            MailInfo gmailData;
            foreach (IFeatureProvider obj in a)
            {
                gmailData = obj as MailInfo;
                gmailData.KeepUnread = true;
                service.RaiseSummaryChanged(a);
            }
        }
    }

    /// <summary>
    /// Routes by the first provider's type. Mail on an AdvMailAccount goes through
    /// ExecuteMailAction. Mail on a PopAccount is marked locally and its ID remembered in
    /// ReadMailList. Reader, Feedly and Facebook items are queued on the account's checker. Plain
    /// feed and Twitter items are recorded in the account's read lists.
    /// </summary>
    public void MarkRead(FeatureProviderGroup a)
    {
        IFeatureProvider tvInfo = a.GetFirstProvider();
        if (tvInfo is MailInfo)
        {
            MailAccount account = (tvInfo as MailInfo).GetAccount() as MailAccount;

            // A mail item whose account is not a MailAccount ends the command before any mark-read
            // event is raised.
            if (account == null) return;             

            // Listeners are told before the state changes below, while each item's current state
            // can still be compared with Read.
            foreach(MailInfo gmailData in a)
            {
                // Send markAsRead request
                if(gmailData.State != ItemState.Read && sendCommandEvent != null)
                {
                    this.RaiseMarkRead(gmailData);
                }
            }

            if (account is AdvMailAccount)
            {
                this.ExecuteMailAction(a, MailAction.Read);
                return;
            }
            else if (account is PopAccount)
            {
                PopAccount gmailAccount = account as PopAccount;

                // Mark as Read
                MailInfo singleMailInfo;
                foreach (IFeatureProvider obj in a)
                {
                    singleMailInfo = obj as MailInfo;
                    singleMailInfo.State = ItemState.Read;

                    // ReadMailList stores item IDs once each, so marking the same message read
                    // twice leaves one entry.
                    if (!gmailAccount.ReadMailList.Contains(singleMailInfo.ItemID))
                    {
                        gmailAccount.ReadMailList.Add(singleMailInfo.ItemID);
                    }
                }                       

                service.RaiseSummaryChanged(a);
                service.RaiseAccountChanged(account.ID);
                return;
            }
        }
        else if (tvInfo is GmailItem)
        {
            using (WaitCursor wait = new WaitCursor())
            {
                // The account is found by the first item's account ID; if it is not a
                // ReaderAccount, nothing is done and no event is raised.
                ReaderAccount tempAccount = service.GetAccount((tvInfo as GmailItem).GetAccountID()) as ReaderAccount;

                if (tempAccount != null)
                {
                    // The checker for this account is the object that queues the server-side
                    // mark-read for each item.
                    FeedUpdater app = MainApplicationContext.GetInstance().GetPopupNotifier().GetChecker(tempAccount) as FeedUpdater;

                    GmailItem singleReaderInfo;
                    foreach (IFeatureProvider obj in a)
                    {
                        singleReaderInfo = obj as GmailItem;

                        // Server Actions
                        if (app.EnqueueAction(tempAccount, MarkOperation.MarkRead, singleReaderInfo))
                        {
                            // Some providers remove the item from the list                                    
                            singleReaderInfo.State = ItemState.PendingRemove;
                        }
                    }
                }
            }                               
        }
        else if (tvInfo is AtomEntry)
        {
            using (WaitCursor wait = new WaitCursor())
            {
                // Same flow as the reader branch, but for Feedly: the account lookup, checker cast
                // and per-item queueing use the Feedly types.
                FeedlyAccount tempAccount = service.GetAccount((tvInfo as AtomEntry).GetAccountID()) as FeedlyAccount;

                if (tempAccount != null)
                {
                    FeedlySyncProvider app = MainApplicationContext.GetInstance().GetPopupNotifier().GetChecker(tempAccount) as FeedlySyncProvider;

                    AtomEntry singleReaderInfo;
                    foreach (IFeatureProvider obj in a)
                    {
                        singleReaderInfo = obj as AtomEntry;

                        // Server Actions
                        if (app.EnqueueAction(tempAccount, MarkOperation.MarkRead, singleReaderInfo))
                        {
                            // Some providers remove the item from the list                                    
                            singleReaderInfo.State = ItemState.PendingRemove;
                        }
                    }
                }
            }
        }
        else if (tvInfo is FeedItem)
        {
            // Plain feeds have no server queue. Read state is kept locally and in ReadFeedList by
            // item ID, then the summary and account events are raised.
            FeedAccount tempAccount = service.GetAccount((tvInfo as FeedItem).GetAccountID()) as FeedAccount;

            FeedItem singleFeedInfo;
            foreach (IFeatureProvider obj in a)
            {
                singleFeedInfo = obj as FeedItem;
                singleFeedInfo.State = ItemState.Read;

                if (!tempAccount.ReadFeedList.Contains(singleFeedInfo.ItemID))
                {
                    tempAccount.ReadFeedList.Add(singleFeedInfo.ItemID);
                }
            }

            service.RaiseSummaryChanged(a);
            service.RaiseAccountChanged(tempAccount.ID);
            return;

        }
        else if (tvInfo is FacebookItemInfo)
        {
            using (WaitCursor wait = new WaitCursor())
            {
                // Facebook items are queued through the account's checker. Items for which
                // IsNotFriendRequest is false are never queued and keep their state.
                FacebookAccount tempAccount = service.GetAccount((tvInfo as FacebookItemInfo).GetAccountID()) as FacebookAccount;

                if (tempAccount != null)
                {
                    FacebookAccountChecker app = MainApplicationContext.GetInstance().GetPopupNotifier().GetChecker(tempAccount) as FacebookAccountChecker;

                    FacebookItemInfo singleReaderInfo;
                    foreach (IFeatureProvider obj in a)
                    {
                        singleReaderInfo = obj as FacebookItemInfo;

                        // Filter
                        if (singleReaderInfo.IsNotFriendRequest() && app.QueueNotification(tempAccount, MarkOperation.MarkRead, singleReaderInfo))
                        {
                            // Some providers remove the item from the list                                    
                            singleReaderInfo.State = ItemState.PendingRemove;
                        }
                    }
                }
            }                                    
        }
        else if (tvInfo is MailItemInfo)
        {
            // Items of this type are handled through a TwitterAccount: state is set locally and
            // each ID is added to ReadItemList once, then the summary and account events follow.
            TwitterAccount tempAccount = service.GetAccount((tvInfo as MailItemInfo).GetAccountID()) as TwitterAccount;

            MailItemInfo singleFeedInfo;
            foreach (IFeatureProvider obj in a)
            {
                singleFeedInfo = obj as MailItemInfo;
                singleFeedInfo.State = ItemState.Read;

                if (!tempAccount.ReadItemList.Contains(singleFeedInfo.ItemID))
                {
                    tempAccount.ReadItemList.Add(singleFeedInfo.ItemID);
                }
            }

            service.RaiseSummaryChanged(a);
            service.RaiseAccountChanged(tempAccount.ID);
        }
    }

    /// <summary>
    /// Asks with the spam-confirmation text but uses the same DeleteDialog setting as deletion to
    /// decide whether to ask at all.
    /// </summary>
    public void ConfirmAndMarkSpam(FeatureProviderGroup a)
    {
        if (!GNconfig.Data.DeleteDialog || MessageDialogs.ShowQuestion(ResourceLocalizer.Translate(LStrings.SpamConfirmation, false), true, MainApplicationContext.GetInstance().GetActiveForm()) == DialogResult.Yes)
        {
            this.ExecuteMailAction(a, MailAction.MoveToSpam);
        }            
    }

    /// <summary>
    /// Stars or unstars reader items through the account's FeedUpdater queue. An item's local star
    /// changes only when EnqueueAction reports the action was accepted, so the display follows what
    /// was actually queued. MarkOperation values other than AddStar and RemoveStar leave every item
    /// untouched.
    /// </summary>
    private void ExecuteReaderStarAction(FeatureProviderGroup a, MarkOperation b)
    {
        IFeatureProvider tvInfo = a.GetFirstProvider();

        using (WaitCursor wait = new WaitCursor())
        {
            // The account is resolved from the first item and used for every item in the group.
            ReaderAccount tempAccount = service.GetAccount((tvInfo as GmailItem).GetAccountID()) as ReaderAccount;

            if (tempAccount != null)
            {
                FeedUpdater app = MainApplicationContext.GetInstance().GetPopupNotifier().GetChecker(tempAccount) as FeedUpdater;

                GmailItem singleReaderInfo;
                foreach (IFeatureProvider obj in a)
                {
                    singleReaderInfo = obj as GmailItem;

                    if (b == MarkOperation.AddStar)
                    {
                        if (app.EnqueueAction(tempAccount, MarkOperation.AddStar, singleReaderInfo))
                        {
                            singleReaderInfo.SetStarred(true);
                        }
                    }
                    else if (b == MarkOperation.RemoveStar)
                    {
                        if (app.EnqueueAction(tempAccount, MarkOperation.RemoveStar, singleReaderInfo))
                        {
                            singleReaderInfo.SetStarred(false);
                        }
                    }
                }
            }
        }            
    }

    /// <summary>
    /// Mail goes through ExecuteMailAction; reader items go through the checker queue; any other
    /// first provider type is ignored.
    /// </summary>
    public void AddStar(FeatureProviderGroup a)
    {
        IFeatureProvider tvInfo = a.GetFirstProvider();

        if (tvInfo is MailInfo)
        {
            this.ExecuteMailAction(a, MailAction.AddStar);
            return;
        }
        else if (tvInfo is GmailItem)
        {
            this.ExecuteReaderStarAction(a, MarkOperation.AddStar);
        }
    }

    /// <summary>
    /// Mirror of AddStar with the RemoveStar action and operation.
    /// </summary>
    public void RemoveStar(FeatureProviderGroup a)
    {
        IFeatureProvider tvInfo = a.GetFirstProvider();
        if (tvInfo is MailInfo)
        {
            this.ExecuteMailAction(a, MailAction.RemoveStar);
            return;
        }
        else if (tvInfo is GmailItem)
        {
            this.ExecuteReaderStarAction(a, MarkOperation.RemoveStar);
        }
    }

    /// <summary>
    /// Marks every stored item of one account as read, choosing the mechanism by account type.
    /// AdvMailAccount passes the group name as a folder filter, so with group name "Inbox" only
    /// items whose Folder equals "inbox" ignoring case are touched. POP, feed and Twitter accounts
    /// are handled locally. Reader and Feedly accounts queue one MarkReadAll. Facebook queues each
    /// item separately.
    /// </summary>
    public void MarkAllRead(FeatureProviderGroup a)
    {
        IFeatureProvider tvInfo = a.GetFirstProvider();

        if (tvInfo is AdvMailAccount)
        {
            this.ExecuteAccountAction(a, MailAction.Read, a.GetGroupName());
            return;
        }
        else if (tvInfo is PopAccount)
        {
            PopAccount gmailAccount = tvInfo as PopAccount;
            // Items that were not yet Read are reported to global listeners before being marked,
            // and their IDs are added to ReadMailList without duplicates. Only the account change
            // event follows, not a summary event.
            foreach (MailInfo gmailData in gmailAccount.MailData.BackList())
            {
                // Send markAsRead request
                if (gmailData.State != ItemState.Read && sendCommandEvent != null)
                {
                    this.RaiseMarkRead(gmailData);
                }

                gmailData.State = ItemState.Read;

                if (!gmailAccount.ReadMailList.Contains(gmailData.ItemID))
                {
                    gmailAccount.ReadMailList.Add(gmailData.ItemID);
                }
            }

            service.RaiseAccountChanged(gmailAccount.ID);
            return;
        }
        else if (tvInfo is ReaderAccount)
        {
            using (WaitCursor wait = new WaitCursor())
            {
                ReaderAccount tempAccount = tvInfo as ReaderAccount;

                if (tempAccount != null)
                {
                    FeedUpdater app = MainApplicationContext.GetInstance().GetPopupNotifier().GetChecker(tempAccount) as FeedUpdater;

                    // One call is enough
                    app.EnqueueAction(tempAccount, MarkOperation.MarkReadAll, null);

                    // Every stored reader item becomes PendingRemove whatever EnqueueAction
                    // returned, unlike the per-item branches that check the result.
                    foreach (GmailItem readerData in tempAccount.ReaderData.BackList())
                    {
                        readerData.State = ItemState.PendingRemove;
                    }
                }
            }
        }
        else if (tvInfo is FeedlyAccount)
        {
            using (WaitCursor wait = new WaitCursor())
            {
                FeedlyAccount tempAccount = tvInfo as FeedlyAccount;

                if (tempAccount != null)
                {
                    FeedlySyncProvider app = MainApplicationContext.GetInstance().GetPopupNotifier().GetChecker(tempAccount) as FeedlySyncProvider;

                    // One call is enough
                    app.EnqueueAction(tempAccount, MarkOperation.MarkReadAll, null);

                    // Same as the reader branch: all stored Feedly entries are marked
                    // PendingRemove after the single queued MarkReadAll.
                    foreach (AtomEntry readerData in tempAccount.FeedlyData.BackList())
                    {
                        readerData.State = ItemState.PendingRemove;
                    }
                }
            }
        }
        else if (tvInfo is FeedAccount)
        {
            FeedAccount tempAccount = tvInfo as FeedAccount;

            foreach (FeedItem gmailData in tempAccount.FeedData.BackList())
            {                    
                gmailData.State = ItemState.Read;

                if (!tempAccount.ReadFeedList.Contains(gmailData.ItemID))
                {
                    tempAccount.ReadFeedList.Add(gmailData.ItemID);
                }
            }

            service.RaiseAccountChanged(tempAccount.ID);
            return;
        }
        else if (tvInfo is FacebookAccount)
        {
            using (WaitCursor wait = new WaitCursor())
            {
                FacebookAccount tempAccount = tvInfo as FacebookAccount;

                FacebookAccountChecker app = MainApplicationContext.GetInstance().GetPopupNotifier().GetChecker(tempAccount) as FacebookAccountChecker;

                // Friend requests stay unread, and only items the checker accepted are marked
                // PendingRemove. The account change event is raised whether or not any item was
                // queued.
                foreach (FacebookItemInfo item in tempAccount.FacebookData.BackList())
                {
                    if (item.IsNotFriendRequest() && app.QueueNotification(tempAccount, MarkOperation.MarkRead, item))
                    {
                        item.State = ItemState.PendingRemove;
                    }
                }
                
                service.RaiseAccountChanged(tempAccount.ID);
            }
        }
        else if (tvInfo is TwitterAccount)
        {
            TwitterAccount tempAccount = tvInfo as TwitterAccount;

            // Every stored item is set to Read and its ID added to ReadItemList once, then one
            // account change event is raised.
            foreach (MailItemInfo gmailData in tempAccount.TwitterData.BackList())
            {
                gmailData.State = ItemState.Read;

                if (!tempAccount.ReadItemList.Contains(gmailData.ItemID))
                {
                    tempAccount.ReadItemList.Add(gmailData.ItemID);
                }
            }

            service.RaiseAccountChanged(tempAccount.ID);
        }
    }

    /// <summary>
    /// Account-wide spam runs across all folders (null filter) and marks every matched item
    /// PendingRemove, since ExecuteAccountAction keeps items listed only for Delete.
    /// </summary>
    public void ConfirmAndMoveToSpam(FeatureProviderGroup a)
    {
        if (!GNconfig.Data.DeleteDialog || MessageDialogs.ShowQuestion(ResourceLocalizer.Translate(LStrings.SpamConfirmation, false), true, MainApplicationContext.GetInstance().GetActiveForm()) == DialogResult.Yes)
        {
            this.ExecuteAccountAction(a, MailAction.MoveToSpam, null);
        }            
    }

    /// <summary>
    /// Archives all stored items of each account in the group, with no folder filter and no
    /// confirmation.
    /// </summary>
    public void ArchiveAccountItems(FeatureProviderGroup a)
    {
        this.ExecuteAccountAction(a, MailAction.Archive, null);
    }

    /// <summary>
    /// Restricted to AdvMailAccount and PopAccount groups and to items in the folder named by the
    /// group; other first provider types do nothing even after a Yes answer.
    /// </summary>
    public void ConfirmAndDeleteAccountItems(FeatureProviderGroup a)
    {
        if (!GNconfig.Data.DeleteDialog || MessageDialogs.ShowQuestion(ResourceLocalizer.Translate(LStrings.DeleteConfirmation, false), true, MainApplicationContext.GetInstance().GetActiveForm()) == DialogResult.Yes)
        {
            IFeatureProvider tvInfo = a.GetFirstProvider();
            if (tvInfo is AdvMailAccount || tvInfo is PopAccount)
            {
                this.ExecuteAccountAction(a, MailAction.Delete, a.GetGroupName());
            }
        }            
    }

    /// <summary>
    /// Instance listeners are notified before the compose window is opened for the first item.
    /// </summary>
    public void Reply(FeatureProviderGroup a)
    {
        this.RaiseCommand(Features.Reply, a.GetFirstProvider() as MailInfo);

        AttachmentHelper.Compose(a.GetFirstProvider() as MailInfo, MailPriority.Reply);
    }

    public void ReplyAll(FeatureProviderGroup a)
    {
        this.RaiseCommand(Features.ReplyAll, a.GetFirstProvider() as MailInfo);

        AttachmentHelper.Compose(a.GetFirstProvider() as MailInfo, MailPriority.ReplyAll);
    }

    public void Forward(FeatureProviderGroup a)
    {
        this.RaiseCommand(Features.Forward, a.GetFirstProvider() as MailInfo);

        AttachmentHelper.Compose(a.GetFirstProvider() as MailInfo, MailPriority.Forward);
    }

    /// <summary>
    /// Adds the first item's title to its account's ignore list once, marks that item read, and
    /// raises the summary and account events. Items with an empty title, or whose account does not
    /// implement IIgnoreList, are left untouched.
    /// </summary>
    public void IgnoreDocument(FeatureProviderGroup a)
    {
        ItemInfo item = a.GetFirstProvider() as ItemInfo;
        if (item != null && !string.IsNullOrEmpty(item.Title))
        {
            IIgnoreList docsAccount = item.GetAccount() as IIgnoreList;

            if (docsAccount != null)
            {
                // Add Ignore List
                if (!docsAccount.IgnoreDocsList.Contains(item.Title))
                {
                    docsAccount.IgnoreDocsList.Add(item.Title);
                }

                // Set Read
                item.State = ItemState.Read;

                service.RaiseSummaryChanged(a);
                service.RaiseAccountChanged(item.GetAccountID());
            }

        }
    }

    #endregion

    #region Gmail Operations
    /// <summary>
    /// Opens the folder picker for the first mail item's account, with defaultFolder as the
    /// starting value. The picker is parented to the main form, or to the tray icon when no main
    /// form exists. The move or copy runs only when the dialog returns OK.
    /// </summary>
    private void ShowFolderDialog(FeatureProviderGroup a, MailAction b, string defaultFolder)
    {
        MailInfo gmailData = a.GetFirstProvider() as MailInfo;
        if (gmailData != null)
        {
            AdvMailAccount account = gmailData.GetAccount() as AdvMailAccount;

            FolderPickerForm newFolderForm = new FolderPickerForm(account, defaultFolder);
            Form parentWindowForm = MainApplicationContext.GetInstance().MainForm;
            if (parentWindowForm == null) parentWindowForm = MainApplicationContext.GetInstance().GetTrayIcon();

            if (NotifierPageDialog.ShowPageDialog(parentWindowForm, newFolderForm, false, true, true) == DialogResult.OK)
            {
                this.ApplyFolderCommand(a, b, newFolderForm.GetSelectedFolder());                
            }
        }

    }

    /// <summary>
    /// Sends one move or copy request for the whole group through the first item's account, with
    /// targetFolder as the destination. Only Move rewrites each item's local Folder; a copy leaves
    /// the originals where they were. Summary and account events are raised for both.
    /// </summary>
    public void ApplyFolderCommand(FeatureProviderGroup a, MailAction b, string targetFolder)
    {
        using (WaitCursor wait = new WaitCursor())
        {
            MailInfo tvGmailData = a.GetFirstProvider() as MailInfo;
            if (tvGmailData != null)
            {
                List<MailInfo> reqMail = new List<MailInfo>();
                foreach (IFeatureProvider obj in a)
                {
                    reqMail.Add(obj as MailInfo);
                }
                (tvGmailData.GetAccount() as MailAccount).AsyncCommand(reqMail, b, targetFolder, null, null);
          
                // Update Folder Value
                foreach (IFeatureProvider obj in a)
                {
                    MailInfo singleMailInfo = obj as MailInfo;

                    if (b == MailAction.Move)
                    {
                        singleMailInfo.Folder = targetFolder;
                    }
                } 
                
                service.RaiseSummaryChanged(a);                    
                service.RaiseAccountChanged(tvGmailData.GetAccountID());
            }
        }
    }

    public void MoveTo(FeatureProviderGroup a)
    {
        // The picker's default text is the translated Move button caption with its '&' access-key
        // markers removed.
        this.ShowFolderDialog(a, MailAction.Move, ResourceLocalizer.Translate(LStrings.MoveBtn, false).Replace("&", ""));
    }

    public void CopyTo(FeatureProviderGroup a)
    {
        // Same as MoveTo but with the Copy action and the Copy button caption as default text.
        this.ShowFolderDialog(a, MailAction.Copy, ResourceLocalizer.Translate(LStrings.CopyBtn, false).Replace("&", ""));

    }

    /// <summary>
    /// Opens a new message window in view mode for the first item only; nothing opens when the
    /// first provider is not an ItemInfo.
    /// </summary>
    public void ViewItem(FeatureProviderGroup a)
    {
        ItemInfo item = a.GetFirstProvider() as ItemInfo;
        if (item != null)
        {
            MessageViewForm frmNewMessage = new MessageViewForm();
            frmNewMessage.ShowItem(item, Features.View);
        }
    }

    /// <summary>
    /// Same window as ViewItem, but opened with the Print feature for the first item.
    /// </summary>
    public void PrintItem(FeatureProviderGroup a)
    {
        ItemInfo item = a.GetFirstProvider() as ItemInfo;
        if (item != null)
        {
            MessageViewForm frmNewMessage = new MessageViewForm();
            frmNewMessage.ShowItem(item, Features.Print);
        }
    }

    /// <summary>
    /// Runs a command action's steps in list order against one item group. In a MessageCommand step
    /// each flag is tested separately, so several commands can run from one step in the fixed order
    /// below. For example, MarkRead|Archive runs MarkRead and then Archive. Delete and spam steps
    /// still show their confirmation dialogs. An exception ends the remaining steps and is logged.
    /// </summary>
    public void RunCommandAction(CommandAction f, FeatureProviderGroup tvItemSource)
    {
        try
        {
            // Steps whose type is neither MessageCommand, GnpCommand nor ExecuteCommand fall
            // through to the type test below and are skipped.
            foreach (CommandActionStep step in f.ActionStepList)
            {
                if (step.StepType == CommandActionStepType.MessageCommand)
                {
                    Features tvapiCommand = step.MessageCommand;
                    if (EnumExtensions.ContainsFlagValue<Features>(tvapiCommand, Features.AddStar))
                    {
                        this.AddStar(tvItemSource);
                    }
                    if (EnumExtensions.ContainsFlagValue<Features>(tvapiCommand, Features.RemoveStar))
                    {
                        this.RemoveStar(tvItemSource);
                    }
                    if (EnumExtensions.ContainsFlagValue<Features>(tvapiCommand, Features.Move))
                    {
                        // Move and Copy skip the folder dialog and pass the step's Parameter
                        // straight through as the target folder.
                        this.ApplyFolderCommand(tvItemSource, MailAction.Move, step.Parameter);
                    }
                    if (EnumExtensions.ContainsFlagValue<Features>(tvapiCommand, Features.Copy))
                    {
                        this.ApplyFolderCommand(tvItemSource, MailAction.Copy, step.Parameter);
                    }
                    if (EnumExtensions.ContainsFlagValue<Features>(tvapiCommand, Features.MarkRead))
                    {
                        this.MarkRead(tvItemSource);
                    }
                    if (EnumExtensions.ContainsFlagValue<Features>(tvapiCommand, Features.MarkUnread))
                    {
                        this.MarkUnread(tvItemSource);
                    }
                    if (EnumExtensions.ContainsFlagValue<Features>(tvapiCommand, Features.Archive))
                    {
                        this.Archive(tvItemSource);
                    }
                    if (EnumExtensions.ContainsFlagValue<Features>(tvapiCommand, Features.Delete))
                    {
                        this.ConfirmAndDelete(tvItemSource);
                    }
                    if (EnumExtensions.ContainsFlagValue<Features>(tvapiCommand, Features.MarkSpam))
                    {
                        this.ConfirmAndMarkSpam(tvItemSource);
                    }
                    if (EnumExtensions.ContainsFlagValue<Features>(tvapiCommand, Features.Open))
                    {
                        BrowserLauncher.OpenItemLink(tvItemSource.GetFirstProvider() as ItemInfo);
                    }
                    if (EnumExtensions.ContainsFlagValue<Features>(tvapiCommand, Features.OpenInMainWindow))
                    {
                        AppController.ShowItem(tvItemSource.GetFirstProvider() as ItemInfo);
                    }
                    continue;
                }
                else if (step.StepType == CommandActionStepType.GnpCommand)
                {
                    // CloseMainWindow is the only GnpCommand acted on here; any other value is
                    // passed over.
                    if (step.GnpCommand == GnpCommandType.CloseMainWindow)
                    {
                        AppController.CloseMainWindow();
                    }
                    continue;
                }
                if (step.StepType != CommandActionStepType.ExecuteCommand)
                {
                    continue;
                }
                // Starts the step's Execute target with the step's Parameter as its argument.
                BrowserLauncher.StartProcess(step.Execute, step.Parameter);
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, true);
        }
    }
    #endregion
}
