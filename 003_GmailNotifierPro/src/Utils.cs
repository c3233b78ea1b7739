/*
 * Extension methods that read values from a string-keyed object dictionary, including nested
 * Facebook.JsonObject values. They fall back to string.Empty or null instead of throwing when the
 * dictionary is null or the key is absent.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

using Rebex.Mail;
using Rebex.Net;

using Microsoft.Exchange.WebServices.Data;


internal static class JsonDictionaryExtensions
{
    public static string GetStringValue(this IDictionary<string, object> me, string key)
    {
        // A key that is present but whose value is not a string yields null, not string.Empty.
        if (me != null && me.ContainsKey(key))
            return me[key] as string;
        return string.Empty;
    }

    public static string GetNestedStringValue(this IDictionary<string, object> me, string key, string innerKey)
    {
        if (me != null && me.ContainsKey(key))
        {
            Facebook.JsonObject json = me[key] as Facebook.JsonObject;
            if ((object)json != null && json.ContainsKey(innerKey))
                return json[innerKey] as string;
        }
        return string.Empty;
    }

    /// <summary>
    /// Returns null when the dictionary or key is missing, when the value is not a string, or when
    /// parsing fails, because the exception is swallowed. A parsed value is converted to local
    /// time.
    /// </summary>
    public static DateTime? GetDateTimeValue(this IDictionary<string, object> me, string key)
    {
        DateTime? dt = default(DateTime?);
        if (me != null && me.ContainsKey(key))
        {
            try
            {
                dt = DateTime.Parse(me[key] as string).ToLocalTime();
            }
            catch (Exception) { }
        }
        return dt;
    }
}
