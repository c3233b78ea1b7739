// Stand-in for Rebex.Mail MailMessage, its attachments and linked resources: hands on to MimeKit's MimeMessage.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using MimeKit;
using Rebex.Mail.MessageStores;
using Rebex.Mime.Headers;

namespace Rebex.Mail
{
    public enum MailFormat
    {
        Mime,
        OutlookMsg
    }

    public enum MailPriority
    {
        Normal,
        Low,
        High
    }

    public class MailMessage
    {
        private readonly List<Attachment> attachments = new List<Attachment>();
        private readonly List<LinkedResource> resources = new List<LinkedResource>();

        internal MailMessage(MimeMessage message)
        {
            Init(message);
        }

        public MailMessage()
            : this(new MimeMessage())
        {
        }

        public void Load(Stream input)
        {
            Init(MimeMessage.Load(input));
        }

        private void Init(MimeMessage message)
        {
            Message = message;
            attachments.Clear();
            resources.Clear();
            foreach (MimeEntity entity in message.BodyParts)
            {
                MimePart part = entity as MimePart;
                if (entity is MessagePart || (part != null && (part.IsAttachment || (part.ContentId == null && !(part is TextPart)))))
                {
                    attachments.Add(new Attachment(entity));
                }
                else if (part != null && part.ContentId != null)
                {
                    resources.Add(new LinkedResource(part));
                }
            }
        }

        internal MimeMessage Message { get; private set; }

        public MessageId MessageId
        {
            get { return MessageId.From(Message.MessageId); }
        }

        public MailAddressCollection From
        {
            get { return MailAddressCollection.From(Message.From); }
        }

        public MailAddressCollection To
        {
            get { return MailAddressCollection.From(Message.To); }
        }

        public MailAddressCollection CC
        {
            get { return MailAddressCollection.From(Message.Cc); }
        }

        public MailAddressCollection Bcc
        {
            get { return MailAddressCollection.From(Message.Bcc); }
        }

        public MailAddressCollection ReplyTo
        {
            get { return MailAddressCollection.From(Message.ReplyTo); }
        }

        public MailDateTime Date
        {
            get { return Message.Headers.Contains(HeaderId.Date) ? new MailDateTime(Message.Date) : null; }
        }

        public string Subject
        {
            get { return Message.Subject; }
        }

        public string BodyText
        {
            get { return Message.TextBody; }
        }

        public string BodyHtml
        {
            get { return Message.HtmlBody; }
        }

        public MailPriority Priority
        {
            get
            {
                if (Message.Importance == MessageImportance.Low || Message.Priority == MessagePriority.NonUrgent || Message.XPriority > XMessagePriority.Normal)
                {
                    return MailPriority.Low;
                }
                if (Message.Importance == MessageImportance.High || Message.Priority == MessagePriority.Urgent || Message.XPriority < XMessagePriority.Normal)
                {
                    return MailPriority.High;
                }
                return MailPriority.Normal;
            }
        }

        public AttachmentCollection Attachments
        {
            get { return new AttachmentCollection(attachments); }
        }

        public LinkedResourceCollection Resources
        {
            get { return new LinkedResourceCollection(resources); }
        }

        public void Save(string fileName, MailFormat format)
        {
            MessageFile.Save(Message, fileName, format);
        }
    }

    public abstract class AttachmentBase
    {
        internal AttachmentBase(MimeEntity entity)
        {
            Entity = entity;
        }

        internal MimeEntity Entity { get; private set; }

        public string FileName
        {
            get { return Entity.ContentDisposition?.FileName ?? Entity.ContentType.Name; }
        }

        public string MediaType
        {
            get { return Entity.ContentType.MimeType; }
        }

        // decoded once: the program asks for the length, then for the stream or the file
        private byte[] content;

        private byte[] GetContent()
        {
            if (content != null)
            {
                return content;
            }
            using (MemoryStream stream = new MemoryStream())
            {
                MimePart part = Entity as MimePart;
                if (part != null)
                {
                    part.Content.DecodeTo(stream);
                }
                else
                {
                    ((MessagePart)Entity).Message.WriteTo(stream);
                }
                content = stream.ToArray();
                return content;
            }
        }

        public long GetContentLength()
        {
            return GetContent().LongLength;
        }

        public Stream GetContentStream()
        {
            return new MemoryStream(GetContent(), false);
        }

        public void Save(string path)
        {
            File.WriteAllBytes(path, GetContent());
        }
    }

    public class Attachment : AttachmentBase
    {
        internal Attachment(MimeEntity entity)
            : base(entity)
        {
        }
    }

    public class LinkedResource : AttachmentBase
    {
        internal LinkedResource(MimePart part)
            : base(part)
        {
        }

        public ContentId ContentId
        {
            get { return Entity.ContentId == null ? null : new ContentId(Entity.ContentId); }
        }
    }

    public class AttachmentCollection : ReadOnlyCollection<Attachment>
    {
        internal AttachmentCollection(IList<Attachment> list)
            : base(list)
        {
        }
    }

    public class LinkedResourceCollection : ReadOnlyCollection<LinkedResource>
    {
        internal LinkedResourceCollection(IList<LinkedResource> list)
            : base(list)
        {
        }
    }
}
