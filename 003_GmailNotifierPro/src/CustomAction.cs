// Base of the user's custom actions (notification rules and command menus), kept in ConfigData.CustomActionList.
using System;
using System.Xml.Serialization;

namespace GmailNotifierPro
{
    public enum ActionTrigger
    {
        None,
        OnNotificaton
    }

    [Serializable]
    [XmlInclude(typeof(NotificationAction))]
    [XmlInclude(typeof(CommandAction))]
    public abstract class CustomAction
    {
        protected CustomAction()
        {
            Description = string.Empty;
        }

        protected CustomAction(CustomAction copy)
        {
            Description = copy.Description;
            ActionTrigger = copy.ActionTrigger;
        }

        public string Description { get; set; }
        public ActionTrigger ActionTrigger { get; set; }

        public abstract string GetActionName();

        public abstract CustomAction Clone();
    }
}
