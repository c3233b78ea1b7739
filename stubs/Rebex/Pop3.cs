// Stand-in for Rebex.Net Pop3: hands on to MailKit's Pop3Client (sequence numbers are 1-based, MailKit's indexes 0-based).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MailKit;
using MailKit.Net.Pop3;
using MimeKit;
using Rebex.Mail;
using Rebex.Mime.Headers;

namespace Rebex.Net
{
    public enum Pop3Security
    {
        Unsecure,
        Explicit,
        Implicit
    }

    public enum Pop3State
    {
        Disconnected,
        Connected,
        Authenticated
    }

    [Flags]
    public enum Pop3ListFields
    {
        SequenceNumber = 1,
        UniqueId = 2,
        Length = 4,
        FullHeaders = 8
    }

    public class Pop3 : NetworkSession
    {
        private Pop3Client Client
        {
            get { return (Pop3Client)Service; }
        }

        internal override MailService CreateService(IProtocolLogger logger)
        {
            return new Pop3Client(logger);
        }

        public void Connect(string serverName, int serverPort, TlsParameters parameters, Pop3Security security)
        {
            Open(serverName, serverPort, parameters, ToOptions((int)security));
        }

        public Pop3State State
        {
            get
            {
                if (Service == null || !Client.IsConnected)
                {
                    return Pop3State.Disconnected;
                }
                return Client.IsAuthenticated ? Pop3State.Authenticated : Pop3State.Connected;
            }
        }

        public int GetMessageCount()
        {
            return Client.GetMessageCount();
        }

        public Pop3MessageCollection GetMessageList()
        {
            IList<string> uids = Client.GetMessageUids();
            List<Pop3MessageInfo> list = new List<Pop3MessageInfo>();
            for (int i = 0; i < uids.Count; i++)
            {
                list.Add(new Pop3MessageInfo(i + 1, uids[i], null));
            }
            return new Pop3MessageCollection(list);
        }

        public Pop3MessageInfo GetMessageInfo(int sequenceNumber, Pop3ListFields fields)
        {
            string uid = (fields & Pop3ListFields.UniqueId) != 0 ? Client.GetMessageUid(sequenceNumber - 1) : null;
            MimeMessage headers = null;
            if ((fields & Pop3ListFields.FullHeaders) != 0)
            {
                using (var stream = Client.GetStream(sequenceNumber - 1, true))
                {
                    headers = MimeMessage.Load(stream);
                }
            }
            return new Pop3MessageInfo(sequenceNumber, uid, headers == null ? null : new MailMessage(headers));
        }

        public MailMessage GetMailMessage(int sequenceNumber)
        {
            return new MailMessage(Client.GetMessage(sequenceNumber - 1));
        }

        public int? GetMessageSequenceNumber(string uniqueId)
        {
            int index = Client.GetMessageUids().IndexOf(uniqueId);
            return index < 0 ? (int?)null : index + 1;
        }

        public void Delete(int sequenceNumber)
        {
            Client.DeleteMessage(sequenceNumber - 1);
        }
    }

    public class Pop3MessageInfo
    {
        private readonly MailMessage headers;

        internal Pop3MessageInfo(int sequenceNumber, string uniqueId, MailMessage headers)
        {
            SequenceNumber = sequenceNumber;
            UniqueId = uniqueId;
            this.headers = headers;
        }

        public int SequenceNumber { get; private set; }
        public string UniqueId { get; private set; }

        public MessageId MessageId
        {
            get { return headers?.MessageId; }
        }

        public MailAddressCollection From
        {
            get { return headers?.From; }
        }

        public MailAddressCollection To
        {
            get { return headers?.To; }
        }

        public MailAddressCollection CC
        {
            get { return headers?.CC; }
        }

        public MailAddressCollection ReplyTo
        {
            get { return headers?.ReplyTo; }
        }

        public MailDateTime Date
        {
            get { return headers?.Date; }
        }

        public string Subject
        {
            get { return headers?.Subject; }
        }
    }

    public class Pop3MessageCollection : ReadOnlyCollection<Pop3MessageInfo>
    {
        internal Pop3MessageCollection(IList<Pop3MessageInfo> list)
            : base(list)
        {
        }
    }
}
