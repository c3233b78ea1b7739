/*
 * Syncs an Exchange account's mail through Exchange Web Services and writes user actions on
 * messages back to the server. SaveToAccount calls GetMailData, which gets new items from an
 * ExchangeMailFetcher, reuses MailInfo entries already cached on the account where it can, and
 * binds the rest one by one in FetchMailInfos. The merged list and a connection status then go to
 * the shared AccountManager. TestConnection and CreateAccountOptions each build a fresh
 * ExchangeService from the account, either to probe the Inbox or to list folder paths.
 * ApplyMailAction sets read, unread, star or unstar, or deletes messages, under a static lock,
 * then prunes the cache on delete and raises an account-changed event.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Exchange.WebServices.Data;
using GmailNotifierPro;
using BelroRia;

internal sealed class ExchangeMailSync : AccountEditorBase
{
    /// <summary>
    /// Application-wide manager from MainApplicationContext; it receives sync results, progress
    /// events and account-changed events.
    /// </summary>
    private AccountManager accountManager;
    private ExchangeServiceFactory exchangeServiceManager;
    public ExchangeMailSync()
    {
        this.accountManager = MainApplicationContext.GetInstance().GetAlertManager();
        this.exchangeServiceManager = new ExchangeServiceFactory();
    }
    #region FieldDeclaration
    /// <summary>
    /// Static, so ApplyMailAction calls on every instance of this class run one at a time.
    /// </summary>
    private static object _objectLock1 = new object();

    #endregion

    /// <summary>
    /// Returns without doing anything for non-Exchange accounts, and b is never read. The inner
    /// catch means a failure in GetMailData still reaches ApplyProviderUpdate, with an empty
    /// AccountItems, a Fail state and the exception message.
    /// </summary>
    public override void SaveToAccount(Account a, bool b)
    {
        ExchangeAccount exAccount = a as ExchangeAccount;
        if (exAccount == null) { return; }
        try
        {
            Logger.LogInfo(StringDecoder.Decode(-870396697) + a.ToString());
            AccountItems mailData = new AccountItems(a);
            ConnectionStatus2 errorObj = new ConnectionStatus2();
            try
            {
                ConnectionStatus responseObj;
                mailData = this.GetMailData(exAccount, out responseObj);
                errorObj.Update(responseObj);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true);
                errorObj.UpdateStateAndError(AuthResult.Fail, ex.Message);
            }
            this.accountManager.ApplyProviderUpdate(exAccount.ID, errorObj, mailData);
        }
        catch (Exception ex)
        {
            // Catches failures in logging, status building or the manager update, so none escape
            // to the caller.
            Logger.LogException(ex, true);
        }
    }

    /// <summary>
    /// Returns Fail for non-Exchange accounts. Otherwise binding the Inbox is the probe, and any
    /// exception is mapped to a result by the factory's ClassifyError.
    /// </summary>
    public override AuthResult TestConnection(Account a)
    {
        AuthResult state = AuthResult.Fail;
        ExchangeAccount exAccount = a as ExchangeAccount;
        if (exAccount != null)
        {
            try
            {
                ExchangeService service = this.exchangeServiceManager.CreateExchangeService(exAccount);
                Folder.Bind(service, WellKnownFolderName.Inbox);
                state = AuthResult.Succeed;
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true);
                state = this.exchangeServiceManager.ClassifyError(ex);
            }
        }
        return state;
    }

    /// <summary>
    /// Each folder path is used as both key and value of a pair. On an exception the pairs added so
    /// far are returned.
    /// </summary>
    public override PairList CreateAccountOptions(Account a)
    {
        PairList data = new PairList();
        ExchangeAccount exAccount = a as ExchangeAccount;
        if (exAccount != null)
        {
            try
            {
                ExchangeService service = this.exchangeServiceManager.CreateExchangeService(exAccount);
                // Only one page of up to 200 folders is requested, so folders beyond it are not
                // listed and cannot serve as parents.
                FolderView view = new FolderView(200);
                view.PropertySet = new PropertySet(BasePropertySet.IdOnly);
                view.PropertySet.Add(FolderSchema.DisplayName);
                view.PropertySet.Add(FolderSchema.ParentFolderId);
                view.Traversal = FolderTraversal.Deep;
                FindFoldersResults folderResult = service.FindFolders(WellKnownFolderName.MsgFolderRoot, view);
                // Copied into a list to act as the lookup table for parent resolution in
                // GetFolderPath.
                List<Folder> folders = folderResult.Folders.ToList();
                foreach (Folder f in folderResult.Folders)
                {
                    // Search, contacts, task and calendar folders are left out of the options.
                    if (!(f is SearchFolder || f is ContactsFolder || f is TasksFolder || f is CalendarFolder))
                    {
                        string path = this.GetFolderPath(f, folders);
                        data.AddPair(path, path);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true);
            }
        }
        return data;
    }

    /// <summary>
    /// Builds the path recursively by finding the parent in b by UniqueId and prefixing its path. A
    /// folder with no ParentFolderId yields an empty string. A parent not found in b ends the
    /// recursion, so such a folder's path is just its name. Example: Sub under Inbox, whose parent
    /// is absent, gives Inbox, the separator, then Sub.
    /// </summary>
    private string GetFolderPath(Folder a, List<Folder> b)
    {
        string c = string.Empty;

        if (a.ParentFolderId != null)
        {
            Folder parentFolder = b.Find(x => x.Id != null && a.ParentFolderId.UniqueId.Equals(x.Id.UniqueId));
            if (parentFolder != null) { c = this.GetFolderPath(parentFolder, b); }
            // The separator is added only after a non-empty prefix, so paths never start with it.
            if (!string.IsNullOrEmpty(c)) { c += StringDecoder.Decode(-870391215); }
            c += a.DisplayName;
        }
        return c;
    }

    /// <summary>
    /// On an exception the items collected so far are still returned with the classified status, so
    /// the caller always gets a list, possibly partial.
    /// </summary>
    private AccountItems GetMailData(ExchangeAccount a, out ConnectionStatus b)
    {
        b = new ConnectionStatus(); AccountItems c = new AccountItems(a); c.items = new List<ItemInfo>();
        try
        {
            List<Item> itemList = new List<Item>();
            ExchangeService service = this.exchangeServiceManager.CreateExchangeService(a);
            ExchangeMailFetcher fetcher = new ExchangeMailFetcher();
            fetcher.FetchItems(a, service);
            foreach (Item i in fetcher.GetNewItems())
            {
                #region delete
                bool x = false;
                // Items that are not EmailMessage are dropped entirely, neither reused nor
                // fetched.
                if (i is EmailMessage)
                {
                    if (a.MailData != null && a.MailData.items != null)
                    {
                        // Looks up the account's previous MailData by Exchange UniqueId so
                        // messages already converted need not be bound again.
                        MailInfo item = a.MailData.items.Find(m => i.Id != null && (m as MailInfo).ItemID == i.Id.UniqueId) as MailInfo;
                        if (item != null)
                        {
                            // Cached entries that need attachment download are only logged and
                            // then rebound in full. Other cached entries are reused with star and
                            // state refreshed from the fetcher.
                            if (MailConverter.NeedsAttachmentDownload(item))
                            {
                                Logger.LogInfoI(StringDecoder.Decode(-870396661) + item.ItemID);
                            }
                            else
                            {
                                item.HasStar = fetcher.ContainsFlagged(item.ItemID);
                                item.State = fetcher.GetItemState(item.ItemID);
                                c.items.Add(item);
                                x = true;
                            }
                        }
                    }
                    if (!x)
                    {
                        itemList.Add(i);
                    }
                }
                #endregion
            }
            c.items.AddRange(this.FetchMailInfos(service, a, itemList));
            // Newest first: comparing m with n reverses the order, so mails sent at 09:00 and
            // 10:00 end up as 10:00 then 09:00.
            c.items.Sort((n, m) => (m as MailInfo).Issued.CompareTo((n as MailInfo).Issued));
            b.Set(AuthResult.Succeed, null);
        }
        catch (Exception ex)
        {
            b.Set(this.exchangeServiceManager.ClassifyError(ex), null);
            Logger.LogException(ex, true);
        }
        return c;
    }

    /// <summary>
    /// Binds each pending item with first-class properties plus two extended properties; the one
    /// tagged 4240 is what IsFlagged reads. A failed bind or conversion is logged and skips only
    /// that item.
    /// </summary>
    private List<ItemInfo> FetchMailInfos(ExchangeService a, ExchangeAccount b, List<Item> e)
    {
        List<ItemInfo> mailInfoList = new List<ItemInfo>(); int count = 0;
        foreach (Item item in e)
        {
            try
            {
                ExtendedPropertyDefinition liststate = new ExtendedPropertyDefinition(4115, MapiPropertyType.Binary);
                ExtendedPropertyDefinition flagStatus = new ExtendedPropertyDefinition(4240, MapiPropertyType.Integer);
                PropertySet propertySet = new PropertySet(BasePropertySet.FirstClassProperties, new PropertyDefinitionBase[] { liststate, flagStatus });
                EmailMessage emailMessage = EmailMessage.Bind(a, item.Id, propertySet);
                // Progress is raised before the restart check, and count is incremented after use,
                // so three items report 0, 1 and 2 of 3.
                accountManager.RaiseStatusChanged(new CellEventArgs(b.ID, count++, e.Count));
                // A restart stops the loop, and the messages converted so far are returned.
                if (MainApplicationContext.IsRestarting()) { break; }
                MailInfo mailInfo = new MailInfo();
                mailInfo.SetAccountId(b.ID);
                mailInfo.ItemID = emailMessage.Id.UniqueId;
                mailInfo.Title = emailMessage.Subject;
                mailInfo.Issued = emailMessage.DateTimeSent;
                if (emailMessage.From != null)
                {
                    mailInfo.Author = new ContactItem(emailMessage.From.Name, emailMessage.From.Address);
                }
                mailInfo.ToList = this.ToContactItems(emailMessage.ToRecipients);
                mailInfo.CcList = this.ToContactItems(emailMessage.CcRecipients);
                mailInfo.BccList = this.ToContactItems(emailMessage.BccRecipients);
                mailInfo.ReplyToList = this.ToContactItems(emailMessage.ReplyTo);
                // Reading the OWA query string can throw; the URL is then left unset rather than
                // losing the whole message.
                try { mailInfo.OwaItemURL = emailMessage.WebClientReadFormQueryString; }
                catch (Exception) { }
                if (emailMessage.IsRead)
                {
                    mailInfo.State = ItemState.Read;
                }
                else
                {
                    mailInfo.State = ItemState.Unread;
                }
                mailInfo.HasAttachments = emailMessage.HasAttachments;
                // The same attachment collection is converted twice, and the boolean decides which
                // of the two lists each result fills.
                mailInfo.MailAttachmentList = MailConverter.ConvertExchangeAttachments(emailMessage.Attachments, false);
                mailInfo.LinkedResourceList = MailConverter.ConvertExchangeAttachments(emailMessage.Attachments, true);
                if (emailMessage.Body != null)
                {
                    if (emailMessage.Body.BodyType == BodyType.HTML)
                    {
                        mailInfo.SetBodyHtml(emailMessage.Body.Text);
                    }
                    else
                    {
                        mailInfo.SetBodyText(emailMessage.Body.Text);
                    }
                }
                mailInfo.HasStar = this.IsFlagged(emailMessage.ExtendedProperties);
                mailInfoList.Add(mailInfo);
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true);
            }
        }
        return mailInfoList;
    }

    /// <summary>
    /// Scans for the first property tagged 4240 and converts its value to int; only 2 counts as
    /// starred. A null collection, an absent property or an unconvertible value leaves 0, meaning
    /// not starred. Exceptions on single entries are swallowed so the scan goes on.
    /// </summary>
    private bool IsFlagged(ExtendedPropertyCollection a)
    {
        int flagValue = 0;
        if (a != null)
        {
            foreach (ExtendedProperty ep in a)
            {
                try
                {
                    ExtendedPropertyDefinition epd = ep.PropertyDefinition;
                    if (epd != null && epd.Tag != null && epd.Tag.Value == 4240 && ep.Value != null)
                    {
                        flagValue = Convert.ToInt32(ep.Value);
                        break;
                    }
                }
                catch (Exception) { }
            }
        }
        return flagValue == 2;
    }

    /// <summary>
    /// A null collection gives an empty list, never null.
    /// </summary>
    private List<ContactItem> ToContactItems(EmailAddressCollection a)
    {
        List<ContactItem> r = new List<ContactItem>();
        if (a != null)
        {
            foreach (EmailAddress cc in a)
            {
                r.Add(new ContactItem(cc.Name, cc.Address));
            }
        }
        return r;
    }

    /// <summary>
    /// Applies the one action from a.GetSettings() to every message id in a.GetLabels(), holding
    /// the static lock throughout. An exception on any message aborts the remaining messages, the
    /// cache pruning and the change event, and is only logged.
    /// </summary>
    public void ApplyMailAction(SyncTarget a)
    {
        ExchangeService service;
        EmailMessage emailMessage;
        try
        {
            lock (_objectLock1)
            {
                service = exchangeServiceManager.CreateExchangeService(a.GetAccount());
                foreach (string s in a.GetLabels())
                {
                    // An empty PropertySet is enough, since only the id is needed to set a
                    // property and call Update.
                    emailMessage = EmailMessage.Bind(service, s, new PropertySet());
                    if (emailMessage != null)
                    {
                        if (a.GetSettings() == MailAction.Read)
                        {
                            emailMessage.IsRead = true;
                            emailMessage.Update(ConflictResolutionMode.AutoResolve);
                        }
                        else if (a.GetSettings() == MailAction.Unread)
                        {
                            emailMessage.IsRead = false;
                            emailMessage.Update(ConflictResolutionMode.AutoResolve);
                        }
                        else if (a.GetSettings() == MailAction.AddStar)
                        {
                            ExtendedPropertyDefinition flagStatus = new ExtendedPropertyDefinition(4240, MapiPropertyType.Integer);
                            // Starring writes 2 to the property that IsFlagged reads; unstarring
                            // below writes 0.
                            emailMessage.SetExtendedProperty(flagStatus, 2.ToString());
                            emailMessage.Update(ConflictResolutionMode.AutoResolve);
                        }
                        else if (a.GetSettings() == MailAction.RemoveStar)
                        {
                            ExtendedPropertyDefinition flagStatus = new ExtendedPropertyDefinition(4240, MapiPropertyType.Integer);
                            emailMessage.SetExtendedProperty(flagStatus, 0.ToString());
                            emailMessage.Update(ConflictResolutionMode.AutoResolve);
                        }
                        else if (a.GetSettings() == MailAction.Delete)
                        {
                            // Moves the message to Deleted Items instead of deleting it for good.
                            emailMessage.Delete(DeleteMode.MoveToDeletedItems);
                        }
                    }
                }
                Logger.LogMessageI(StringDecoder.Decode(-870396584));
                // For deletes, the same ids are removed from the cached list so the change shows
                // before the next sync. An unchanged count is logged.
                if (a.GetSettings() == MailAction.Delete)
                {
                    int beforeCount = a.GetAccount().MailData.items.Count;
                    a.GetAccount().MailData.items.RemoveAll(m => m is MailInfo && a.GetLabels().Contains((m as MailInfo).ItemID));
                    int afterCount = a.GetAccount().MailData.items.Count;
                    if (beforeCount == afterCount)
                    {
                        Logger.LogMessageI(StringDecoder.Decode(-870396555));
                    }
                }
                // Raised after every action, so listeners refresh even when only read or star
                // state changed.
                accountManager.RaiseAccountChanged(a.GetAccount().ID);
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, true);
        }
    }
}
