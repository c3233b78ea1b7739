// The items an account downloaded in its last check, with the feed title and the server's own unread count.
using System;
using System.Collections.Generic;

namespace GmailNotifierPro
{
    [Serializable]
    public class AccountItems
    {
        private int atomUnreadCount = -1;

        public AccountItems()
        {
            items = new List<ItemInfo>();
        }

        public AccountItems(Account account) : this()
        {
        }

        public List<ItemInfo> items;
        public string title;

        // The unread count the server reports (the Gmail feed lists only the newest mails).
        public void SetAtomUnreadCount(int count)
        {
            atomUnreadCount = count;
        }

        public int UnreadCount()
        {
            int unread = items.FindAll(i => i.State == ItemState.Unread).Count;
            return Math.Max(unread, atomUnreadCount);
        }

        // A copy of the item list, safe to walk while items change state.
        public List<ItemInfo> BackList()
        {
            return new List<ItemInfo>(items);
        }

        // The items the lists show: all but those about to be removed.
        public List<ItemInfo> GetViewableItems()
        {
            return items.FindAll(i => i.State != ItemState.PendingRemove);
        }

        public List<ItemInfo> GetAllMails()
        {
            return items.FindAll(i => i is MailInfo && i.State != ItemState.PendingRemove);
        }

        public List<ItemInfo> GetUnreadMails(bool excludeKeptUnread)
        {
            return items.FindAll(i => i is MailInfo && i.State == ItemState.Unread && !(excludeKeptUnread && ((MailInfo)i).KeepUnread));
        }
    }
}
