// Stand-in for Rebex.Mime.Headers (addresses, message and content IDs, dates): hands on to MimeKit.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MimeKit;

namespace Rebex.Mime.Headers
{
    public class MailAddress
    {
        internal MailAddress(MailboxAddress mailbox)
        {
            DisplayName = mailbox.Name ?? string.Empty;
            Address = mailbox.Address;
        }

        public string DisplayName { get; private set; }
        public string Address { get; private set; }
    }

    public class MailAddressCollection : ReadOnlyCollection<MailAddress>
    {
        private MailAddressCollection(IList<MailAddress> list)
            : base(list)
        {
        }

        internal static MailAddressCollection From(InternetAddressList list)
        {
            return new MailAddressCollection(list == null ? new List<MailAddress>() : list.Mailboxes.Select(m => new MailAddress(m)).ToList());
        }
    }

    public class MessageId
    {
        internal MessageId(string id)
        {
            Id = id;
        }

        public string Id { get; private set; }

        internal static MessageId From(string id)
        {
            return string.IsNullOrEmpty(id) ? null : new MessageId(id);
        }
    }

    public class ContentId
    {
        internal ContentId(string id)
        {
            Id = id;
        }

        public string Id { get; private set; }
    }

    public class MailDateTime
    {
        private readonly DateTimeOffset value;

        internal MailDateTime(DateTimeOffset value)
        {
            this.value = value;
        }

        public DateTime LocalTime
        {
            get { return value.LocalDateTime; }
        }

        public DateTime UniversalTime
        {
            get { return value.UtcDateTime; }
        }
    }
}
