// Stand-in for Rebex.Net Imap: hands on to MailKit's ImapClient (folders, fetches, flags, copies, appends, IDLE).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Search;
using MimeKit;
using Rebex.Mail;

namespace Rebex.Net
{
    public enum ImapSecurity
    {
        Unsecure,
        Explicit,
        Implicit
    }

    public enum ImapState
    {
        Disconnected,
        Connected,
        Authenticated
    }

    public enum ImapFolderListMode
    {
        All
    }

    [Flags]
    public enum ImapOptions
    {
    }

    [Flags]
    public enum ImapListFields
    {
    }

    public enum ImapFlagAction
    {
        Add,
        Remove
    }

    [Flags]
    public enum ImapMessageFlags
    {
        Seen = 1,
        Flagged = 4,
        Deleted = 8
    }

    public enum ImapNotification
    {
        New,
        Missing
    }

    public delegate void ImapNotificationEventHandler(object sender, ImapNotificationEventArgs e);

    public delegate void ImapTransferProgressEventHandler(object sender, ImapTransferProgressEventArgs e);

    public class Imap : NetworkSession, ITransferProgress
    {
        private IMailFolder current;
        private int lastCount;
        private CancellationTokenSource idleDone;

        public event ImapNotificationEventHandler Notification;

        public event ImapTransferProgressEventHandler TransferProgress;

        private ImapClient Client
        {
            get { return (ImapClient)Service; }
        }

        internal override MailService CreateService(IProtocolLogger logger)
        {
            return new ImapClient(logger);
        }

        public void Connect(string serverName, int serverPort, TlsParameters parameters, ImapSecurity security)
        {
            current = null;
            Open(serverName, serverPort, parameters, ToOptions((int)security));
        }

        public ImapState State
        {
            get
            {
                if (Service == null || !Client.IsConnected)
                {
                    return ImapState.Disconnected;
                }
                return Client.IsAuthenticated ? ImapState.Authenticated : ImapState.Connected;
            }
        }

        public bool IsAuthenticated
        {
            get { return Service != null && Client.IsAuthenticated; }
        }

        public ImapOptions Options { get; set; }

        public ImapFolder CurrentFolder
        {
            get { return current == null ? null : new ImapFolder(current); }
        }

        public ImapFolderCollection GetFolderList(string folderName, ImapFolderListMode mode, bool recursive)
        {
            IList<IMailFolder> folders = Client.GetFolders(Client.PersonalNamespaces[0], StatusItems.None, false);
            return new ImapFolderCollection(folders.Select(f => new ImapFolder(f)).ToList());
        }

        public void SelectFolder(string folderName)
        {
            IMailFolder folder = Client.GetFolder(folderName);
            folder.Open(FolderAccess.ReadWrite);
            folder.CountChanged -= FolderCountChanged;
            folder.CountChanged += FolderCountChanged;
            folder.MessageExpunged -= FolderMessageExpunged;
            folder.MessageExpunged += FolderMessageExpunged;
            lastCount = folder.Count;
            current = folder;
        }

        private void FolderCountChanged(object sender, EventArgs e)
        {
            int count = ((IMailFolder)sender).Count;
            if (count > lastCount)
            {
                OnNotification(ImapNotification.New, count);
            }
            lastCount = count;
        }

        private void FolderMessageExpunged(object sender, MessageEventArgs e)
        {
            lastCount = ((IMailFolder)sender).Count;
            OnNotification(ImapNotification.Missing, lastCount);
        }

        private void OnNotification(ImapNotification kind, int number)
        {
            ImapNotificationEventHandler handler = Notification;
            if (handler != null)
            {
                handler(this, new ImapNotificationEventArgs(kind, number));
            }
        }

        public ImapMessageCollection GetMessageList(ImapMessageSet set, ImapListFields fields)
        {
            IList<IMessageSummary> summaries = current.Fetch(set.Ids,
                MessageSummaryItems.UniqueId | MessageSummaryItems.Envelope | MessageSummaryItems.Flags | MessageSummaryItems.InternalDate | MessageSummaryItems.Size | MessageSummaryItems.GMailMessageId);
            return new ImapMessageCollection(summaries.Select(s => new ImapMessageInfo(s)).ToList());
        }

        // The messages of the current folder that meet all the parameters, with their UIDs and flags only.
        public ImapMessageCollection Search(params ImapSearchParameter[] parameters)
        {
            SearchQuery query = SearchQuery.All;
            foreach (ImapSearchParameter parameter in parameters)
            {
                query = query.And(parameter.Query);
            }
            IList<UniqueId> uids = current.Search(query);
            IList<IMessageSummary> summaries = uids.Count == 0 ? new List<IMessageSummary>()
                : current.Fetch(uids, MessageSummaryItems.UniqueId | MessageSummaryItems.Flags | MessageSummaryItems.GMailMessageId);
            return new ImapMessageCollection(summaries.Select(s => new ImapMessageInfo(s)).ToList());
        }

