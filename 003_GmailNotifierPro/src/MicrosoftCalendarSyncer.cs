// Checks a Microsoft (Outlook.com) calendar account through CalendarService: the events of the configured days become reminders; the test signs in when the token is missing or refused.
using System;
using BelroRia;
using GmailNotifierPro;

internal sealed class MicrosoftCalendarSyncer : AccountEditorBase
{
    private CalendarService service = new CalendarService();

    public override void SaveToAccount(Account account, bool force)
    {
        MicrosoftCalendarAccount calendar = account as MicrosoftCalendarAccount;
        if (calendar == null)
        {
            return;
        }
        Logger.LogInfo("Checking Microsoft calendar " + account);
        AccountItems items = new AccountItems(calendar);
        ConnectionStatus2 update = new ConnectionStatus2();
        try
        {
            ConnectionStatus status;
            string json = service.QueryCalendarEvents(calendar, DateTime.Today.AddDays(-GNconfig.Data.CalendarSettings.DaysAgo),
                DateTime.Today.AddDays(GNconfig.Data.CalendarSettings.DaysAhead), out status);
            if (json != null)
            {
                items = service.ParseCalendarItems(calendar, json);
                items.SetAtomUnreadCount(items.items.Count);
            }
            update.Update(status);
        }
        catch (Exception ex)
        {
            Logger.LogException(ex, true, null);
            update.UpdateStateAndError(AuthResult.Error, ex.Message);
        }
        MainApplicationContext.GetInstance().GetAlertManager().ApplyProviderUpdate(calendar.ID, update, items);
    }

    public override AuthResult TestConnection(Account account)
    {
        MicrosoftCalendarAccount calendar = account as MicrosoftCalendarAccount;
        AuthResult result = service.CheckAuthorization(calendar);
        if (result != AuthResult.Success && service.RunSync(calendar, true) == ConnectionState.Ready)
        {
            result = service.CheckAuthorization(calendar);
        }
        return result;
    }
}
