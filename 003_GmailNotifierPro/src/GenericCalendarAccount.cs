/*
 * Turns fetched calendar entries into active reminders for calendar account types. Entries whose
 * IDs are in DiscardedEventList are dropped. An entry is active when its start time falls inside
 * its reminder window and it has no pending snooze. SnoozeWakeDict maps item IDs to wake times,
 * with DateTime.MinValue meaning no snooze. SetNotified clears a snooze and records the ID, and
 * IsActiveNonNotified reads both to decide whether any reminder is still due. Feature flags,
 * unread count and info pairs are all recomputed from GetActiveEntries on each call.
 */
using System;
using GmailNotifierPro.PluginInterface;
using System.Collections.Generic;
using System.Xml.Serialization;
using GmailNotifierPro.Properties;
using BelroRia;

namespace GmailNotifierPro
{
    [Serializable]
    public abstract class GenericCalendarAccount : PasswordAccount, IDataProvider
    {
        /// <summary>
        /// Serialized public field, so snoozes persist across saves; an ID with no key reads as
        /// DateTime.MinValue through GetSnooze.
        /// </summary>
        public SerializableDictionary<string, DateTime> SnoozeWakeDict = new SerializableDictionary<string, DateTime>();

        public GenericCalendarAccount(): base()
        {
            EntryData = new AccountItems(this);
            DiscardedEventList = new List<string>();
            NotifiedEventList = new List<string>();
        }

        /// <summary>
        /// Nothing is taken from the source here: entries, event lists and snoozes all start empty.
        /// </summary>
        public GenericCalendarAccount(GenericCalendarAccount copy): base(copy)
        {
            EntryData = new AccountItems(this);
            DiscardedEventList = new List<string>();
            NotifiedEventList = new List<string>();
        }

        [XmlIgnore]
        public AccountItems EntryData
        { get; set; }

        /// <summary>
        /// Not serialized, so notified state resets on reload, while discarded IDs below are saved.
        /// </summary>
        [XmlIgnore]
        public List<string> NotifiedEventList { get; set; }

        public List<string> DiscardedEventList { get; set; }        

        private List<CalendarItem> GetNonDiscardedEntries()
        {
            List<CalendarItem> retVal = new List<CalendarItem>();
            if (EntryData.items != null)
            {
                foreach (CalendarItem entry in EntryData.items)
                {
                    if (!DiscardedEventList.Contains(entry.ItemID))
                        retVal.Add(entry);
                }
            }
            return retVal;
        }

        public List<CalendarItem> GetActiveEntries()
        {
            List<CalendarItem> retVal = new List<CalendarItem>();
            if (!DisableNotifications)
            {
                foreach (CalendarItem entry in GetNonDiscardedEntries())
                {
                    // A value of -1 means there is no reminder. With the default on at 600, an
                    // entry with no reminder (-1) uses 600, and an entry with 300 uses 300. With
                    // the default off and no entry reminder, the entry is skipped.
                    int reminderTime = -1;
                    if (GNconfig.Data.CalendarSettings.UseDefaultReminder)
                    {
                        reminderTime = GNconfig.Data.CalendarSettings.DefaultReminder;
                    }
                    if (entry.GetReminderSeconds() != -1)
                    {
                        reminderTime = entry.GetReminderSeconds();
                    }
                    if (reminderTime != -1)
                    {
                        // With a 600-second reminder, an event five minutes away is active because
                        // its start is before now + 600 s. Events that have already started also
                        // pass this test.
                        if (entry.GetAppointmentStartTime().CompareTo(System.DateTime.Now.AddSeconds(reminderTime)) < 0)
                        {
	                        DateTime snoozeWake = GetSnooze(entry.ItemID);
							// The entry is kept when it was never snoozed or its wake time has
							// passed.
							if (snoozeWake.Equals(DateTime.MinValue) || snoozeWake.CompareTo(System.DateTime.Now) < 0)
							{
								retVal.Add(entry);
							}
						}
					}
				}
			}
			return retVal;
		}

