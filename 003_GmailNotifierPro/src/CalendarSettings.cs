// Which calendar events are fetched and how their reminders behave.
using System;

namespace GmailNotifierPro
{
    [Serializable]
    public class CalendarSettings
    {
        public int DaysAgo = 1;
        public int DaysAhead = 14;
        /// <summary>Seconds before the start.</summary>
        public int DefaultReminder = 600;
        public bool UseDefaultReminder;
        public bool AlwaysOnTop = true;
    }
}
