// One time window of the check/notification schedule, with its day flags and schedule kinds.
using System;

namespace GmailNotifierPro
{
    public enum ScheduleType
    {
        AlwaysEnable,
        DefineEnable,
        DefineDisable
    }

    [Flags]
    public enum Days
    {
        None = 0,
        Monday = 1,
        Tuesday = 2,
        Wednesday = 4,
        Thursday = 8,
        Friday = 16,
        Saturday = 32,
        Sunday = 64
    }

    [Serializable]
    public class ScheduleRule
    {
        public Days Days;
        public bool IsAllDay = true;
        public STime TimeFrom = new STime();
        public STime TimeTo = new STime();
    }
}