		public bool IsActiveNonNotified()
		{
			bool retVal = false;
			if (!DisableNotifications)
			{
				foreach (CalendarItem entry in GetActiveEntries())
				{
					DateTime snoozeWake = GetSnooze(entry.ItemID);
					// Active entries already have no pending snooze, so a non-MinValue value here
					// is an expired snooze that SetNotified has not reset yet; that counts as due
					// again.
					if (!NotifiedEventList.Contains(entry.ItemID) || !snoozeWake.Equals(DateTime.MinValue))
					{
						retVal = true;
						break;
					}
				}
			}
			return retVal;
		}

		public override List<KeyValuePair<string, string>> GetInfoPairs()
		{
			List<KeyValuePair<string, string>> retVal = new List<KeyValuePair<string, string>>();
			retVal.Add(new KeyValuePair<string, string>(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.ActiveReminders, true), GetActiveEntries().Count.ToString()));
			retVal.Add(new KeyValuePair<string, string>(ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.LastUpdate, true), ProviderUpdateInfo.GetLastChecked().ToString()));
			return retVal;
		}

		public override Features GetEnabledFeatures()
		{
			Features retVal = Features.Open | Features.CheckNow;
			// OpenReminders is enabled only while at least one reminder is active, but it stays
			// visible through GetVisibleFeatures.
			if (GetActiveEntries().Count > 0)
			{
				retVal |= Features.OpenReminders;
			}
			return retVal;
		}

        public override Features GetVisibleFeatures()
        {
            Features retVal = this.GetEnabledFeatures() | Features.OpenReminders;
            return retVal;
        }

		#region IDataProvider

		public bool SupportPopup()
		{
			return false;
		}

		public void SetProviderData(AccountItems pData)
		{
			EntryData = pData;
		}

		public AccountItems GetProviderData()
		{
			return EntryData;
		}

		public bool IsNotified(ItemInfo itemInfo)
		{
			// Notification state is kept in NotifiedEventList and snoozes rather than reported
			// here.
			return false;
		}

		public void SetNotified(ItemInfo itemInfo)
		{
			CalendarItem entry = itemInfo as CalendarItem;
			if (entry != null)
			{
				// Writing MinValue marks the entry as not snoozed; the key stays in the
				// dictionary.
				SetSnooze(entry.ItemID, DateTime.MinValue);
				if (!NotifiedEventList.Contains(entry.ItemID))
					NotifiedEventList.Add(entry.ItemID);
			}
		}

		public void SetDiscarded(ItemInfo itemInfo)
		{
			CalendarItem entry = itemInfo as CalendarItem;
			if (entry != null)
				DiscardedEventList.Add(entry.ItemID);
		}

		public void ClearNotifiedList()
		{
			// Do nothing
		}

		public void CleanupNotifiedList()
		{
			// Do nothing
		}

		#endregion

		public override bool HasTwoColumnItems()
		{
			return true;
		}

		public override string GetNodeDescription()
		{
			if (Enabled)
			{
				// This shows EntryData's unread count, which can differ from GetUnreadCount's
				// active-reminder count.
				return string.Format(ResourceStrings.GetText06(), Description, EntryData.UnreadCount());
			}
			else
			{
				return Description;
			}
		}

		public override int GetUnreadCount()
		{
			return GetActiveEntries().Count;
		}

		public DateTime GetSnooze(string itemID)
		{
			DateTime retVal = DateTime.MinValue;
			if (SnoozeWakeDict.ContainsKey(itemID))
			{
				retVal = SnoozeWakeDict[itemID];
			}
			return retVal;
		}

		public void SetSnooze(string itemID, DateTime time)
		{
			// The indexer adds a new key or overwrites an earlier wake time.
			SnoozeWakeDict[itemID] = time;
		}
	}
}
