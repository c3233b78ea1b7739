// One condition of a notification action: an item attribute compared with a text.
using System;

namespace GmailNotifierPro
{
    public enum ItemAttribute
    {
        From,
        Subject,
        Body,
        Folder
    }

    public enum Operator
    {
        Contains,
        Equals,
        StartsWith
    }

    public enum OnNotificationActionType
    {
        SetTheme,
        DisableNotification
    }

    [Serializable]
    public class CustomRule
    {
        public CustomRule()
        {
            Text = string.Empty;
        }

        public CustomRule(CustomRule copy)
        {
            ItemAttribute = copy.ItemAttribute;
            Operator = copy.Operator;
            Text = copy.Text;
        }

        public ItemAttribute ItemAttribute { get; set; }
        public Operator Operator { get; set; }
        public string Text { get; set; }
    }
}
