// A short message item of a timeline account (Twitter), shown like a mail with its sender.
using System;

namespace GmailNotifierPro
{
    [Serializable]
    public class MailItemInfo : ItemInfo
    {
        public string FromName { get; set; }

        public override string GetFromText()
        {
            return FromName ?? string.Empty;
        }

        public override Features GetEnabledFeatures()
        {
            return State == ItemState.Unread ? Features.Open | Features.MarkRead : Features.Open;
        }

        public override Features GetMultiFeatures()
        {
            return Features.MarkRead;
        }
    }
}
