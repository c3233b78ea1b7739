using System;
using System.Linq;
using System.Xml.Serialization;

namespace GmailNotifierPro
{
    /// <summary>
    /// Serializable wrapper for TimeSpan.
    /// </summary>
    [Serializable]
    public sealed class STime
    {
        public int hour;

        public int minute;

        /// <summary>
        /// Creates a new instance of the *STime* class. Default constructor
        /// for XML serialization.
        /// </summary>
        public STime()
        {
            ;
        }

        /// <summary>
        /// Gets the *TimeSpan* representation of this instance.
        /// </summary>
        /// <returns>*TimeSpan* of this instance.</returns>
        public TimeSpan ToTimeSpan()
        {
            // TimeSpan accepts values outside 0–23 and 0–59 and normalizes them. For example, hour
            // 25 and minute 90 give 1.02:30:00.
            return new TimeSpan(this.hour, this.minute, 0);
        }

        /// <summary>
        /// Sets hour and minute from TimeSpan instance.
        /// </summary>
        /// <param name="ts">*TimeSpan* to be used as a source.</param>
        public void SetFromTimeSpan(TimeSpan ts)
        {
            // Only the Hours and Minutes parts are kept, and days and seconds are dropped. For
            // example, 1.02:30:45 becomes hour 2, minute 30, and -01:30 becomes hour -1, minute
            // -30.
            this.hour = ts.Hours;
            this.minute = ts.Minutes;
        }

        /// <summary>
        /// Creates a new instance of the *STime* class from supplied
        /// hour and minute values.
        /// </summary>
        /// <param name="hour">Hour to be set.</param>
        /// <param name="minute">Minute to be set.</param>
        /// <returns>*STime* instance with hour and minute set.</returns>
        public static STime FromHourMinute(int hour, int minute)
        {
            STime stime = new STime();
            // No range check is made here; the values are stored exactly as given.
            stime.hour = hour;
            stime.minute = minute;
            return stime;
        }

        /// <summary>
        /// Creates a new instance of the *STime* class from specified *TimeSpan*.
        /// </summary>
        /// <param name="ts">*TimeSpan* to use for *STime* creation.</param>
        /// <returns>*STime* instance with values from given *TimeSpan* instance.</returns>
        public static STime FromTimeSpan(TimeSpan ts)
        {
            STime stime = new STime();
            stime.SetFromTimeSpan(ts);
            return stime;
        }
    }
}
