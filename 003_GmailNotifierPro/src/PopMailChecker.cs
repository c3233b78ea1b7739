/*
 * Checks a POP3 mailbox, tests a POP3 login and deletes messages from a POP3 server, using Rebex
 * Pop3 clients from a connection manager. SaveToAccount opens a session under a static lock, has
 * FetchMessages build the newest items (reusing cached ones by UniqueId), then hands status and
 * items to the account manager. FetchMessages also moves the account's LastItemTimestamp forward.
 * DeleteMessages removes messages on the server by unique id, then drops them from the account's
 * cached MailData and raises an account-changed event.
 */
using System;
using System.Collections.Generic;
using BelroRia;
using GmailNotifierPro;
using Rebex.Net;

internal sealed class PopMailChecker : AccountEditorBase
{
    /// <summary>
    /// Static, so every instance shares it: fetch and delete sessions from all instances run one at
    /// a time.
    /// </summary>
    private static readonly object syncRoot = new object();

    private AccountManager accountManager;
    private ConnectionManager connectionManager;

    public PopMailChecker()
    {
        accountManager = MainApplicationContext.GetInstance().GetAlertManager();
        connectionManager = MainApplicationContext.GetInstance().GetNotificationQueue();
    }

    public override void SaveToAccount(Account account, bool force)
    {
        // Accounts that are not PopAccount are ignored without logging or a status update.
        PopAccount popAccount = account as PopAccount;
        if (popAccount == null)
        {
            return;
        }
        try
        {
            Logger.LogInfo(StringDecoder.Decode(-870395865) + account.ToString());
            // Starts as an item set for the account so a failed or unauthenticated connection
            // still passes a value to ApplyProviderUpdate.
            AccountItems items = new AccountItems(account);
            ConnectionStatus2 status = new ConnectionStatus2();
            lock (syncRoot)
            {
                try
                {
                    ConnectionStatus connectionStatus;
                    using (SessionHolder<Pop3> session = new SessionHolder<Pop3>(popAccount, (Pop3)connectionManager.GetImapMailConnection(popAccount, out connectionStatus)))
                    {
                        // Messages are fetched only after a successful login, but the connection
                        // status is copied into status in every case.
                        if (connectionStatus.GetStatus() == AuthResult.Success)
                        {
                            Logger.LogInfoI(StringDecoder.Decode(-870395834));
                            items = FetchMessages(popAccount, session.GetSession());
                        }
                        status.Update(connectionStatus);
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogException(ex, true, null);
                    // A failure inside the session becomes an Error status with the exception
                    // message, so the update below still runs.
                    status.UpdateStateAndError(AuthResult.Error, ex.Message);
                }
            }
            // Runs outside the lock, after the session has been disposed.
            accountManager.ApplyProviderUpdate(popAccount.ID, status, items);
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, true, null);
        }
    }

    public override AuthResult TestConnection(Account account)
    {
        // Stays Error when the account is not a PopAccount or the connection throws.
        AuthResult result = AuthResult.Error;
        PopAccount popAccount = account as PopAccount;
        if (popAccount != null)
        {
            Pop3 client = null;
            try
            {
                ConnectionStatus status;
                client = connectionManager.CreatePopClient(popAccount, out status);
                result = status.GetStatus();
                // The client is disconnected only when it reached the authenticated state.
                if (client.State == Pop3State.Authenticated)
                {
                    client.Disconnect();
                }
            }
            catch (Exception ex)
            {
                Logger.LogException(ex, true, null);
            }
        }
        return result;
    }

