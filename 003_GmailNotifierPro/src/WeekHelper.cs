/*
 * Returns midnight of the nearest day on or before the date that matches the current culture's
 * first weekday, stepping back at most six days.
 */
using System;
using System.Globalization;

internal sealed class WeekHelper
{
    public static DateTime StartOfWeek(DateTime date)
	{
		DayOfWeek firstDayOfWeek = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
		DateTime dateTime = date.Date;
		while (dateTime.DayOfWeek != firstDayOfWeek)
		{
			dateTime = dateTime.AddDays(-1.0);
		}
		return dateTime;
	}
}
