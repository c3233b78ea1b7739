// Stand-in for Microsoft.Exchange.WebServices items: EmailMessage and its parts, read from and written to an IMAP message (\Seen is IsRead, \Flagged is flag status 2, delete moves to Trash); the item id is "uidvalidity:uid:folder".
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using MailKit;
using MimeKit;

namespace Microsoft.Exchange.WebServices.Data
{
    public enum BodyType
    {
        HTML,
        Text
    }

    public enum ConflictResolutionMode
    {
        AutoResolve
    }

    public enum DeleteMode
    {
        MoveToDeletedItems
    }

    public class ItemId
    {
        internal ItemId(string uniqueId)
        {
            UniqueId = uniqueId;
        }

        internal ItemId(IMailFolder folder, UniqueId uid) : this(folder.UidValidity + ":" + uid.Id + ":" + folder.FullName)
        {
        }

        public string UniqueId { get; }

        public static implicit operator ItemId(string uniqueId)
        {
            return new ItemId(uniqueId);
        }
    }

    public class Item
    {
        internal Item(ItemId id)
        {
            Id = id;
        }

        public ItemId Id { get; }
    }

    public class ItemView
    {
        public ItemView(int pageSize)
        {
            PageSize = pageSize;
        }

        internal int PageSize { get; }

        public PropertySet PropertySet { get; set; }
    }

    public class FindItemsResults<TItem> where TItem : Item
    {
        internal FindItemsResults()
        {
        }

        public Collection<TItem> Items { get; } = new Collection<TItem>();
    }

    public class EmailAddress
    {
        internal EmailAddress(MailboxAddress mailbox)
        {
            Name = mailbox.Name;
            Address = mailbox.Address;
        }

        public string Name { get; }

        public string Address { get; }
    }

    public class EmailAddressCollection : Collection<EmailAddress>
    {
        internal EmailAddressCollection(InternetAddressList list)
        {
            foreach (MailboxAddress mailbox in list.Mailboxes)
            {
                Add(new EmailAddress(mailbox));
            }
        }
    }

    public class MessageBody
    {
        internal MessageBody(BodyType bodyType, string text)
        {
            BodyType = bodyType;
            Text = text;
        }

        public BodyType BodyType { get; }

        public string Text { get; }
    }

    public abstract class Attachment
    {
    }

    public class FileAttachment : Attachment
    {
        private readonly byte[] data;

        internal FileAttachment(MimePart part)
        {
            Name = part.FileName;
            IsInline = !part.IsAttachment;
            ContentId = part.ContentId;
            ContentType = part.ContentType.MimeType;
            using (MemoryStream stream = new MemoryStream())
            {
                part.Content.DecodeTo(stream);
                data = stream.ToArray();
            }
            Size = data.Length;
        }

        public string Name { get; }

        public bool IsInline { get; }

        public string ContentId { get; }

        public string ContentType { get; }

        public int Size { get; }

        public byte[] Content { get; private set; }

        public void Load()
        {
            Content = data;
        }

        public void Load(string fileName)
        {
            File.WriteAllBytes(fileName, data);
        }
    }

    public class AttachmentCollection : Collection<Attachment>
    {
        internal AttachmentCollection()
        {
        }
    }

    public class ExtendedProperty
    {
        internal ExtendedProperty(ExtendedPropertyDefinition definition, object value)
        {
            PropertyDefinition = definition;
            Value = value;
        }

        public ExtendedPropertyDefinition PropertyDefinition { get; }

        public object Value { get; }
    }

    public class ExtendedPropertyCollection : Collection<ExtendedProperty>
    {
        internal ExtendedPropertyCollection()
        {
        }
    }

    public class EmailMessage : Item
    {
        private readonly ExchangeService service;
        private bool isRead;
        private bool isFlagged;
        private bool readChanged;
        private bool flagChanged;

        internal EmailMessage(ItemId id) : base(id)
        {
        }

