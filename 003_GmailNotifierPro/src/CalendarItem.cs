// A calendar event with its time, reminder (seconds before the start, -1 for none), description and location.
using System;
using System.Collections.Generic;
using GmailNotifierPro.Properties;

namespace GmailNotifierPro
{
    [Serializable]
    public class CalendarItem : ItemInfo
    {
        private string appointmentId;
        private DateTime startTime;
        private DateTime stopTime;
        private int reminderSeconds = -1;
        private string description;
        private string location;

        public void SetAppointmentID(string value)
        {
            appointmentId = value;
        }

        public DateTime GetAppointmentStartTime()
        {
            return startTime;
        }

        public void SetAppointmentStartTime(DateTime value)
        {
            startTime = value;
        }

        public DateTime GetAppointmentStopTime()
        {
            return stopTime;
        }

        public void SetAppointmentStopTime(DateTime value)
        {
            stopTime = value;
        }

        public int GetReminderSeconds()
        {
            return reminderSeconds;
        }

        public void SetReminderSeconds(int value)
        {
            reminderSeconds = value;
        }

        public void SetNoteDescription(string value)
        {
            description = value;
        }

        public void SetLocation(string value)
        {
            location = value;
        }

        public override string GetPlainText()
        {
            return description ?? string.Empty;
        }

        public override string GetFromText()
        {
            return AppHelpers.FormatDateAndTime(startTime);
        }

        public override List<KeyValuePair<string, string>> GetInfoPairs()
        {
            List<KeyValuePair<string, string>> pairs = new List<KeyValuePair<string, string>>();
            pairs.Add(new KeyValuePair<string, string>("Start", AppHelpers.FormatFullDateTime(startTime)));
            pairs.Add(new KeyValuePair<string, string>("End", AppHelpers.FormatFullDateTime(stopTime)));
            if (!string.IsNullOrEmpty(location))
                pairs.Add(new KeyValuePair<string, string>("Location", location));
            return pairs;
        }

        public override Features GetEnabledFeatures()
        {
            return Features.Open | Features.OpenReminders;
        }
    }
}
