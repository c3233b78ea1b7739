// How and where the new-item popup shows, with its custom layout.
using System;
using System.Drawing;

namespace GmailNotifierPro
{
    public enum LocationType
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Custom
    }

    public enum PopupSize
    {
        Full,
        Compact,
        Custom
    }

    public enum PopupClickOpen
    {
        Disabled,
        Single,
        Double
    }

    public enum OpenIn
    {
        WebBrowser,
        GmailNotifierPro
    }

    public enum PopupMenuSide
    {
        Default,
        Left,
        Right,
        Top,
        Bottom
    }

    [Serializable]
    public class PreferencesPopup
    {
        /// <summary>Seconds the popup stays.</summary>
        public int DisplayTime = 8;
        public bool KeepOpen;
        /// <summary>Opacity in percent.</summary>
        public int TransparancyNext = 90;
        /// <summary>Seconds until unread items are shown again; 0 = never.</summary>
        public int NotifyAgainInterval;
        public bool SoundOnly;
        public LocationType LocationType = LocationType.BottomRight;
        public PopupSize PopupSize = PopupSize.Full;
        public PopupClickOpen ClickOpen = PopupClickOpen.Single;
        public OpenIn OpenIn = OpenIn.WebBrowser;
        public PopupMenuSide PopupMenuSide = PopupMenuSide.Default;
        public bool PlaySoundOnce;
        public bool PauseOnReply = true;
        public bool DisableWhenFullscreen = true;
        public PopupLayoutSettings CustomLayoutSettings = CreateDefaultLayout();

        static PopupLayoutSettings CreateDefaultLayout()
        {
            Font bold = new Font(FontFamily.GenericSansSerif, 8.25f, FontStyle.Bold);
            Font normal = new Font(FontFamily.GenericSansSerif, 8.25f);
            PopupLayoutSettings layout = new PopupLayoutSettings();
            layout.Size = new Size(330, 110);
            layout.AccountDesc = new TextLayoutSettings(true, new Point(8, 6), new Size(230, 15), bold);
            layout.Position = new TextLayoutSettings(true, new Point(240, 6), new Size(40, 15), normal, StringAlignment.Center);
            layout.From = new TextLayoutSettings(true, new Point(8, 24), new Size(200, 15), bold);
            layout.Date = new TextLayoutSettings(true, new Point(210, 24), new Size(112, 15), normal, StringAlignment.Far);
            layout.Subject = new TextLayoutSettings(true, new Point(8, 42), new Size(314, 15), bold);
            layout.Summary = new TextLayoutSettings(true, new Point(8, 60), new Size(314, 28), normal);
            layout.BtnPrev = new ControlLayoutSettings(new Point(282, 4));
            layout.BtnNext = new ControlLayoutSettings(new Point(296, 4));
            layout.BtnClose = new ControlLayoutSettings(new Point(312, 4));
            layout.BtnMove = new ControlLayoutSettings(new Point(4, 92));
            layout.BtnAction = new ControlLayoutSettings(new Point(312, 92));
            return layout;
        }
    }
}
