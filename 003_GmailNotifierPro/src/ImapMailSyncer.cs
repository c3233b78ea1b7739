/*
 * Synchronizes mail accounts with IMAP servers and applies user actions, such as delete, archive,
 * move, copy, flag changes and draft storage, back to the server. SaveToAccount gets a pooled
 * connection from the connection manager and, when its status asks for it, runs AnalyzeMailData.
 * That method makes two passes over the account's folders: AnalyzeInFolder reuses cached items and
 * queues unknown UIDs, then a second pass downloads the queued UIDs either as headers only or as
 * full messages. ApplyActions and kill_messages run per-folder operations, with DoCopy doing
 * copy-then-delete moves and rewriting cached UIDs. A static lock serializes all of this
 * connection work across instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GmailNotifierPro;
using Rebex.Net;
using Rebex.Mime.Headers;
using Rebex.Mail;
using BelroRia;

/// <summary>
/// Implements the account-editor contract for IMAP accounts: SaveToAccount refreshes data,
/// TestConnection checks login, and CreateAccountOptions lists folders; ApplyActions is the extra
/// entry point for user actions.
/// </summary>
internal sealed class ImapMailSyncer : AccountEditorBase
{
    /// <summary>
    /// Assigned to the client's Options before each folder's fetches in AnalyzeMailData; the value
    /// is kept exactly as cast.
    /// </summary>
    private const ImapOptions FetchOptions = (ImapOptions)5;
    /// <summary>
    /// Chooses which fields the header-only GetMessageList call returns when NoImapBody is set.
    /// </summary>
    private const ImapListFields HeaderListFields = (ImapListFields)799;

    /// <summary>
    /// Both managers are fetched once from the application context in the constructor, so every
    /// call on this instance shares them.
    /// </summary>
    private AccountManager _accountManager;
    private ConnectionManager _connectionManager;

    public ImapMailSyncer()
    {
        _accountManager = MainApplicationContext.GetInstance().GetAlertManager();
        _connectionManager = MainApplicationContext.GetInstance().GetNotificationQueue();
    }
    /// <summary>
    /// Static, so one lock covers every ImapMailSyncer instance; a sync and an action never use the
    /// shared connection at the same time.
    /// </summary>
    private static object _synchronizeThis = new object();
    /// <summary>
    /// Any account that is not an AdvMailAccount is ignored; for others, the outcome is always
    /// reported through ApplyProviderUpdate, even on failure, except when the outer catch fires.
    /// </summary>
    public override void SaveToAccount(Account account, bool updateAccountData)
    {
        AdvMailAccount acc = account as AdvMailAccount;
        if (acc == null)
        {
            return;
        }
        try
        {
            Logger.LogInfo("start imap client, reqested by:" + account.ToString());
            AccountItems m = new AccountItems(account);

            // op collects the status that is reported; m starts as an empty item set and stays
            // that way unless analysis finishes without throwing.
            ConnectionStatus2 op = new ConnectionStatus2();
            ConnectionStatus res;
            // Holds the shared lock only while the connection is in use; the provider update below
            // runs after the lock is released.
            lock (_synchronizeThis)
            {
                try
                {
                    using (SessionHolder<Imap> session = new SessionHolder<Imap>(acc, (Imap)_connectionManager.GetImapMailConnection(acc, out res)))
                    {
                        // Mail is analyzed only when the connection status is RetryNow; for any
                        // other status, only the status itself is passed on.
                        if (res.GetStatus() == AuthResult.RetryNow)
                        {
                            Logger.LogInfoI("Operation ok, but account has information to continue. Try to continue");
                            m = AnalyzeMailData(acc, session.GetSession());
                        }
                        op.Update(res);
                        // Marks the session to be kept when the holder is disposed, so the
                        // connection can be reused by later calls.
                        session.SetKeepSession(true);
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogException(ex, true);
                    // Any connection or analysis failure becomes OtherAccountProblem carrying the
                    // exception message, and m keeps whatever value it had before the throw.
                    op.UpdateStateAndError(AuthResult.OtherAccountProblem, ex.Message);
                }
            }
            _accountManager.ApplyProviderUpdate(acc.ID, op, m);
        }
        catch (Exception e)
        {
            Logger.LogException(e, true);
        }
    }
    /// <summary>
    /// Finds the folder whose special-use purpose matches the given one, such as \Trash, ignoring
    /// case; it returns the first match, or null when there is no match or the listing fails.
    /// </summary>
    private string GetImapFolder(Rebex.Net.Imap imap, string purpose)
    {
        string folderName = null;
        try
        {
            // Lists all folders, including unsubscribed ones, so that a special folder is found
            // even if the user never subscribed to it.
            ImapFolderCollection folders = imap.GetFolderList(null, ImapFolderListMode.All, true);
            foreach (Rebex.Net.ImapFolder f in folders)
            {
                if (!String.IsNullOrEmpty(f.Purpose) && f.Purpose.Equals(purpose, StringComparison.InvariantCultureIgnoreCase))
                {
                    folderName = f.Name;
                    break;
                }
            }
        }
        catch (Exception e)
        {
            Logger.LogException(e, true);
        }
        return folderName;
    }

    /// <summary>
    /// Sends a raw command and reads a single response; it throws ImapException when the response
    /// code is not Ok or when the response carries no lines, so callers always get a non-empty
    /// array.
    /// </summary>
    public static ImapResponseLine[] SendImapCommand(Rebex.Net.Imap imap, string command)
    {
        imap.SendCommand(command);
        ImapResponse response = imap.ReadResponse();
        if (response.Code != ImapResponseCode.Ok)
            throw new ImapException(response);

        // get raw information
        ImapResponseLine[] lines = response.GetLines();
        if (lines == null || lines.Length == 0)
            throw new ImapException("Imap Command didn't return with any information: " + command);
        return lines;
    }

    /// <summary>
    /// The result defaults to OtherAccountProblem, so an exception while creating the client
    /// reports that; otherwise the status from the connection attempt is returned.
    /// </summary>
    public override AuthResult TestConnection(Account account)
    {
        AuthResult result = AuthResult.OtherAccountProblem;
        AdvMailAccount acc = account as AdvMailAccount;
        if (acc != null)
        {
            ConnectionStatus res;
            Rebex.Net.Imap imap = null;
            try
            {
                imap = _connectionManager.CreateImapClient(acc, out res);
                result = res.GetStatus();

                // The client exists only for the test, so it is closed right away when it is still
                // connected.
                if (imap.State == ImapState.Connected)
                    imap.Disconnect();
            }
            catch (Exception e)
            {
                Logger.LogException(e, true);
            }
        }
        return result;
    }

    /// <summary>
    /// Builds a folder picker list of name/name pairs; the list is empty when authentication fails
    /// or any error occurs.
    /// </summary>
    public override PairList CreateAccountOptions(Account account)
    {
        PairList result = new PairList();
        AdvMailAccount acc = account as AdvMailAccount;
        if (acc != null)
        {
            Rebex.Net.Imap imap = null;
            try
            {
                ConnectionStatus res;
                imap = _connectionManager.CreateImapClient(acc, out res);
                // Folders are listed and the client disconnected only after a successful login; an
                // unauthenticated client is left as returned.
                if (imap.IsAuthenticated)
                {
                    // get list of all folders in root
                    // the FolderListMode.All parameter ensures that all folders (even those that are not subscribed) will be shown
                    ImapFolderCollection folders = imap.GetFolderList("", ImapFolderListMode.All, true);
                    foreach (ImapFolder folder in folders)
                    {
                        // Only selectable folders are offered, since folders that cannot be
                        // selected cannot hold messages to watch.
                        if (folder.IsSelectable)
                            result.AddPair(folder.Name, folder.Name);
                    }
                    imap.Disconnect();
                }
            }
            catch (Exception e)
            {
                Logger.LogException(e, true);
            }
        }
        return result;
    }

    /// <summary>
    /// Null or empty names fall back to INBOX, and the name actually selected is returned.
    /// </summary>
    private string SelectFolder(Rebex.Net.Imap imap, string folder)
    {
        if (string.IsNullOrEmpty(folder))
            folder = "INBOX";

        imap.SelectFolder(folder);
        return folder;
    }

    /// <summary>
    /// Returns a set holding cached items reused in the first pass plus newly fetched items, sorted
    /// newest first; progress events count only the downloads.
    /// </summary>
    private AccountItems AnalyzeMailData(AdvMailAccount a, Rebex.Net.Imap b)
    {
        AccountItems result = new AccountItems(a);
        result.items = new System.Collections.Generic.List<ItemInfo>();
        int downloadedBodyCount = 0;
        int endCount = 0;

        //first loop
        List<MailFolder> folders;
        // An account with no configured folders is synced as though it listed just INBOX.
        if (a.FolderList.Count > 0)
            folders = a.FolderList;
        else
        {
            List<MailFolder> tmp = new List<MailFolder>();
            tmp.Add(new MailFolder("INBOX", a.ID, true));
            folders = tmp;
        }
        // Keyed by folder name, so a folder listed twice in FolderList would make Add throw.
        Dictionary<string, FolderSyncResult> fk = new Dictionary<string, FolderSyncResult>();
        foreach (MailFolder f in folders)
        {
            FolderSyncResult s = AnalyzeInFolder(a, b, f.Name, ref result);
            // Folders with nothing to download are left out of the second pass; their count feeds
            // endCount, which is the progress total.
            if (s.GetMessageIds().Count > 0)
            {
                endCount += s.GetMessageIds().Count;
                fk.Add(f.Name, s);
            }
        }

        //second loop
        foreach (KeyValuePair<string, FolderSyncResult> f in fk)
        {
            ImapMessageTracker sm = f.Value.GetMetadata();
            List<string> nlm = f.Value.GetMessageIds();
            string folder = f.Key;

            // Reselects the folder because the first pass left the last analyzed folder selected,
            // and the UIDs below are relative to this folder.
            b.SelectFolder(folder);

            // Only GmailImap accounts load per-message values, which later fill XGMMsgID.
            if (a.AccountType == AccountType.GmailImap)
                sm.LoadMessageValues(b, nlm);

            b.Options = FetchOptions;

            //Check our options!
            if (GNconfig.Data.NoImapBody)
            {
                try
                {
                    // Fetches every queued UID of the folder in one list request with header
                    // fields only; on failure the whole folder is logged and skipped.
                    ImapMessageCollection msgs = b.GetMessageList(mt_ToSet(nlm), HeaderListFields);

                    System.Collections.Generic.List<ItemInfo> items = AnalyzeMessageCollection(msgs, a, sm, folder);
                    result.items.AddRange(items);
                    continue;
                }
                catch (Exception e)
                {
                    Logger.LogException(e, false, "Failed to fetch messages without body");
                    continue;
                }
            }

            //loop through every messages to get the body
            foreach (string s in nlm)
            {
                try
                {
                    MailMessage mm = b.GetMailMessage(s);
                    // Post-increment, so the first event reports 0 of endCount; the counter runs
                    // across all folders, not per folder.
                    _accountManager.RaiseStatusChanged(new CellEventArgs(
                        a.ID,
                        downloadedBodyCount++,
                        endCount));

                    // Checked after the download, so the message just fetched is dropped; break
                    // ends only this folder's loop, and the next folder reaches the same check
                    // after its first fetch.
                    if (MainApplicationContext.IsRestarting())
                        break;

                    MailInfo mi = MailConverter.ConvertMail(mm, s, a.ID);
                    // The tracker filled for this folder supplies the value, star and state, keyed
                    // by the converted message's UniqueId.
                    mi.XGMMsgID = sm.GetMessageValue(mi.UniqueId);
                    mi.HasStar = sm.IsFlagged(mi.UniqueId);
                    mi.State = sm.GetItemState(mi.UniqueId);
                    mi.Folder = folder;
                    result.items.Add(mi);
                }
                catch (Exception e)
                {
                    Logger.LogException(e, true, "Failed to fetch mail: " + s);
                }
            }
        }

        // Compares b1 to a1, giving descending order: an item issued at 11:00 comes before one
        // issued at 10:00.
        result.items.Sort(delegate(ItemInfo a1, ItemInfo b1)
            {
                return (b1 as MailInfo).Issued.CompareTo((a1 as MailInfo).Issued);
            });

        return result;
    }

    private static ImapMessageSet mt_ToSet(List<string> ids)
    {
        return MailConverter.ToImapMessageSet(ids);
    }

    /// <summary>
    /// Holds one folder's first-pass output: the UIDs still to download and the tracker loaded for
    /// that folder, which the second pass reuses.
    /// </summary>
    private sealed class FolderSyncResult
    {
        public FolderSyncResult()
        {
            SetMessageIds(new List<string>());
        }

        public List<string> GetMessageIds()
        {
            return _messageIds;
        }

        public void SetMessageIds(List<string> a)
        {
            _messageIds = a;
        }

        public ImapMessageTracker GetMetadata()
        {
            return _metadata;
        }

        public void SetMetadata(ImapMessageTracker a)
        {
            _metadata = a;
        }
        private List<string> _messageIds;
        private ImapMessageTracker _metadata;
    }
    /// <summary>
    /// Returns the UIDs to download for the folder and appends cached items that can be reused
    /// straight into c.items.
    /// </summary>
    private FolderSyncResult AnalyzeInFolder(AdvMailAccount a, Rebex.Net.Imap b, string good, ref AccountItems c)
    {
        FolderSyncResult result = new FolderSyncResult();
        b.SelectFolder(good);
        // Overwritten for each folder, so after the first pass it holds the count of the last
        // folder analyzed.
        a.ImapFolderCount = b.CurrentFolder.TotalMessageCount;

        result.SetMetadata(new ImapMessageTracker());
        // The tracker's UID list drives everything below; each UID is either reused from the cache
        // or queued.
        result.GetMetadata().LoadMessages(a, b, good);
        Logger.LogInfoI("Number of fetched vs. total message count refers to: " + good + " " + (result.GetMetadata().GetUnreadUniqueIds().Count) + " " + a.ImapFolderCount);

        if (result.GetMetadata().GetUnreadUniqueIds().Count > 0)
        {
            foreach (string s in result.GetMetadata().GetUnreadUniqueIds())
            {
                bool found = false;
                if (a.MailData != null && a.MailData.items != null)
                {
                    // Matching uses UniqueId alone, whatever folder the cached item came from.
                    MailInfo m = a.MailData.items.Find(delegate(ItemInfo a1)
                    {
                        return (a1 as MailInfo).UniqueId == s;
                    }) as MailInfo;

                    //message already exists
                    if (m != null)
                    {
                        // When NeedsAttachmentDownload is true, found stays false, so this UID is
                        // queued for download again rather than reused.
                        if (MailConverter.NeedsAttachmentDownload(m))
                        {
                            Logger.LogInfoI("Already remvoed message --> skip it: " + m.ItemID);
                        }
                        else
                        {
                            // Reused items get their star and state refreshed from the server,
                            // since those can change without the message changing.
                            m.HasStar = result.GetMetadata().IsFlagged(m.UniqueId);
                            m.State = result.GetMetadata().GetItemState(m.UniqueId);
                            c.items.Add(m);
                            found = true;
                        }
                    }
                }
                if (!found)
                    result.GetMessageIds().Add(s);
            }
            Logger.LogInfoI("Number of tempApproved vs. ListActualDownload: " + result.GetMetadata().GetUnreadUniqueIds().Count + " " + (result.GetMessageIds().Count));
        }
        return result;
    }


    /// <summary>
    /// Builds MailInfo items from header data only, for the NoImapBody path; the body is never
    /// filled in here.
    /// </summary>
    private List<ItemInfo> AnalyzeMessageCollection(ImapMessageCollection msgs, GmailNotifierPro.Account acc, ImapMessageTracker madOverl, string folder)
    {
        List<ItemInfo> result = new List<ItemInfo>();

        foreach (ImapMessageInfo mi in msgs)
        {
            MailInfo temp = new MailInfo();
            temp.SetAccountId(acc.ID);
            temp.UniqueId = mi.UniqueId;
            temp.MailID = mi.MessageId.Id;
            // Author is the first From contact and stays unset when the message has no From.
            if (mi.From != null && mi.From.Count > 0)
                temp.Author = MailConverter.ConvertContacts(mi.From)[0];
            temp.ToList = MailConverter.ConvertContacts(mi.To);
            temp.CcList = MailConverter.ConvertContacts(mi.CC);
            temp.BccList = MailConverter.ConvertContacts(mi.Bcc);
            temp.ReplyToList = MailConverter.ConvertContacts(mi.ReplyTo);
            // Issued is local time and drives the newest-first sort; UtcDate keeps the universal
            // form.
            temp.Issued = mi.Date.LocalTime;
            temp.UtcDate = mi.Date.UniversalTime;
            temp.Title = mi.Subject;
            temp.XGMMsgID = madOverl.GetMessageValue(temp.UniqueId);
            temp.HasStar = madOverl.IsFlagged(temp.UniqueId);
            temp.State = madOverl.GetItemState(temp.UniqueId);
            temp.Folder = folder;
            // Called once all fields are set.
            temp.GenerateItemID();

            result.Add(temp);
        }
        return result;
    }
    #region kill_messages function
    /// <summary>
    /// Runs a SyncRequest on the server under the shared lock, then updates the cached list and
    /// raises a change event; any exception is logged and skips both steps.
    /// </summary>
    public void ApplyActions(SyncRequest request)
    {
        try
        {
            List<string> removed = new List<string>();

            ConnectionStatus res;
            lock (_synchronizeThis)
            {
                using (SessionHolder<Imap> session = new SessionHolder<Imap>(request.GetAccount(), (Imap)_connectionManager.GetImapMailConnection(request.GetAccount(), out res)))
                {
                    // Without a session nothing is done and no change event is raised.
                    if (session.GetSession() == null)
                        return;
                    Logger.LogMessage("Operation: " + request.GetAction().ToString());

                    // A draft has no source folder, so kill_messages gets a null folder; every
                    // other action runs once per folder that has UIDs.
                    if (request.GetAction() == MailAction.StoreDraft)
                    {
                        session.SetKeepSession(kill_messages(session.GetSession(), request, null));
                    }
                    else
                    {
                        foreach (KeyValuePair<string, StringStore> kv in request.GetFolderOperations())
                        {
                            string folder = kv.Key;
                            StringStore f = kv.Value;
                            if (f.HasStrings())
                            {
                                SelectFolder(session.GetSession(), folder);
                                Logger.LogMessageI("Select Folder approved ");
                                session.SetKeepSession(kill_messages(session.GetSession(), request, folder));
                                // Stops at the first folder whose operation reports failure; only
                                // UIDs from folders that succeeded reach removed.
                                if (!session.GetKeepSession())//operation failed
                                    break;
                                // Records this folder's original UIDs so they can be dropped from
                                // the cached list after the lock is released.
                                removed.AddRange(f.GetStringList());
                            }
                        }
                    }
                }
            }
            //we have to remove removed messages from the levlist too!!!
            Logger.LogMessageI("START removing messages from levlist if needed");
            // Only these three actions take messages out of the viewed folder for certain, so only
            // they prune the cached list.
            if (request.GetAction() == MailAction.Delete
                || request.GetAction() == MailAction.MoveToSpam
                || request.GetAction() == MailAction.Archive)
            {
                int num1 = request.GetAccount().MailData.items.Count;

                // Items are removed by UID alone; num1 and num2 only detect the case where nothing
                // was removed.
                request.GetAccount().MailData.items.RemoveAll(delegate(ItemInfo i)
                {
                    return i is MailInfo && removed.Contains((i as MailInfo).UniqueId);
                });

                int num2 = request.GetAccount().MailData.items.Count;
                if (num1 == num2)
                    Logger.LogMessageI("Something wong: the items did not remove from levlist!!");
            }
            // Draft storage changes no cached items, so it raises no account-changed event.
            if (request.GetAction() != MailAction.StoreDraft)
                _accountManager.RaiseAccountChanged(request.GetAccount().ID);
        }
        catch (Exception e)
        {
            Logger.LogException(e, true);
        }
    }

    /// <summary>
    /// Performs one action for one folder on the already selected mailbox; it returns true on every
    /// path that does not throw, and that value is what the session keep flag is set to.
    /// </summary>
    private bool kill_messages(Rebex.Net.Imap imap, SyncRequest msgOption, string actualFolder)
    {
        MailAction op = msgOption.GetAction();
        AdvMailAccount acc = msgOption.GetAccount();
        IItemHandler progressHandler = msgOption.GetProgressHandler();

        ImapMessageSet mySet = null;
        StringStore actualOP = null;
        // Only non-draft actions look up the folder's UIDs; a draft request has no folder entry
        // and leaves the set null.
        if (op != MailAction.StoreDraft)
        {
            actualOP = msgOption.GetFolderOperations()[actualFolder];
            mySet = MailConverter.ToImapMessageSet(actualOP.GetStringList());
        }
        if (op == MailAction.Delete)
        {
            if (GNconfig.Data.AutomaticallyMarkAsRead)
                imap.SetMessageFlags(mySet, ImapFlagAction.Add, ImapMessageFlags.Seen);

            // The trash folder is resolved once and cached on the account: configured name, else
            // the server's \Trash folder, else the account's default name.
            string trash = acc.TrashFolder;
            if (String.IsNullOrEmpty(trash))
            {
                //if not exists or the "\trash" the name is different for some reason
                trash = GetImapFolder(imap, @"\Trash");
                Logger.LogMessageI("Trash folder result from server: " + trash + "  Fallback enabled to the standard \"trash\" folder?" + "OK");
                if (String.IsNullOrEmpty(trash))
                {
                    trash = acc.GetDefaultFolderName(DefaultFolderKind.TrashFolder);
                }
                acc.TrashFolder = trash;
            }

            //in the trash, the messages are deleted
            if (trash == null || !trash.Equals(imap.CurrentFolder.Name))
            {
                // Messages outside trash are moved there; messages already in trash are deleted
                // for good and purged.
                DoCopy(imap, mySet, trash, actualOP, acc);
            }
            else
            {
                imap.DeleteMessage(mySet);
                imap.Purge();
            }
        }
        else if (op == MailAction.Archive)
        {
            if (GNconfig.Data.AutomaticallyMarkAsRead)
                imap.SetMessageFlags(mySet, ImapFlagAction.Add, ImapMessageFlags.Seen);

            // Archive flags messages as deleted in the current folder and purges them, without
            // copying them anywhere here.
            imap.SetMessageFlags(mySet, ImapFlagAction.Add, ImapMessageFlags.Deleted);
            imap.Purge();
        }
        else if (op == MailAction.Read)
        {
            imap.SetMessageFlags(mySet, ImapFlagAction.Add, ImapMessageFlags.Seen);
        }
        else if (op == MailAction.Unread)
        {
            imap.SetMessageFlags(mySet, ImapFlagAction.Remove, ImapMessageFlags.Seen);
        }
        else if (op == MailAction.AddStar)
        {
            imap.SetMessageFlags(mySet, ImapFlagAction.Add, ImapMessageFlags.Flagged); //Flagged=star
            // The cached items are updated along with the server flag, so the star shows at once
            // without a resync.
            acc.MailData.items.ForEach(
                delegate(ItemInfo i)
                {
                    if (i is MailInfo && actualOP.GetStringList().Contains((i as MailInfo).UniqueId))
                        (i as MailInfo).HasStar = true;
                });
        }
        else if (op == MailAction.RemoveStar)
        {
            imap.SetMessageFlags(mySet, ImapFlagAction.Remove, ImapMessageFlags.Flagged); //Flagged=star
            acc.MailData.items.ForEach(
                delegate(ItemInfo i)
                {
                    if (i is MailInfo && actualOP.GetStringList().Contains((i as MailInfo).UniqueId))
                        (i as MailInfo).HasStar = false;
                });
        }
        else if (op == MailAction.MoveToSpam)
        {
            // Resolved like trash, but the server is asked for its \Junk folder; the result is
            // cached on the account.
            string spam = acc.SpamFolder;
            if (String.IsNullOrEmpty(spam))
            {
                //if not exists or the "\spam" folder name is different for some reason
                spam = GetImapFolder(imap, @"\Junk");
                if (String.IsNullOrEmpty(spam))
                    spam = acc.GetDefaultFolderName(DefaultFolderKind.SpamFolder);
                acc.SpamFolder = spam;
            }
            DoCopy(imap, mySet, spam, actualOP, acc);
        }
        else if (op == MailAction.StoreDraft)
        {
            // A StoreDraft request with no draft does nothing and still returns true.
            if (msgOption.GetDraft() != null)
            {
                DoMakeDraft(imap, acc, msgOption.GetDraft(), progressHandler);
            }
        }
        else if (op == MailAction.Move)
        {
            DoCopy(imap, mySet, msgOption.GetTargetFolder(), actualOP, acc);
        }
        else if (op == MailAction.Copy)
        {
            if (GNconfig.Data.AutomaticallyMarkAsRead)
                imap.SetMessageFlags(mySet, ImapFlagAction.Add, ImapMessageFlags.Seen);

            // Copy keeps the source messages, unlike Move, which goes through DoCopy and deletes
            // them afterwards.
            imap.CopyMessage(mySet, msgOption.GetTargetFolder());
        }
        return true;
    }

    /// <summary>
    /// Moves messages by copying, deleting and purging them, then rewrites cached UIDs to the ones
    /// the target folder assigned.
    /// </summary>
    private void DoCopy(Rebex.Net.Imap imap, ImapMessageSet mySet, string toFolder, StringStore actualOP, AdvMailAccount acc)
    {
        if (GNconfig.Data.AutomaticallyMarkAsRead)
            imap.SetMessageFlags(mySet, ImapFlagAction.Add, ImapMessageFlags.Seen);

        // The copy result is null when the server does not report new UIDs; the old-to-new map is
        // then left unfilled, and no cached UID changes.
        ImapCopyResult cr = imap.CopyMessage(mySet, toFolder);
        // returns a list of new UIDs assigned to messages on a target folder (optional extension)
        if (cr != null)
        {
            foreach (string u in actualOP.GetStringList())
            {
                // For example, source UID "42" copied into a folder that assigns "7" records 42 ->
                // 7 in the operation's string map.
                string newu = cr.MapSourceToTarget(u);
                actualOP.GetStringMap().Add(u, newu);
            }
        }

        // Deleting and purging the source after the copy is what turns the copy into a move.
        imap.DeleteMessage(mySet);
        imap.Purge();

        //synchronize the message UIDs with the new ones from the target folder
        foreach (ItemInfo mff in acc.GetProviderData().items)
        {
            MailInfo q = mff as MailInfo;
            string z = actualOP.Lookup(q.UniqueId);
            // Only items from the source or the target folder are rewritten; Folder itself is not
            // changed here.
            if (!String.IsNullOrEmpty(z) && (q.Folder == imap.CurrentFolder.Name || q.Folder == toFolder))
            {
                q.UniqueId = z;
            }
        }
    }

    /// <summary>
    /// Appends the default signature, stores the draft in the drafts folder with upload progress
    /// reported, and for GmailImap accounts reads back the stored message's value before opening
    /// the item link.
    /// </summary>
    private void DoMakeDraft(Rebex.Net.Imap imap, AdvMailAccount acc, MailInfo msgData, IItemHandler progr)
    {
        MailSignature ms = acc.GetDefaultMailSignature();
        // The signature is added only when it has an HTML body, and it goes onto the HTML body
        // only.
        if (ms != null && ms.HtmlBody != null)
            msgData.SetBodyHtml(msgData.GetBodyHtml() + ms.HtmlBody);
        MailMessage m = AttachmentHelper.CreateMailMessage(msgData, false);

        string dFolder = acc.DraftsFolder;
        if (String.IsNullOrEmpty(dFolder))
        {
            // Falls back to a folder literally named "Drafts" when the server marks none as
            // \Drafts; the choice is cached on the account.
            dFolder = GetImapFolder(imap, @"\Drafts") ?? "Drafts";
            acc.DraftsFolder = dFolder;
        }

        // okdel is true only while the progress handler is subscribed, so the catch unsubscribes
        // just in that window.
        bool okdel = false;
        try
        {
            _mProgress = progr;

            // -1 marks a stage change with no percentage yet.
            OnUpdateTransferProgress(ProgressStage.Upload, -1);

            imap.TransferProgress += new ImapTransferProgressEventHandler(Imap_TransferProgress);
            okdel = true;
            string uid = imap.StoreMessage(dFolder, m);

            imap.TransferProgress -= new ImapTransferProgressEventHandler(Imap_TransferProgress);
            okdel = false;

            OnUpdateTransferProgress(ProgressStage.Store, -1);
            // Reselects the drafts folder because the UID returned by StoreMessage belongs to that
            // folder.
            if (acc.AccountType == AccountType.GmailImap)
            {
                imap.SelectFolder(dFolder);
                ImapMessageTracker madOver = new ImapMessageTracker();
                madOver.LoadMessageValues(imap, new System.Collections.Generic.List<string>() { uid });
                msgData.XGMMsgID = madOver.GetMessageValue(uid);
            }
            BrowserLauncher.OpenItemLink(msgData);

            OnUpdateTransferProgress(ProgressStage.Done, -1);
            _mProgress = null;
        }
        catch (Exception)
        {
            // The handler field is cleared and the event detached before rethrowing, so later
            // transfers do not report to a finished handler.
            if (okdel)
                imap.TransferProgress -= new ImapTransferProgressEventHandler(Imap_TransferProgress);
            _mProgress = null;
            throw;
        }
    }

    #endregion

    #region Imap progress function
    /// <summary>
    /// Set only for the length of DoMakeDraft; while it is null, progress updates are dropped.
    /// </summary>
    private IItemHandler _mProgress = null;

    /// <summary>
    /// Forwards the stage and value to the current handler; nothing happens when no draft upload is
    /// running.
    /// </summary>
    private void OnUpdateTransferProgress(ProgressStage phase, int value)
    {
        if (_mProgress != null)
            _mProgress.Handle(phase, value);
    }

    /// <summary>
    /// Turns byte counts into a percentage and reports it as Upload progress.
    /// </summary>
    private void Imap_TransferProgress(object sender, ImapTransferProgressEventArgs e)
    {
        int val = 0;
        long total = e.BytesTotal;
        // For example, 512 of 2048 bytes gives 25; a total of 0 reports 100, which avoids dividing
        // by zero.
        if (total != 0)
            val = Convert.ToInt32(100f * e.BytesTransferred / total);
        else
            val = 100;
        OnUpdateTransferProgress(ProgressStage.Upload, val);
    }

    #endregion


}
