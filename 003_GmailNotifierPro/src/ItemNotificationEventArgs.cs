// The item and command of a MailCommandHandler event (reply, mark read, ...).
using System;
using GmailNotifierPro;

public sealed class ItemNotificationEventArgs : EventArgs
{
    private Features features;
    private ItemInfo item;

    public void SetFeatures(Features value)
    {
        features = value;
    }

    public ItemInfo GetItem()
    {
        return item;
    }

    public void SetItem(ItemInfo value)
    {
        item = value;
    }
}
