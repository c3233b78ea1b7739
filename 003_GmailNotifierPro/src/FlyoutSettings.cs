/*
 * Holds serializable options for the flyout window: display mode, placement, size, autosizing and
 * item count, with bottom-right placement as the default.
 */
using System;
using System.Drawing;

namespace GmailNotifierPro
{
    [Serializable]
    public class FlyoutSettings
    {
        public FlyoutMode FlyoutMode;
        public bool HideAccounts = false;
        public LocationType LocationType = LocationType.BottomRight;
        public Point Location = Point.Empty;
        public Size WindowSize = new Size(320, 200);
        public bool Autosize = true;
        public int Items = 10;
    }
}
