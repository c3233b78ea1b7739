// Which shortcuts ShortcutManager (un)registers: all, the popup ones or the system-wide ones.
internal sealed partial class ShortcutManager
{
    public enum ShortcutScope
    {
        ACT_MODIFY_ALL,
        ACT_MODIFY_POPUP,
        ACT_MODIFY_NONPOPUP
    }
}
