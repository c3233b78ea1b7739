// Checks a OneDrive account: its recent documents (apis.live.net) not on the ignore list; the test signs in when the token is missing or refused.
using System;
using System.Collections.Generic;
using BelroRia;
using GmailNotifierPro;
using Newtonsoft.Json.Linq;

internal sealed class SkyDriveSyncer : AccountEditorBase
{
    private const string RecentDocsUrl = "https://apis.live.net/v5.0/me/skydrive/recent_docs";
    private AuthFlowController authFlow = new AuthFlowController(new ConnectionAuthorizer("wl.skydrive wl.offline_access"));

    public override void SaveToAccount(Account account, bool force)
    {
        SkyDriveAccount drive = account as SkyDriveAccount;
        if (drive == null)
        {
            return;
        }
        Logger.LogInfo("Checking OneDrive " + account);
        AccountItems items = new AccountItems(drive);
        ConnectionStatus2 update = new ConnectionStatus2();
        try
        {
            ConnectionStatus status;
            string json = SkyDriveHttpClient.FetchWithTokenRefresh(RecentDocsUrl, drive, true, out status);
            if (json != null)
            {
                items.items = ParseItems(drive, json);
            }
            update.Update(status);
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, true, null);
            update.UpdateStateAndError(AuthResult.Error, ex.Message);
        }
        MainApplicationContext.GetInstance().GetAlertManager().ApplyProviderUpdate(drive.ID, update, items);
    }

    public override AuthResult TestConnection(Account account)
    {
        SkyDriveAccount drive = account as SkyDriveAccount;
        ConnectionStatus status;
        SkyDriveHttpClient.FetchWithTokenRefresh(RecentDocsUrl, drive, true, out status);
        if (status.GetStatus() != AuthResult.Success && authFlow.RunAuthorization(true, drive) == ConnectionState.Ready)
        {
            SkyDriveHttpClient.FetchWithTokenRefresh(RecentDocsUrl, drive, true, out status);
        }
        return status.GetStatus();
    }

    // The recent documents not on the ignore list, newest first.
    private static List<ItemInfo> ParseItems(SkyDriveAccount drive, string json)
    {
        List<ItemInfo> items = new List<ItemInfo>();
        JToken data = JObject.Parse(json)["data"];
        if (data is JArray)
        {
            foreach (JToken entry in data)
            {
                NotificationItem item = new NotificationItem();
                item.SetAccountId(drive.ID);
                item.Title = (string)entry["name"];
                item.Link = (string)entry["link"];
                item.SetModifiedBy((string)entry.SelectToken("from.name"));
                item.Issued = entry.Value<DateTime>("updated_time").ToLocalTime();
                item.ItemID = (string)entry["id"] + "/" + item.Issued.Ticks;
                if (!drive.IgnoreDocsList.Contains(item.Title))
                {
                    items.Add(item);
                }
            }
        }
        items.Sort((a, b) => b.Issued.CompareTo(a.Issued));
        return items;
    }
}
