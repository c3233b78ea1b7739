// A mark action on a Facebook item, queued for the background queue.
namespace GmailNotifierPro
{
    public sealed class NotificationRequest
    {
        private FacebookAccount account;
        private FacebookItemInfo item;
        private MarkOperation action;

        public FacebookAccount GetAccount()
        {
            return account;
        }

        public void SetAccount(FacebookAccount value)
        {
            account = value;
        }

        public FacebookItemInfo GetItem()
        {
            return item;
        }

        public void SetItem(FacebookItemInfo value)
        {
            item = value;
        }

        public MarkOperation GetAction()
        {
            return action;
        }

        public void SetAction(MarkOperation value)
        {
            action = value;
        }
    }
}