        public MailMessage GetMailMessage(string uniqueId)
        {
            return new MailMessage(current.GetMessage(UniqueId.Parse(uniqueId)));
        }

        public void SetMessageFlags(ImapMessageSet set, ImapFlagAction action, ImapMessageFlags flags)
        {
            if (action == ImapFlagAction.Add)
            {
                current.AddFlags(set.Ids, (MessageFlags)flags, true);
            }
            else
            {
                current.RemoveFlags(set.Ids, (MessageFlags)flags, true);
            }
        }

        public void DeleteMessage(ImapMessageSet set)
        {
            current.AddFlags(set.Ids, MessageFlags.Deleted, true);
        }

        public void Purge()
        {
            current.Expunge();
        }

        public ImapCopyResult CopyMessage(ImapMessageSet set, string targetFolder)
        {
            UniqueIdMap map = current.CopyTo(set.Ids, Client.GetFolder(targetFolder));
            return map.Count == 0 ? null : new ImapCopyResult(map);
        }

        public string StoreMessage(string folderName, MailMessage message)
        {
            UniqueId? uid = Client.GetFolder(folderName).Append(message.Message, MessageFlags.None, default(CancellationToken), this);
            return uid.HasValue ? uid.Value.Id.ToString() : null;
        }

        void ITransferProgress.Report(long bytesTransferred, long totalSize)
        {
            ImapTransferProgressEventHandler handler = TransferProgress;
            if (handler != null)
            {
                handler(this, new ImapTransferProgressEventArgs(totalSize, bytesTransferred));
            }
        }

        void ITransferProgress.Report(long bytesTransferred)
        {
            ((ITransferProgress)this).Report(bytesTransferred, 0);
        }

        public void SendCommand(string command)
        {
            throw new NotSupportedException("MailKit has no raw IMAP command interface: " + command);
        }

        public ImapResponse ReadResponse()
        {
            throw new NotSupportedException("MailKit has no raw IMAP command interface.");
        }

        public void CheckForUpdates()
        {
            Client.NoOp();
        }

        public IAsyncResult BeginCheckForUpdates(int maxWait, AsyncCallback callback, object state)
        {
            CancellationTokenSource done = new CancellationTokenSource(maxWait);
            idleDone = done;
            Task task = Task.Factory.StartNew(s => Client.Idle(done.Token), state, TaskCreationOptions.LongRunning);
            if (callback != null)
            {
                task.ContinueWith(t => callback(t));
            }
            return task;
        }

        public void EndCheckForUpdates(IAsyncResult asyncResult)
        {
            ((Task)asyncResult).GetAwaiter().GetResult();
        }

        public void Abort()
        {
            CancellationTokenSource done = idleDone;
            if (done != null)
            {
                done.Cancel();
            }
        }
    }

    public class ImapFolder
    {
        private readonly IMailFolder folder;

        internal ImapFolder(IMailFolder folder)
        {
            this.folder = folder;
        }

        public string Name
        {
            get { return folder.FullName; }
        }

        public string Purpose
        {
            get
            {
                FolderAttributes a = folder.Attributes;
                return (a & FolderAttributes.Trash) != 0 ? @"\Trash" : (a & FolderAttributes.Junk) != 0 ? @"\Junk"
                    : (a & FolderAttributes.Drafts) != 0 ? @"\Drafts" : (a & FolderAttributes.Sent) != 0 ? @"\Sent"
                    : (a & FolderAttributes.Archive) != 0 ? @"\Archive" : (a & FolderAttributes.All) != 0 ? @"\All" : null;
            }
        }

        public bool IsSelectable
        {
            get { return (folder.Attributes & (FolderAttributes.NoSelect | FolderAttributes.NonExistent)) == 0; }
        }

        public int TotalMessageCount
        {
            get { return folder.Count; }
        }
    }

    public class ImapFolderCollection : System.Collections.ObjectModel.ReadOnlyCollection<ImapFolder>
    {
        internal ImapFolderCollection(IList<ImapFolder> list)
            : base(list)
        {
        }
    }

    public class ImapMessageSet
    {
        public ImapMessageSet(string[] uniqueIds)
        {
            Ids = uniqueIds.Select(UniqueId.Parse).ToList();
        }

        internal IList<UniqueId> Ids { get; private set; }
    }

    public class ImapMessageInfo
    {
        private readonly IMessageSummary summary;

