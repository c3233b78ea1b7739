// What a global shortcut does, and what kind of parameter the action takes.
namespace GmailNotifierPro
{
    public enum ShortcutActionType
    {
        OpenAccount,
        EnableAccount,
        DisableAccount,
        EnableNotifications,
        DisableNotifications,
        CheckNow,
        NotifyUnread,
        OpenMainWindow,
        ShowFlyout,
        NewMail,
        StopBlink,
        OpenAccountProperties,
        Exit,
        PopupOpen,
        PopupOpenMainWindow,
        PopupReply,
        PopupReplyAll,
        PopupForward,
        PopupMarkRead,
        PopupAddStar,
        PopupRemoveStar,
        PopupSpam,
        PopupArchive,
        PopupDelete,
        PopupClose
    }

    public enum ActionParamKind
    {
        ent_PlainString,
        ent_Account
    }
}
