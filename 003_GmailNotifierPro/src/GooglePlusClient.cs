// Google+ API v1 (www.googleapis.com/plus/v1): a person's public activities and an activity's comments.
using System.Web;
using BelroRia;
using Google.Apis.Plus.v1.Data;
using Newtonsoft.Json;

internal sealed class GooglePlusClient
{
    private const string ApiUrl = "https://www.googleapis.com/plus/v1/";

    public ActivityFeed ListActivities(string userId)
    {
        return Get<ActivityFeed>("people/" + HttpUtility.UrlEncode(userId) + "/activities/public");
    }

    public CommentFeed ListComments(string activityId, string pageToken)
    {
        string path = "activities/" + HttpUtility.UrlEncode(activityId) + "/comments";
        return Get<CommentFeed>(pageToken == null ? path : path + "?pageToken=" + HttpUtility.UrlEncode(pageToken));
    }

    private static T Get<T>(string path)
    {
        string json = new HttpRequestHelper().PerformGet(ApiUrl + path, ProxyHelper.CreateProxy(), null, "GmailNotifierPro", null, null, true, false);
        return JsonConvert.DeserializeObject<T>(json, new JsonSerializerSettings { DateParseHandling = DateParseHandling.None });
    }
}
