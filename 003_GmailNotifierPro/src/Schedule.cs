/*
 * Serializable holder for a schedule type, its rule list and a notifications-only flag.
 */
using System;
using System.Collections.Generic;

namespace GmailNotifierPro
{
    [Serializable]
    public class Schedule
    {
        public ScheduleType ScheduleType;
        public List<ScheduleRule> ScheduleRuleList = new List<ScheduleRule>();
        public bool OnlyNotifications;
    }
}
