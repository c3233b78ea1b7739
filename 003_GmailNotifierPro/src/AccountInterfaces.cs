// The interfaces that accounts, items, editors and handlers of the program's data model declare.
using System;
using System.Collections.Generic;

// Receives the progress of a long mail operation.
public interface IItemHandler
{
    void Handle(ProgressStage stage, int value);
}

// An account editor tab: its key and the settings it collected.
internal interface IKeyedInfoSource
{
    string GetKey();
    AccountSettingsData GetStatus();
}

namespace GmailNotifierPro
{
    public interface IFeatureProvider
    {
        Features GetEnabledFeatures();
        Features GetVisibleFeatures();
        Features GetMultiFeatures();
        int GetAccountID();
    }

    // An account that holds downloaded items and remembers which of them were notified.
    public interface IDataProvider
    {
        AccountItems GetProviderData();
        void SetProviderData(AccountItems pData);
        bool IsNotified(ItemInfo itemInfo);
        void SetNotified(ItemInfo itemInfo);
        void ClearNotifiedList();
        void CleanupNotifiedList();
        bool SupportPopup();
    }

    public interface IOAuthTokens
    {
        string AuthorizationCode { get; set; }
    }

    public interface IExpiringOAuthTokens
    {
        string AccessToken { get; set; }
        string RefreshToken { get; set; }
        DateTime? AccessTokenExpirationUtc { get; set; }
        DateTime? AccessTokenIssueDateUtc { get; set; }
    }

    public interface IServerEndpoint
    {
        IncomingServerSettings IncomingServerSettings { get; set; }
        string WebUrl { get; set; }
    }

    public interface IIgnoreList
    {
        List<string> IgnoreDocsList { get; set; }
    }

    public interface IPopupCapable
    {
    }

    // A queued piece of work; Reset() carries it out.
    public interface IInitializable
    {
        void Reset();
    }

    // A login view: IsBusy() is true when the user cancelled it, IsLoginComplete() once it is done (signed in or cancelled).
    public interface IStatusProvider
    {
        bool IsBusy();
        bool IsLoginComplete();
    }

    public interface IValueLookup
    {
    }
}