        private EmailMessage(ExchangeService service, ItemId id, MimeMessage message, MessageFlags flags, PropertySet propertySet) : base(id)
        {
            this.service = service;
            isRead = flags.HasFlag(MessageFlags.Seen);
            isFlagged = flags.HasFlag(MessageFlags.Flagged);
            Subject = message.Subject;
            DateTimeSent = message.Date.LocalDateTime;
            MailboxAddress from = message.From.Mailboxes.FirstOrDefault();
            From = from != null ? new EmailAddress(from) : null;
            ToRecipients = new EmailAddressCollection(message.To);
            CcRecipients = new EmailAddressCollection(message.Cc);
            BccRecipients = new EmailAddressCollection(message.Bcc);
            ReplyTo = new EmailAddressCollection(message.ReplyTo);
            Body = message.HtmlBody != null ? new MessageBody(BodyType.HTML, message.HtmlBody) : new MessageBody(BodyType.Text, message.TextBody);
            foreach (MimePart part in message.BodyParts.OfType<MimePart>().Where(p => p.IsAttachment || (p.ContentId != null && !(p is TextPart))))
            {
                Attachments.Add(new FileAttachment(part));
            }
            HasAttachments = Attachments.Cast<FileAttachment>().Any(a => !a.IsInline);
            foreach (ExtendedPropertyDefinition definition in propertySet.Properties.OfType<ExtendedPropertyDefinition>().Where(d => d.Tag == ExtendedPropertyDefinition.FlagStatusTag))
            {
                ExtendedProperties.Add(new ExtendedProperty(definition, isFlagged ? 2 : 0));
            }
        }

        public string Subject { get; }

        public DateTime DateTimeSent { get; }

        public EmailAddress From { get; }

        public EmailAddressCollection ToRecipients { get; }

        public EmailAddressCollection CcRecipients { get; }

        public EmailAddressCollection BccRecipients { get; }

        public EmailAddressCollection ReplyTo { get; }

        // IMAP has no web client to open the message in.
        public string WebClientReadFormQueryString
        {
            get { return null; }
        }

        public MessageBody Body { get; }

        public bool HasAttachments { get; }

        public AttachmentCollection Attachments { get; } = new AttachmentCollection();

        public ExtendedPropertyCollection ExtendedProperties { get; } = new ExtendedPropertyCollection();

        public bool IsRead
        {
            get { return isRead; }
            set { isRead = value; readChanged = true; }
        }

        public static EmailMessage Bind(ExchangeService service, ItemId id, PropertySet propertySet)
        {
            return service.Run(client =>
            {
                UniqueId uid;
                IMailFolder folder = service.OpenItemFolder(client, id, FolderAccess.ReadOnly, out uid);
                IMessageSummary summary = folder.Fetch(new[] { uid }, MessageSummaryItems.Flags).FirstOrDefault();
                if (summary == null)
                {
                    throw new ServiceRequestException("The item was not found in its folder.", null);
                }
                return new EmailMessage(service, id, folder.GetMessage(uid), summary.Flags.Value, propertySet);
            });
        }

        public void SetExtendedProperty(ExtendedPropertyDefinition extendedPropertyDefinition, object value)
        {
            if (extendedPropertyDefinition.Tag != ExtendedPropertyDefinition.FlagStatusTag)
            {
                throw new ServiceRequestException("Only the flag status can be set over IMAP.", null);
            }
            isFlagged = Convert.ToInt32(value) == 2;
            flagChanged = true;
        }

        public void Update(ConflictResolutionMode conflictResolutionMode)
        {
            service.Run(client =>
            {
                UniqueId uid;
                IMailFolder folder = service.OpenItemFolder(client, Id, FolderAccess.ReadWrite, out uid);
                if (readChanged)
                {
                    SetFlag(folder, uid, MessageFlags.Seen, isRead);
                }
                if (flagChanged)
                {
                    SetFlag(folder, uid, MessageFlags.Flagged, isFlagged);
                }
                readChanged = flagChanged = false;
                return true;
            });
        }

        public void Delete(DeleteMode deleteMode)
        {
            service.Run(client =>
            {
                UniqueId uid;
                IMailFolder folder = service.OpenItemFolder(client, Id, FolderAccess.ReadWrite, out uid);
                folder.MoveTo(uid, ExchangeService.GetTrash(client));
                return true;
            });
        }

        private static void SetFlag(IMailFolder folder, UniqueId uid, MessageFlags flag, bool on)
        {
            if (on)
            {
                folder.AddFlags(uid, flag, true);
            }
            else
            {
                folder.RemoveFlags(uid, flag, true);
            }
        }
    }
}
