/*
 * Fetches Google Calendar data over the Calendar v3 REST API with OAuth2 and turns it into the
 * application's item objects. Every request goes through RequestJson, which takes a per-user
 * authenticator from the cache in _GDocs, signs an HttpWebRequest and returns the raw JSON body.
 * FetchItems queries events for a time window and parses the reply in ParseItems. On an HTTP
 * protocol error it calls RefreshAuthorization and repeats the request once. FetchItems,
 * FetchCalendarList and TestConnection log failures and report them through ConnectionStatus or an
 * empty result instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Web;
using System.Xml;
using GmailNotifierPro;
using System.Runtime.Serialization.Json;
using System.IO;
using Google.Apis.Authentication.OAuth2;
using Google.Apis.Authentication;
using Google;
using System.Web.UI;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using BelroRia;

internal sealed class CalendarService2
{
    /// <summary>
    /// Authenticators keyed by the account's User, one per user, created on first use and kept for
    /// the service's lifetime.
    /// </summary>
    private Dictionary<String, GmailAuthenticator> _GDocs;

    public CalendarService2()
    {
        _GDocs = new Dictionary<String, GmailAuthenticator>();
    }

    public Boolean IsAvailable()
    {
        return true;
    }

    /// <summary>
    /// Returns the cached authenticator for the account, creating one scoped to calendar access on
    /// first use. A null User maps to the empty-string key, so all such accounts share one
    /// authenticator.
    /// </summary>
    private GmailAuthenticator GetAuthenticator(CalAccount ca)
    {
        String key = ca.User ?? String.Empty;
        if (!_GDocs.ContainsKey(key))
        {
            _GDocs.Add(key, new GmailAuthenticator(@"https://www.googleapis.com/auth/calendar"));
        }
        return _GDocs[key];
    }

    /// <summary>
    /// The access token is loaded into the authenticator before it is applied to the request, and
    /// the proxy is set before GetResponse sends it. HttpWebRequest throws WebException for error
    /// status codes, so callers see a failed call as an exception and a success as the full body.
    /// The cast requires CreateAuthenticator to return a password-client OAuth2 authenticator; any
    /// other type throws InvalidCastException.
    /// </summary>
    private String RequestJson(CalAccount ca, String uri)
    {
        IAuthenticator authenticator = GetAuthenticator(ca).CreateAuthenticator(ca, false);

        HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(uri);
        ((OAuth2Authenticator<PasswordOAuthClient>)authenticator).LoadAccessToken();
        authenticator.ApplyAuthenticationToRequest(request);

        request.Proxy = ProxyHelper.CreateProxy();
        WebResponse resp = request.GetResponse();
        String jsonstring;
        using (StreamReader reader = new StreamReader(resp.GetResponseStream()))
        {
            jsonstring = reader.ReadToEnd();
        }
        return jsonstring;
    }

    /// <summary>
    /// The account's CalendarId is used only when UseCustomCalendarId is set and the id is
    /// non-null; otherwise the user name serves as calendar id.
    /// </summary>
    private String GetCalendarId(CalAccount ca)
    {
        String calid = null;
        if (ca.CalendarId == null || !ca.UseCustomCalendarId)
        {
            calid = ca.User;
        }
        else
        {
            calid = ca.CalendarId;
        }
        return calid;
    }

    /// <summary>
    /// Returns events in the window, expanded to single instances and sorted by start. upst becomes
    /// Updated on success, CalPermissionError for a Google API request error and Unknown_error for
    /// other exceptions. A non-protocol WebException on the first try is only logged, leaving upst
    /// as constructed and the list empty.
    /// </summary>
    public List<ItemInfo> FetchItems(CalAccount ca, DateTime dtimeInputStart, DateTime dtimeInputEnd, out ConnectionStatus upst)
    {
        upst = new ConnectionStatus();
        List<ItemInfo> result = new List<ItemInfo>();
        String calid = GetCalendarId(ca);
        
        try
        {
            String dtimeInputStartAsUtcString = XmlConvert.ToString(dtimeInputStart, XmlDateTimeSerializationMode.Utc);
            // The upper bound is one day past dtimeInputEnd, so an end of midnight on day D
            // queries up to midnight on D+1 and events on the end day are included.
            String dtimeInputEndAsUtcString = XmlConvert.ToString(dtimeInputEnd.AddDays(1), XmlDateTimeSerializationMode.Utc);

            Logger.LogMessage("Getting items for caller " + calid + " start at " + dtimeInputStart.ToString() + " end at " + dtimeInputEnd.ToString());
            // response_gone marks a protocol error, where the server answered with an error
            // status; it is the one case that triggers re-login and a single retry.
            Boolean response_gone = false;
            Boolean redoIt = false;

            String uri = String.Format(@"https://www.googleapis.com/calendar/v3/calendars/{0}/events?orderBy=startTime&singleEvents=true&timeMin={1}&timeMax={2}", HttpUtility.UrlEncode(calid), HttpUtility.UrlEncode(dtimeInputStartAsUtcString), HttpUtility.UrlEncode(dtimeInputEndAsUtcString));
            try
            {
                String results = RequestJson(ca, uri);
                result = ParseItems(ca, results);
                upst.Set(AuthResult.Updated, null);
            }
            catch (WebException ex)
            {
                if (ex.Status == WebExceptionStatus.ProtocolError)
                {
                    response_gone = true;
                }
                Logger.LogException(ex, false, @"FIRST Exception in Calendar " + response_gone);
            }

            // The retry sits outside the inner catch, so its failure reaches the outer handlers
            // and sets an error status. If re-authorization does not reach Ready, the empty list
            // returns with upst unset.
            if (response_gone)
            {
                ConnectionState rs = RefreshAuthorization(ca, false);
                Logger.LogMessage(@"Reset Account done with ret " + rs);
                redoIt = rs == ConnectionState.Ready;
                if (redoIt)
                {
                    String results = RequestJson(ca, uri);
                    result = ParseItems(ca, results);
                    upst.Set(AuthResult.Updated, null);
                }
            }
        }
        catch (GoogleApiRequestException ex2)
        {
            Logger.LogException(ex2);
            upst.Set(AuthResult.CalPermissionError, ex2.Message);
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
            upst.Set(AuthResult.Unknown_error, ex.Message);
        }
        return result;
    }

    /// <summary>
    /// Builds one CalendarItem per element of "items". Start and end parse errors are swallowed,
    /// leaving those times at their defaults, and the item is still added.
    /// </summary>
    private List<ItemInfo> ParseItems(CalAccount ca, String dataToSplit)
    {
        List<ItemInfo> ret = new List<ItemInfo>();
        
        JObject data = JObject.Parse(dataToSplit);
        if (data == null)
        {
            return ret;
        }

        // detect default reminder 
        JToken drt;
        Int32 defaultReminderValue = -1;
        if (data.TryGetValue(@"defaultReminders", out drt))
        {
            if (drt is JArray)
            {
                foreach (JToken dr in drt)
                {
                    if ((String)dr.Value<String>(@"method") == @"popup")
                    {
                        // Reminders are kept in seconds, with -1 meaning none: a 10-minute popup
                        // gives 600. Any non-negative value beats -1, so the loop keeps the first
                        // popup entry and stops.
                        Int32 rem = (Int32)(dr.Value<Int32>(@"minutes") * 60);
                        if (rem > defaultReminderValue)
                        {
                            defaultReminderValue = rem;
                            break;
                        }
                    }
                }
            }
        }

        JToken items;
        if (data.TryGetValue("items", out items))
        {
            if (items is JArray)
            {
                foreach (JToken item in items)
                {
                    CalendarItem calItem = new CalendarItem();
                    calItem.SetAccountId(ca.ID);
                    calItem.SetAppointmentID((String)item.Value<String>(@"id"));
                    calItem.Title = (String)item.Value<String>(@"summary");
                    calItem.Link = (String)item.Value<String>(@"htmlLink");
                    calItem.SetNoteDescription((String)item.Value<String>(@"description"));
                    // Timed events carry "dateTime"; all-day events carry only "date", which is
                    // handled below and skips the local-time conversion.
                    String smst = (String)item.Value<JToken>(@"start").Value<String>(@"dateTime");
                    String sefd = (String)item.Value<JToken>(@"end").Value<String>(@"dateTime");
                    try
                    {
                        Boolean adjustedForTimezone = true;
                        Boolean adjustedForTimezone2 = true;
                        if (String.IsNullOrEmpty(smst))
                        {
                            // all day event, offset specified in date
                            smst = item.Value<JToken>(@"start").Value<String>(@"date");
                            adjustedForTimezone = false;
                        }
                        if (String.IsNullOrEmpty(sefd))
                        {
                            // all day event, offset specified in date
                            sefd = item.Value<JToken>(@"end").Value<String>(@"date");
                            adjustedForTimezone2 = false;
                        }
                        if (!String.IsNullOrEmpty(smst))
                        {
                            DateTime dt = DateTime.Parse(smst);
                            calItem.SetAppointmentStartTime(dt);
                            if (adjustedForTimezone)
                            {
                                // fix hours to local time
                                calItem.SetAppointmentStartTime(calItem.GetAppointmentStartTime().ToLocalTime());
                            }
                        }
                        if (!String.IsNullOrEmpty(sefd))
                        {
                            DateTime dt2 = DateTime.Parse(sefd);
                            calItem.SetAppointmentStopTime(dt2);
                            if (adjustedForTimezone2)
                            {
                                // fix hours to local time
                                calItem.SetAppointmentStopTime(calItem.GetAppointmentStopTime().ToLocalTime());
                            }
                        }
                    }
                    catch (Exception) { }

                    calItem.Issued = calItem.GetAppointmentStartTime();
                    // The ItemID joins the iCalUID with the start in whole seconds since year 1
                    // (Ticks / 10,000,000), so each instance of a recurring event gets its own id.
                    // A start of 10,000,000 ticks yields the suffix "_1".
                    calItem.ItemID = (String)item.Value<String>(@"iCalUID") + @"_" + (calItem.GetAppointmentStartTime().Ticks / 10000000).ToString();

                    // calc reminder value
                    JToken reminders = item.Value<JToken>("reminders");
                    // With no reminders object, or with useDefault true, the calendar default
                    // found above applies. With overrides, the first popup override sets the
                    // value; if none is a popup, no reminder is set here.
                    if (reminders == null || reminders.Value<Boolean>(@"useDefault"))
                    {
                        // use default
                        calItem.SetReminderSeconds(defaultReminderValue);
                    }
                    else
                    {
                        JArray reminderOverrides = reminders.Value<JArray>("overrides");
                        if (reminderOverrides == null)
                        {
                            calItem.SetReminderSeconds(-1);
                        }
                        else
                        {
                            foreach (JToken reminder in reminderOverrides)
                            {
                                if ((String)reminder.Value<String>(@"method") == @"popup")
                                {
                                    calItem.SetReminderSeconds((Int32)(reminder.Value<Int32>(@"minutes") * 60));
                                    break;
                                }
                            }
                        }
                    }
                    ret.Add(calItem);
                }
            }
        }

        return ret;
    }

    /// <summary>
    /// Lists the user's calendars as pairs of display name (summary) and id. Any failure is logged
    /// and whatever was collected is returned.
    /// </summary>
    public List<KeyValuePair<String, String>> FetchCalendarList(CalAccount ca)
    {
        List<KeyValuePair<String, String>> outs = new List<KeyValuePair<String, String>>();
        try
        {
            String uri = @"https://www.googleapis.com/calendar/v3/users/me/calendarList";
            String results = RequestJson(ca, uri);
            
            JObject data = JObject.Parse(results);
            JToken items;
            if (data != null && data.TryGetValue("items", out items))
            {
                if ((items as JArray) != null)
                {
                    foreach (var item in (items as JArray))
                    {
                        outs.Add(new KeyValuePair<String, String>((String)item.SelectToken(@"summary"), (String)item.SelectToken(@"id")));
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(ex);
        }
        return outs;
    }

    /// <summary>
    /// Returns LoggedOut with no network call when the account has no access token. Otherwise it
    /// probes the calendar list endpoint, mapping success to Updated and any exception to
    /// Unknown_error.
    /// </summary>
    public AuthResult TestConnection(CalAccount ca)
    {
        if (String.IsNullOrEmpty(ca.AccessToken)) { return AuthResult.LoggedOut; }
        ConnectionStatus ust = new ConnectionStatus();

        try
        {
            String uri = @"https://www.googleapis.com/calendar/v3/users/me/calendarList";
            String results = RequestJson(ca, uri);
            ust.Set(AuthResult.Updated, null);
        }
        catch (Exception ex)
        {
            ust.Set(AuthResult.Unknown_error, ex.Message);
            Logger.LogException(ex);
        }
        return ust.GetStatus();
    }

    /// <summary>
    /// Clears the account's access token, refresh token and authorization code first, so
    /// LoadAuthState starts from none of them. Only Ready counts as logged in for the retry in
    /// FetchItems. Exceptions from LoadAuthState are not caught here.
    /// </summary>
    public ConnectionState RefreshAuthorization(CalAccount ca, Boolean useDir)
    {
        ca.AccessToken = null;
        ca.RefreshToken = null;
        ca.AuthorizationCode = null;

        GmailAuthenticator g = GetAuthenticator(ca);
        ConnectionState ret = g.LoadAuthState(ca, useDir);
        if (ret == ConnectionState.Ready)
        {
            Logger.LogInfoI(@"Logged into Google Calendar successfully");
        }
        else
        {
            Logger.LogInfoI(@"Could not log into Google Calendar " + ret.ToString());
        }
        return ret;
    }
}
