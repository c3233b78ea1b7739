/*
 * Configures a custom action tied to notifications: a theme, an action type, an optional single
 * account, a MatchAll flag and a list of rules. Clone goes through the copy constructor. That
 * constructor builds new rule objects, so editing a clone's rules leaves the original's untouched.
 */
using GmailNotifierPro.Properties;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace GmailNotifierPro
{
    [Serializable]
    public class NotificationAction : CustomAction
    {
        public NotificationAction()
        {
            // New actions are bound to the notification trigger and start with an empty rule list.
            ActionTrigger = ActionTrigger.OnNotificaton;
            RuleList = new List<CustomRule>();
        }

        public NotificationAction(NotificationAction copy) : base(copy)
        {
            ThemeID = copy.ThemeID;
            ActionType = copy.ActionType;
            SpecificAccount = copy.SpecificAccount;
            AccountID = copy.AccountID;
            MatchAll = copy.MatchAll;
            
            // Each rule is duplicated through its copy constructor, and a source with a null
            // RuleList throws here.
            RuleList = new List<CustomRule>();
            foreach (CustomRule rule in copy.RuleList)
                RuleList.Add(new CustomRule(rule));
        }

        public int ThemeID { get; set; }
        public OnNotificationActionType ActionType { get; set; }
        public bool SpecificAccount { get; set; }
        public int AccountID { get; set; }
        public bool MatchAll { get; set; }
        public List<CustomRule> RuleList { get; set; }

        public override string GetActionName()
        {
            return GmailNotifierPro.Properties.LStrings.OnNotification;
        }

        public override CustomAction Clone()
        {
            return new NotificationAction(this);
        }
    }
}
