// How the flyout window behaves; while a Normal flyout is open no popups are shown.
namespace GmailNotifierPro
{
    public enum FlyoutMode
    {
        Normal
    }
}
