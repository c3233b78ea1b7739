// NotificationItem: when the user last viewed the changed document.
using System;

public sealed partial class NotificationItem
{
    private DateTime lastViewed;

    public DateTime GetLastViewed()
    {
        return lastViewed;
    }

    public void SetLastViewed(DateTime value)
    {
        lastViewed = value;
    }
}
