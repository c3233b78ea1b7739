/*
 * Polls the Facebook Graph API for the signed-in user and turns the reply into FacebookItemInfo
 * notifications. FetchItems makes one request to /me for several connections. It sends each
 * connection enabled in the account's event flags through the ProcessEvent overloads, which
 * flatten the JSON entries into items and record each sender id in the static itemCache. A second
 * query then fills the cache with profile pictures, which are attached along with localized
 * titles. An OAuth error with code 298 triggers a token refresh through AuthFlowController and a
 * single retry. SetAccessToken should run before fetching so that the shared client carries the
 * token.
 */
using System;
using System.Collections.Generic;

using Facebook;
using BelroRia;
using GmailNotifierPro;

using NT = AuthResult;
using AS = GmailNotifierPro.ItemState;

sealed class FacebookNotifier
{
    /// <summary>
    /// Built in the constructor around the authenticator field; only RefreshAccessToken uses it.
    /// </summary>
    AuthFlowController oAuth;
    /// <summary>
    /// Holds the "id" of the /me response, which ProcessEvent uses to skip entries sent from that
    /// id. It is only overwritten when a response contains "id", so otherwise it keeps an earlier
    /// value.
    /// </summary>
    string lastMessageID;
    string accessToken;
    /// <summary>
    /// Written only by ValidateToken, through SetTokenExpired.
    /// </summary>
    bool tokenExpired;
    FacebookAuthenticator authenticator = new FacebookAuthenticator();
    /// <summary>
    /// Client shared by FetchItems and MarkItemAsRead; its token comes only from SetAccessToken.
    /// </summary>
    FacebookClient fb = new FacebookClient();

    public FacebookNotifier()
    {
        oAuth = new AuthFlowController(authenticator);
    }

    #region Properties

    /// <summary>
    /// Static, so every notifier instance shares the same collected contact ids and pictures.
    /// </summary>
    public static ItemCache itemCache = new ItemCache();

    public string GetAccessToken()
    {
        return accessToken;
    }

    /// <summary>
    /// Updates the field and the client together; assigning the field alone would leave fb sending
    /// requests with its old token.
    /// </summary>
    public void SetAccessToken(string value)
    {
        accessToken = value;
        fb.AccessToken = accessToken;
    }

    public bool IsTokenExpired()
    {
        return tokenExpired;
    }

    private void SetTokenExpired(bool value)
    {
        tokenExpired = value;
    }

    #endregion