    /// <summary>
    /// Returns the cached or newly read items for the last MaxNumberOfMail entries of the server
    /// list, newest first, reporting progress per message.
    /// </summary>
    private AccountItems FetchMessages(PopAccount account, Pop3 client)
    {
        int processed = 0;
        AccountItems result = new AccountItems(account);
        result.items = new List<ItemInfo>();
        int messageCount = client.GetMessageCount();

        Logger.LogInfoI(string.Concat(StringDecoder.Decode(-870395786), account.MaxNumberOfMail,
            StringDecoder.Decode(-870395757), messageCount, StringDecoder.Decode(-870399333)));
        if (account.MailData.items != null)
        {
            Logger.LogInfoI(StringDecoder.Decode(-870395773) + account.MailData.items.Count);
        }

        Pop3MessageCollection messages = client.GetMessageList();
        int index = 0;
        foreach (Pop3MessageInfo message in messages)
        {
            Pop3MessageInfo current = message;
            index++;
            // Keeps only the tail of the list: with 50 messages and MaxNumberOfMail 20, indexes 31
            // to 50 pass. If MaxNumberOfMail is at least the count, every message passes.
            if (index > messageCount - account.MaxNumberOfMail)
            {
                bool known = false;
                if (account.MailData != null && account.MailData.items != null)
                {
                    // A cached MailInfo with the same UniqueId is reused unless it still needs
                    // attachments, in which case it is read again from the server.
                    MailInfo existing = account.MailData.items.Find(item => current.UniqueId.Equals((item as MailInfo).UniqueId)) as MailInfo;
                    if (existing != null)
                    {
                        if (MailConverter.NeedsAttachmentDownload(existing))
                        {
                            Logger.LogInfoI(StringDecoder.Decode(-870396661) + existing.ItemID);
                        }
                        else
                        {
                            result.items.Add(existing);
                            known = true;
                        }
                    }
                }
                if (!known)
                {
                    try
                    {
                        MailInfo mail;
                        // With NoImapBody set only headers, size and ids are requested; otherwise
                        // the whole message is downloaded and converted.
                        if (GNconfig.Data.NoImapBody)
                        {
                            mail = CreateMailInfo(client.GetMessageInfo(current.SequenceNumber,
                                Pop3ListFields.SequenceNumber | Pop3ListFields.UniqueId | Pop3ListFields.Length | Pop3ListFields.FullHeaders), account);
                        }
                        else
                        {
                            mail = MailConverter.ConvertMail(client.GetMailMessage(current.SequenceNumber), current.UniqueId, account.ID);
                        }
                        // Seconds since DateTime ticks began, not Unix seconds; a mail with no
                        // date gives 0.
                        long issued = mail.Issued.Ticks / TimeSpan.TicksPerSecond;
                        // New mail older than the account's last timestamp is skipped; reused
                        // cached items bypass this check.
                        if (issued >= account.LastItemTimestamp)
                        {
                            result.items.Add(mail);
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.LogException(ex, true, StringDecoder.Decode(-870395714) + current.SequenceNumber);
                    }
                }
                // processed counts handled messages; the total is the smaller of message count and
                // MaxNumberOfMail, e.g. min(50, 20) = 20.
                accountManager.RaiseStatusChanged(new CellEventArgs(account.ID, processed++, Math.Min(messageCount, account.MaxNumberOfMail)));
                // On restart the loop stops early and the partial list is still sorted and
                // returned.
                if (MainApplicationContext.IsRestarting())
                {
                    break;
                }
            }
        }

        // Sorts descending by Issued, so the last element is the oldest item.
        result.items.Sort((x, y) => (y as MailInfo).Issued.CompareTo((x as MailInfo).Issued));
        if (result.items.Count > 0)
        {
            // Seconds of the oldest kept item; e.g. a stored 1000 and an oldest item at 1200 set
            // LastItemTimestamp to 1200, while 900 leaves it unchanged.
            long lastTimestamp = result.items[result.items.Count - 1].Issued.Ticks / TimeSpan.TicksPerSecond;
            if (account.LastItemTimestamp == 0L || lastTimestamp > account.LastItemTimestamp)
            {
                account.LastItemTimestamp = lastTimestamp;
            }
        }
        return result;
    }

    /// <summary>
    /// Builds a MailInfo from header fields only, without a body.
    /// </summary>
    private MailInfo CreateMailInfo(Pop3MessageInfo info, Account account)
    {
        MailInfo mail = new MailInfo();
        mail.SetAccountId(account.ID);
        mail.UniqueId = info.UniqueId;
        if (info.MessageId != null)
        {
            mail.MailID = info.MessageId.Id;
        }
        // Only the first From contact becomes the author.
        if (info.From != null && info.From.Count > 0)
        {
            mail.Author = MailConverter.ConvertContacts(info.From)[0];
        }
        mail.ToList = MailConverter.ConvertContacts(info.To);
        mail.CcList = MailConverter.ConvertContacts(info.CC);
        mail.ReplyToList = MailConverter.ConvertContacts(info.ReplyTo);
        // Without a Date header Issued keeps its default value.
        if (info.Date != null)
        {
            mail.Issued = info.Date.LocalTime;
            mail.UtcDate = info.Date.UniversalTime;
        }
        mail.Title = info.Subject;
        mail.GenerateItemID();
        return mail;
    }

    /// <summary>
    /// Acts only when the request's GetHost() value is MailAction.Delete; the labels are treated as
    /// POP3 unique ids.
    /// </summary>
    public void DeleteMessages(PopAccountState request)
    {
        try
        {
            if (request.GetHost() != MailAction.Delete)
            {
                return;
            }
            lock (syncRoot)
            {
                Logger.LogMessage(string.Concat(StringDecoder.Decode(-870395710), request.GetHost().ToString(),
                    StringDecoder.Decode(-870398344), AppHelpers.JoinList<string>(request.GetLabels(), true),
                    StringDecoder.Decode(-870399333)));
                ConnectionStatus status;
                using (SessionHolder<Pop3> session = new SessionHolder<Pop3>(request.GetAccount(), (Pop3)connectionManager.GetImapMailConnection(request.GetAccount(), out status)))
                {
                    // Without a session nothing is deleted and the cached items are left
                    // untouched.
                    if (session.GetSession() == null)
                    {
                        return;
                    }
                    foreach (string uniqueId in request.GetLabels())
                    {
                        // Ids not found on the server are skipped.
                        int? sequenceNumber = session.GetSession().GetMessageSequenceNumber(uniqueId);
                        if (sequenceNumber.HasValue)
                        {
                            session.GetSession().Delete(sequenceNumber.Value);
                            // With a single id the loop ends right after it is deleted.
                            if (request.GetLabels().Count == 1)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            Logger.LogMessageI(StringDecoder.Decode(-870396584));
            int countBefore = request.GetAccount().MailData.items.Count;
            // Cached items are removed by UniqueId even if the server had no message with that id.
            request.GetAccount().MailData.items.RemoveAll(item => item is MailInfo && request.GetLabels().Contains((item as MailInfo).UniqueId));
            int countAfter = request.GetAccount().MailData.items.Count;
            // Equal counts mean none of the requested ids was in the cache.
            if (countBefore == countAfter)
            {
                Logger.LogMessageI(StringDecoder.Decode(-870396555));
            }
            accountManager.RaiseAccountChanged(request.GetAccount().ID);
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, true, null);
        }
    }
}
