/*
 * Decides whether notifications and mail checks may run now, using the schedule settings in
 * GNconfig.Data.Schedule. Both public checks share one matcher that reports whether the current
 * local day and time fall inside any configured rule. A DefineEnable schedule allows activity
 * inside a matching rule, DefineDisable allows it outside one, and AlwaysEnable allows it at any
 * time.
 */
using System;
using System.Windows.Forms;

using BelroRia;
using GmailNotifierPro;

internal sealed class ScheduleChecker
{
    public static bool IsNotificationAllowed()
    {
        // anyhow, report
        if (GNconfig.Data.Schedule.ScheduleType == ScheduleType.AlwaysEnable || GNconfig.Data.Schedule.OnlyNotifications)
            return true;

        // check
        if (GNconfig.Data.Schedule.ScheduleType == ScheduleType.DefineDisable)
        {
            return !IsScheduleEnableRuleFulfilled(); // !freeTime
        }
        else if (GNconfig.Data.Schedule.ScheduleType == ScheduleType.DefineEnable)
        {
            return IsScheduleEnableRuleFulfilled(); // freeTime
        }

        // Any schedule type other than the three handled falls through to allowing.
        return true;
    }

    public static bool IsMailCheckAllowed()
    {
        // Unlike IsNotificationAllowed, OnlyNotifications does not bypass the schedule here, so
        // mail checks still obey the rules.
        if (GNconfig.Data.Schedule.ScheduleType == ScheduleType.AlwaysEnable)
            return true;

        if (GNconfig.Data.Schedule.ScheduleType == ScheduleType.DefineDisable)
        {
            return !IsScheduleEnableRuleFulfilled(); // !freeTime
        }
        else if (GNconfig.Data.Schedule.ScheduleType == ScheduleType.DefineEnable)
        {
            return IsScheduleEnableRuleFulfilled(); // freeTime
        }

        return true;
    }

    /// <summary>
    /// Returns true at the first rule whose day flag covers today and whose time window holds the
    /// current time; an empty rule list gives false.
    /// </summary>
    private static bool IsScheduleEnableRuleFulfilled()
    {
        bool result = false;
        DateTime now = DateTime.Now;

        try
        {
            foreach (ScheduleRule rule in GNconfig.Data.Schedule.ScheduleRuleList)
            {
                bool dayFits = false;
                // Each weekday is tested against its own flag, so a rule with Days set to Monday
                // and Friday matches on a Friday.
                if ((now.DayOfWeek == DayOfWeek.Monday) && ((rule.Days & Days.Monday) != 0))
                    dayFits = true;
                if ((now.DayOfWeek == DayOfWeek.Tuesday) && ((rule.Days & Days.Tuesday) != 0))
                    dayFits = true;
                if ((now.DayOfWeek == DayOfWeek.Wednesday) && ((rule.Days & Days.Wednesday) != 0))
                    dayFits = true;
                if ((now.DayOfWeek == DayOfWeek.Thursday) && ((rule.Days & Days.Thursday) != 0))
                    dayFits = true;
                if ((now.DayOfWeek == DayOfWeek.Friday) && ((rule.Days & Days.Friday) != 0))
                    dayFits = true;
                if ((now.DayOfWeek == DayOfWeek.Saturday) && ((rule.Days & Days.Saturday) != 0))
                    dayFits = true;
                if ((now.DayOfWeek == DayOfWeek.Sunday) && ((rule.Days & Days.Sunday) != 0))
                    dayFits = true;

                if (dayFits)
                {
                    // Time bounds are strict: with 09:00 to 17:00, exactly 09:00 and 17:00 do not
                    // match. A TimeTo of 00:00 means until midnight, so 22:00 to 00:00 matches at
                    // 23:30.
                    if (rule.IsAllDay)
                    {
                        result = true;
                    }
                    else if (((now.TimeOfDay.CompareTo(rule.TimeFrom.ToTimeSpan()) > 0) &&
                             (now.TimeOfDay.CompareTo(rule.TimeTo.ToTimeSpan()) < 0))
                        ||
                        ((now.TimeOfDay.CompareTo(rule.TimeFrom.ToTimeSpan()) > 0) &&
                         (rule.TimeTo.hour == 0) && (rule.TimeTo.minute == 0)))
                    {
                        result = true;
                    }

                    if (result)
                    {
                        break;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Result only becomes true just before the loop breaks, so any exception leaves it
            // false.
            Logger.LogException(ex, true, null);
        }

        return result;
    }
}