    /// <summary>
    /// The authorized flag decides whether an OAuth failure may refresh and retry. The retry passes
    /// false, so there is at most one retry per call. The list is empty on failure, and stateInfo
    /// carries the status.
    /// </summary>
    public List<ItemInfo> FetchItems(FacebookAccount account, bool authorized, out ConnectionStatus stateInfo)
    {
        stateInfo = new ConnectionStatus();
        bool apiCallSucceeded = false;
        List<ItemInfo> results = new List<ItemInfo>();

        try
        {
            // One request returns every connection; each block below picks the ones its flag needs
            // from this single object.
            JsonObject response = fb.Get("/me?fields=id,name,stream,notifications,inbox,friend_requests,unread_message_count") as JsonObject;
            if (response != null)
            {
                apiCallSucceeded = true;

                if (response.ContainsKey("id"))
                {
                    lastMessageID = response["id"] as string;
                }

                // The Stream flag collects both "stream" and "notifications"; -1 as maxItems means
                // no limit on entries.
                if (EnumExtensions.ContainsFlagValue<FacebookEventType>(account.EventTypes, FacebookEventType.Stream))
                {
                    results.AddRange(ProcessEvent(account, response, FacebookEventType.Stream, "stream", -1));
                    results.AddRange(ProcessEvent(account, response, FacebookEventType.Stream, "notifications", -1));
                }

                if (EnumExtensions.ContainsFlagValue<FacebookEventType>(account.EventTypes, FacebookEventType.Notification))
                {
                    // The Notification flag reads the "inbox" connection.
                    results.AddRange(ProcessEvent(account, response, FacebookEventType.Notification, "inbox", -1));
                }

                if (EnumExtensions.ContainsFlagValue<FacebookEventType>(account.EventTypes, FacebookEventType.FriendRequest))
                {
                    results.AddRange(ProcessEvent(account, response, FacebookEventType.FriendRequest, "friend_requests", -1));
                }

                if (EnumExtensions.ContainsFlagValue<FacebookEventType>(account.EventTypes, FacebookEventType.Message))
                {
                    // Uses the chat overload: each entry under unread_message_count is a chat
                    // whose "threads" connection holds the items, capped by that chat's own unread
                    // count.
                    results.AddRange(ProcessEvent(account, response, FacebookEventType.Message, "unread_message_count", "threads"));
                }

                // get profile pictures
                string picFQL = itemCache.GetPictureQuery();
                // An empty query string skips the picture request entirely.
                if (picFQL.Length > 0)
                {
                    // The query is wrapped as a JSON object with the single key query1 before it
                    // is sent.
                    JsonObject apiResult = FacebookClientExtensions.GetJsonObject(fb, "{\"query1\":\"" + picFQL + "\"}");
                    if (apiResult != null && apiResult.Count > 0 && apiResult.ContainsKey("data"))
                    {
                        JsonArray fqlResult = apiResult["data"] as JsonArray;
                        if (fqlResult != null && fqlResult.Count > 0)
                        {
                            // Hands the returned rows back to the shared cache, where
                            // GetContactPicture later finds them.
                            itemCache.BuildPictureQuery(fqlResult);
                        }
                    }
                }

                // The cast holds because ProcessEvent only adds FacebookItemInfo objects. The
                // picture is looked up by content text, which ProcessEvent sets to the sender id.
                foreach (FacebookItemInfo item in results)
                {
                    item.SetLargeImage(itemCache.GetContactPicture(item.GetContentText()) as System.Drawing.Bitmap);

                    if (item.GetEventType() == FacebookEventType.FriendRequest)
                    {
                        item.Title = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.FacebookNewFriendRequest, false);
                    }
                    else if (item.GetEventType() == FacebookEventType.Notification)
                    {
                        item.Title = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.Notification, false);
                    }
                    else if (item.GetEventType() == FacebookEventType.Stream)
                    {
                        item.Title = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.FacebookStreamUpdate, false);
                    }
                    else if (item.GetEventType() == FacebookEventType.Status)
                    {
                        item.Title = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.FacebookStatusUpdate, false);
                    }
                    else if (item.GetEventType() == FacebookEventType.Message)
                    {
                        item.Title = ResourceLocalizer.Translate(GmailNotifierPro.Properties.LStrings.Message, false);
                    }
                }
            }
            // Reached whenever the Get returns without throwing, even when the reply was not a
            // JsonObject and no items were built.
            stateInfo.Set(NT.Connected, null);
        }
        catch (FacebookOAuthException ex)
        {
            Logger.LogException(ex, false);
            stateInfo.Set(NT.Error, ex.Message);

            // When the refresh does not return Ready, the Error status and its message set above
            // stay in stateInfo. On success, the retry replaces both results and stateInfo.
            if (ex.ErrorCode == 298)
            {
                if (authorized)
                {
                    if (RefreshAccessToken(account, false) == ConnectionState.Ready)
                    {
                        results = FetchItems(account, false, out stateInfo);
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // The flag tells the logger whether the Get had already returned an object before the
            // failure.
            Logger.LogException(ex, apiCallSucceeded);
            stateInfo.Set(NT.Failed, ex.Message);
        }
        return results;
    }

    /// <summary>
    /// Posts unread=0 to the item's id path. Exceptions are only logged, so the caller gets no sign
    /// of failure.
    /// </summary>
    public void MarkItemAsRead(FacebookItemInfo item)
    {
        // to mark as read add POST request in a body "unread=0"
        try
        {
            Dictionary<string, object> parameters = new Dictionary<string, object> { { "unread", "0" } };
            fb.Post(item.ItemID, parameters);
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, false);
        }
    }

    /// <summary>
    /// Checks the passed token with a temporary client, leaving fb and its token untouched. A token
    /// expiring within a minute returns Error without any request: with tokenExpires at now plus 30
    /// seconds, it fails the AddMinutes(1) test.
    /// </summary>
    public NT ValidateToken(string accessToken, DateTime tokenExpires)
    {
        if (tokenExpires < DateTime.Now.AddMinutes(1) || String.IsNullOrEmpty(accessToken))
        {
            return NT.Error;
        }
        Logger.LogInfoI("GetStreamItems " + tokenExpires);
        NT result = NT.Error;
        try
        {
            FacebookClient tmpfb = new FacebookClient(accessToken);
            JsonObject response = FacebookClientExtensions.GetJsonObject(tmpfb, "{\"query1\":\"SELECT post_id FROM stream WHERE filter_key in (SELECT filter_key FROM stream_filter WHERE uid=me() AND type='newsfeed') AND is_hidden != 1 AND message != '' ORDER BY created_time DESC LIMIT 3\"}");
            // Connected only when the query returns at least one post, so an account with no
            // matching posts also yields Error.
            if (response != null && response.Count > 0 && response.ContainsKey("data"))
            {
                JsonArray posts = response["data"] as JsonArray;
                if (posts != null && posts.Count > 0)
                {
                    result = NT.Connected;
                }
            }
            // Cleared after any request that does not throw, whatever the result.
            SetTokenExpired(false);
        }
        catch (FacebookOAuthException ex)
        {
            // Only this exact message text marks the token expired; other OAuth errors leave the
            // flag unchanged and return Error.
            if (ex.Message.Contains("Error validating access token."))
            {
                SetTokenExpired(true);
            }
        }
        catch (WebExceptionWrapper ex)
        {
            Logger.LogException(ex, false);
            if (ex.ActualWebException != null)
            {
                // A wrapped network failure returns Ignored rather than Error.
                result = NT.Ignored;
            }
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, false);
        }
        return result;
    }

    #region Processing of result set

    /// <summary>
    /// Each chat in response[name].data supplies an "unread" limit. A missing or non-numeric value
    /// leaves -1, meaning no limit, while "2" takes at most two items from that chat's valuesName
    /// connection.
    /// </summary>
    private List<ItemInfo> ProcessEvent(FacebookAccount account, JsonObject response, FacebookEventType type, string name, string chatValuesName)
    {
        List<ItemInfo> results = new List<ItemInfo>();
        if (response.ContainsKey(name))
        {
            JsonObject tmpdata = response[name] as JsonObject;
            if (tmpdata != null && tmpdata.ContainsKey("data"))
            {
                JsonArray chats = tmpdata["data"] as JsonArray;
                if (chats != null)
                {
                    foreach (IDictionary<string, object> chat in chats)
                    {
                        if (chat != null)
                        {
                            int unreadCountInt = -1;
                            if (chat.ContainsKey("unread"))
                            {
                                try
                                {
                                    unreadCountInt = Convert.ToInt32(chat["unread"]);
                                }
                                catch (Exception)
                                { }
                            }
                            // The as cast may give null; the next overload returns an empty list
                            // for null pairs.
                            results.AddRange(ProcessEvent(account, chat as JsonObject, type, chatValuesName, unreadCountInt));
                        }
                    }
                }
            }
        }
        return results;
    }
    /// <summary>
    /// Returns an empty list when pairs lacks valuesName or its "data" array.
    /// </summary>
    private List<ItemInfo> ProcessEvent(FacebookAccount account, JsonObject pairs, FacebookEventType type, string valuesName, int maxItems)
    {
        List<ItemInfo> results = new List<ItemInfo>();
        if (pairs != null && pairs.ContainsKey(valuesName))
        {
            JsonObject values = pairs[valuesName] as JsonObject;
            if (values != null && values.ContainsKey("data"))
            {
                JsonArray data = values["data"] as JsonArray;
                results = ProcessEvent(account, type, data, maxItems);
            }
        }

        return results;
    }
    /// <summary>
    /// Builds one item per usable entry; a failure in one entry is logged and the loop goes on with
    /// the next.
    /// </summary>
    private List<ItemInfo> ProcessEvent(FacebookAccount account, FacebookEventType type, JsonArray values, int maxItems)
    {
        List<ItemInfo> items = new List<ItemInfo>();
        int maximum = 0;
        if (values != null)
        {
            foreach (IDictionary<string, object> value in values)
            {
                if (value == null)
                {
                    continue;
                }

                try
                {
                    string fromID = JsonDictionaryExtensions.GetNestedStringValue(value, "from", "id");
                    // Own entries are skipped before counting, so they do not use up the limit.
                    if (lastMessageID != null && lastMessageID.Equals(fromID))
                    {
                        continue;
                    }

                    // With maxItems 2, the third counted entry breaks the loop and entries after
                    // it are never read.
                    maximum++;
                    if ((maxItems != -1) && (maximum > maxItems))
                    {
                        break;
                    }

                    string tmpItemID = JsonDictionaryExtensions.GetStringValue(value, "id");
                    string tmpFromName = JsonDictionaryExtensions.GetNestedStringValue(value, "from", "name");
                    DateTime? tmpCreatedTime = JsonDictionaryExtensions.GetDateTimeValue(value, "created_time");
                    DateTime? tmpUpdateTime = JsonDictionaryExtensions.GetDateTimeValue(value, "updated_time");
                    string tmpLink = JsonDictionaryExtensions.GetStringValue(value, "link");
                    // Only the string "0" marks the item Read; other values keep the default
                    // state.
                    string tmpFilterKey = JsonDictionaryExtensions.GetStringValue(value, "unread");
                    string tmpName = JsonDictionaryExtensions.GetStringValue(value, "name");
                    string tmpLastName = JsonDictionaryExtensions.GetStringValue(value, "last_name");
                    string tmpMessage = JsonDictionaryExtensions.GetStringValue(value, "message");
                    string tmpFirstName = JsonDictionaryExtensions.GetStringValue(value, "first_name");
                    string tmpMiddleName = JsonDictionaryExtensions.GetStringValue(value, "middle_name");
                    string tmpDescription = JsonDictionaryExtensions.GetStringValue(value, "title");
                    if (!string.IsNullOrEmpty(tmpDescription))
                    {
                        // The title is wrapped in parentheses and goes into the summary only,
                        // after the other parts.
                        tmpDescription = "(" + tmpDescription + ")";
                    }

                    FacebookItemInfo model = new FacebookItemInfo();
                    model.SetAccountId(account.ID);
                    model.SetEventType(type);
                    model.ItemID = tmpItemID;

                    model.SetContentText(fromID); // to assign profile picture
                    model.SetFromName(tmpFromName);

                    // Prefers updated_time over created_time; with neither present, Issued keeps
                    // its default.
                    if (tmpUpdateTime.HasValue)
                    {
                        model.Issued = tmpUpdateTime.Value;
                    }
                    else if (tmpCreatedTime.HasValue)
                    {
                        model.Issued = tmpCreatedTime.Value;
                    }

                    model.Link = tmpLink;
                    if (!string.IsNullOrEmpty(tmpFilterKey) && tmpFilterKey.Equals("0"))
                    {
                        model.State = AS.Read;
                    }

                    if (string.IsNullOrEmpty(model.ItemID))
                    {
                        // Without an id, one is made from the sender id followed by the Issued
                        // text.
                        model.ItemID = model.GetContentText() + model.Issued.ToString();
                    }

                    string likeString = AppendToken(tmpMiddleName);
                    // Middle name, message, name, last name and first name are joined, each
                    // followed by a space; message "Hi" and name "Ann" give "Hi Ann ".
                    string smallest = string.Concat(likeString,
                        AppendToken(tmpMessage),
                        AppendToken(tmpName),
                        AppendToken(tmpLastName),
                        AppendToken(tmpFirstName));

                    model.SetSummary(string.Concat(smallest, AppendToken(tmpDescription)));

                    // Entries with no text apart from the title are dropped, except friend
                    // requests. Only kept items register their sender for the picture query.
                    if (!string.IsNullOrEmpty(smallest) || type == FacebookEventType.FriendRequest)
                    {
                        itemCache.AddContactId(model.GetContentText());
                        items.Add(model);
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogException(ex, true);
                }
            }
        }
        return items;
    }

    /// <summary>
    /// Null or empty text adds nothing, so missing fields leave no extra spaces.
    /// </summary>
    private string AppendToken(string text)
    {
        if (!string.IsNullOrEmpty(text))
        {
            return text + " ";
        }
        return string.Empty;
    }
    #endregion

    /// <summary>
    /// Passes forceAuthentication straight to RunAuthorization; FetchItems passes false. The result
    /// is logged with the new expiry or with the controller's status message.
    /// </summary>
    public ConnectionState RefreshAccessToken(FacebookAccount account, bool forceAuthentication)
    {
        Logger.LogInfoI("AuthenticateUserIfRequired");

        ConnectionState result = oAuth.RunAuthorization(forceAuthentication, account);
        if (result == ConnectionState.Ready)
        {
            Logger.LogInfoI("Result accessToken expires " + account.AccessTokenExpires);
        }
        else
        {
            Logger.LogInfoI("Result authentication failed " + result.ToString() + " reason " + oAuth.GetStatusMessage());
        }
        return result;
    }
}
