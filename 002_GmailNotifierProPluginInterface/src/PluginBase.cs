using System;
using System.Collections.Generic;

namespace GmailNotifierPro.PluginInterface
{
    public abstract class PluginBase
    {
        /// <summary>
        /// Null until assigned; nothing in this class sets it.
        /// </summary>
        public IPluginFeatureProvider PluginFeatureProvider { get; set; }

        Dictionary<string, Action> notificationAreaMenuItemDict = new Dictionary<string, Action>();
        #region Life cycle

        /// <summary>
        /// Before all plugins . OnRun. After all plugins . OnInit.
        /// </summary>
        public virtual void OnInit()
        {
            
        }

        /// <summary>
        /// After all plugins . OnInit
        /// When a new Mail posted to an account, all plugins . OnRun will be invoked.
        /// If loop is needed implement it inside the function using 'while'
        /// </summary>
        public virtual void OnRun()
        {
            
        }

        /// <summary>
        /// When a new Mail posted to an account and OnRun function was invoked, this function will be invoked in all plugins after.
        /// </summary>
        public virtual void OnAccountUpdate(List<Mail> allMailForAccount)
        {
            
        }

        public virtual void OnMailSent(Mail mail)
        {
        }

        public virtual void OnMailMarkedRead(Mail mail)
        {
        } 
        #endregion

        public virtual void OnConfigurationChange()
        {
            
        }

        public void AddNotificationAreaMenuItem(String displayName, Action action)
        {
            // Dictionary.Add throws ArgumentException on a duplicate displayName and
            // ArgumentNullException on a null one, so each menu label must be unique.
            notificationAreaMenuItemDict.Add(displayName, action);
        }

        public Dictionary<String, Action> GetNotificationAreaMenuItems()
        {
            // Returns the live dictionary, not a copy; items added later still appear, and callers
            // can change it.
            return notificationAreaMenuItemDict;
        }
    }
}
