// Stand-in for Rebex.Mail.MessageStores: writes a message to a file through MimeKit (MIME only).
using System;
using MimeKit;

namespace Rebex.Mail.MessageStores
{
    internal static class MessageFile
    {
        internal static void Save(MimeMessage message, string fileName, MailFormat format)
        {
            if (format != MailFormat.Mime)
            {
                throw new NotSupportedException("Only the MIME (.eml) format can be written; MimeKit has no Outlook .msg writer.");
            }
            message.WriteTo(fileName);
        }
    }
}