        internal ImapMessageInfo(IMessageSummary summary)
        {
            this.summary = summary;
        }

        public string UniqueId
        {
            get { return summary.UniqueId.Id.ToString(); }
        }

        public Mime.Headers.MessageId MessageId
        {
            // the header's value, empty when the mail has none
            get { return new Mime.Headers.MessageId(summary.Envelope.MessageId); }
        }

        public Mime.Headers.MailAddressCollection From
        {
            get { return Mime.Headers.MailAddressCollection.From(summary.Envelope.From); }
        }

        public Mime.Headers.MailAddressCollection To
        {
            get { return Mime.Headers.MailAddressCollection.From(summary.Envelope.To); }
        }

        public Mime.Headers.MailAddressCollection CC
        {
            get { return Mime.Headers.MailAddressCollection.From(summary.Envelope.Cc); }
        }

        public Mime.Headers.MailAddressCollection Bcc
        {
            get { return Mime.Headers.MailAddressCollection.From(summary.Envelope.Bcc); }
        }

        public Mime.Headers.MailAddressCollection ReplyTo
        {
            get { return Mime.Headers.MailAddressCollection.From(summary.Envelope.ReplyTo); }
        }

        public Mime.Headers.MailDateTime Date
        {
            get { return new Mime.Headers.MailDateTime(summary.Envelope.Date ?? summary.InternalDate ?? DateTimeOffset.Now); }
        }

        public string Subject
        {
            get { return summary.Envelope.Subject; }
        }

        public ImapMessageFlags Flags
        {
            get { return (ImapMessageFlags)((int)(summary.Flags ?? MessageFlags.None) & (int)(ImapMessageFlags.Seen | ImapMessageFlags.Flagged | ImapMessageFlags.Deleted)); }
        }

        // Gmail's X-GM-MSGID; null when the server has no Gmail extensions.
        public string GMailMessageId
        {
            get { return summary.GMailMessageId.HasValue ? summary.GMailMessageId.Value.ToString() : null; }
        }
    }

    public class ImapSearchParameter
    {
        private ImapSearchParameter(SearchQuery query)
        {
            Query = query;
        }

        internal SearchQuery Query { get; private set; }

        public static ImapSearchParameter HasFlagsNoneOf(ImapMessageFlags flags)
        {
            return new ImapSearchParameter(SearchQuery.NotFlags((MessageFlags)flags));
        }

        public static ImapSearchParameter HasFlagsAllOf(ImapMessageFlags flags)
        {
            return new ImapSearchParameter(SearchQuery.HasFlags((MessageFlags)flags));
        }

        // Arrived on or after the given day (IMAP SINCE).
        public static ImapSearchParameter Arrived(DateTime since)
        {
            return new ImapSearchParameter(SearchQuery.DeliveredAfter(since.Date));
        }
    }

    public class ImapMessageCollection : System.Collections.ObjectModel.ReadOnlyCollection<ImapMessageInfo>
    {
        internal ImapMessageCollection(IList<ImapMessageInfo> list)
            : base(list)
        {
        }
    }

    public class ImapCopyResult
    {
        private readonly UniqueIdMap map;

        internal ImapCopyResult(UniqueIdMap map)
        {
            this.map = map;
        }

        public string MapSourceToTarget(string uniqueId)
        {
            UniqueId target;
            return map.TryGetValue(MailKit.UniqueId.Parse(uniqueId), out target) ? target.Id.ToString() : null;
        }
    }

    public class ImapNotificationEventArgs : EventArgs
    {
        internal ImapNotificationEventArgs(ImapNotification notification, int number)
        {
            Notification = notification;
            Number = number;
        }

        public ImapNotification Notification { get; private set; }
        public int Number { get; private set; }
    }

    public class ImapTransferProgressEventArgs : EventArgs
    {
        internal ImapTransferProgressEventArgs(long bytesTotal, long bytesTransferred)
        {
            BytesTotal = bytesTotal;
            BytesTransferred = bytesTransferred;
        }

        public long BytesTotal { get; private set; }
        public long BytesTransferred { get; private set; }
    }

    public enum ImapResponseCode
    {
        Ok
    }

    public class ImapResponseLine
    {
    }

    public class ImapResponse
    {
        private ImapResponse()
        {
        }

        public ImapResponseCode Code { get; private set; }

        public ImapResponseLine[] GetLines()
        {
            return new ImapResponseLine[0];
        }
    }

    public class ImapException : Exception
    {
        public ImapException(string message)
            : base(message)
        {
        }

        public ImapException(ImapResponse response)
            : base("IMAP command failed: " + response.Code)
        {
        }
    }
}
