using System;
using System.Collections.Generic;
using System.Xml;

using BelroRia;
using GmailNotifierPro;
using Newtonsoft.Json.Linq;

/// <summary>
/// Reads events of a calendar account and keeps its authorization up to date.
/// </summary>
internal sealed class CalendarService
{
	#region Fields and Constants

	private AuthFlowController authFlow;

	private ConnectionAuthorizer authorizer = new ConnectionAuthorizer(StringDecoder.Decode(-870395397));

	#endregion

	#region Constructors and Destructors

	public CalendarService()
	{
		this.authFlow = new AuthFlowController(this.authorizer);
	}

	#endregion

	#region Public Methods and Operators

	/// <summary>
	/// Requests the events between the two dates (the end day included).
	/// </summary>
	public string QueryCalendarEvents(MicrosoftCalendarAccount account, DateTime from, DateTime to, out ConnectionStatus status)
	{
		string queryFormat = StringDecoder.Decode(-870394315);
		string start = XmlConvert.ToString(from, XmlDateTimeSerializationMode.Utc);
		string end = XmlConvert.ToString(to.AddDays(1d), XmlDateTimeSerializationMode.Utc);
		string response = SkyDriveHttpClient.FetchWithTokenRefresh(
			StringDecoder.Decode(-870394280) + string.Format(queryFormat, start, end),
			account,
			true,
			out status);
		return response;
	}

	/// <summary>
	/// Turns the service response into calendar items, newest first.
	/// </summary>
	public AccountItems ParseCalendarItems(MicrosoftCalendarAccount account, string json)
	{
		AccountItems result = new AccountItems(account);
		result.items = new List<ItemInfo>();

		JObject root = JObject.Parse(json);
		JToken data;
		if (root != null && root.TryGetValue(StringDecoder.Decode(-870399357), out data) && data is JArray)
		{
			foreach (JToken entry in (JArray)data)
			{
				CalendarItem item = new CalendarItem();
				item.SetAccountId(account.ID);
				item.Title = entry.Value<string>(StringDecoder.Decode(-870399961));
				item.SetNoteDescription(entry.Value<string>(StringDecoder.Decode(-870399847)));
				item.SetLocation(entry.Value<string>(StringDecoder.Decode(-870394265)));

				if (entry.Value<string>(StringDecoder.Decode(-870394218)) != null)
				{
					item.SetReminderSeconds(entry.Value<int>(StringDecoder.Decode(-870394218)) * 60);
				}

				try
				{
					item.SetAppointmentStartTime(DateTime.Parse((string)entry.SelectToken(StringDecoder.Decode(-870394230))).ToLocalTime());
					item.SetAppointmentStopTime(DateTime.Parse((string)entry.SelectToken(StringDecoder.Decode(-870394181))).ToLocalTime());
				}
				catch (Exception)
				{
				}

				item.ItemID = entry.Value<string>(StringDecoder.Decode(-870396434)) +
					StringDecoder.Decode(-870388657) +
					(item.GetAppointmentStartTime().Ticks / 10000000L).ToString();
				item.Issued = item.GetAppointmentStartTime();
				result.items.Add(item);
			}
		}

		result.items.Sort(CompareByIssuedDescending);
		return result;
	}

	/// <summary>
	/// Checks whether the account can still reach the service.
	/// </summary>
	public AuthResult CheckAuthorization(MicrosoftCalendarAccount account)
	{
		if (string.IsNullOrEmpty(account.AuthorizationCode) && string.IsNullOrEmpty(account.AccessToken))
		{
			return AuthResult.NotAuthorized;
		}

		ConnectionStatus status;
		SkyDriveHttpClient.FetchWithTokenRefresh(StringDecoder.Decode(-870394280), account, true, out status);
		return status.GetStatus();
	}

	/// <summary>
	/// Runs the authorization flow for the account.
	/// </summary>
	public ConnectionState RunSync(MicrosoftCalendarAccount account, bool interactive)
	{
		Logger.LogInfoI(StringDecoder.Decode(-870394198));
		ConnectionState state = this.authFlow.RunAuthorization(interactive, account);
		if (state == ConnectionState.Ready)
		{
			Logger.LogInfoI(StringDecoder.Decode(-870394162));
		}
		else
		{
			Logger.LogInfoI(StringDecoder.Decode(-870394086) + state.ToString() + StringDecoder.Decode(-870390161) + this.authFlow.GetStatusMessage());
		}

		return state;
	}

	#endregion

	#region Methods

	private static int CompareByIssuedDescending(ItemInfo first, ItemInfo second)
	{
		return (second as CalendarItem).Issued.CompareTo((first as CalendarItem).Issued);
	}

	#endregion
}
