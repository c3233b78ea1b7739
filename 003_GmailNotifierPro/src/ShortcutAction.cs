using System;

namespace GmailNotifierPro
{
    /// <summary>
    /// Represents application shortcut *action* (event executed when shortcut
    /// if given *System.Windows.Forms.Keys* are pressed).
    /// </summary>
    [Serializable]
    public sealed class ShortcutAction
    {
        /// <summary>
        /// Initializes a new instance of the *ShortcutAction* class. Defines default
        /// constructor for deserialization.
        /// </summary>
        public ShortcutAction()
        {
            // Parameterless constructor required by XmlSerializer. Type takes the enum default and
            // param1 stays null until assigned.
            ;
        }

        /// <summary>
        /// Type of shortcut action (over *enum ShortcutActionType*).
        /// </summary>
        public ShortcutActionType Type;

        /// <summary>
        /// Parameter that should be passed to shortcut action.
        /// </summary>
        public string param1;
    }
}
