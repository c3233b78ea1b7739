// Popup layout service of the application context: the default layout the layout editor resets to.
using GmailNotifierPro;

internal sealed class AccountManager2
{
    // A fresh copy of the built-in layout.
    public PopupLayoutSettings GetDefaultPopupLayout()
    {
        return new PreferencesPopup().CustomLayoutSettings;
    }
}
