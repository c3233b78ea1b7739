// The account, mail and item enums of the program's data model.
using System;

// Success is spelled differently by different callers; these names share one value, as do the
// spellings of authentication and connection failure.
public enum AuthResult
{
    Unknown = 0, None = Unknown,
    Success = 1, Ok = Success, OK = Success, Succeed = Success, RetryNow = Success, Ready = Success,
    Connected = Success, Updated = Success, NoError = Success, Res_OK = Success,
    Stale, Ignored = Stale,
    AuthFailed, InvalidCredentials = AuthFailed, PasswordError = AuthFailed, Res_401Unauthorized = AuthFailed,
    ConnectionFailed, ConnectionError = ConnectionFailed, NetworkError = ConnectionFailed,
    Res_InternetUnavailableOrWebsiteDown = ConnectionFailed,
    Error, Fail = Error, Failed = Error, Res_Failed = Error, UnknownError = Error, Unknown_error = Error, OtherError = Error, Misc = Error,
    Unauthorized, NotAuthorized, NotLoggedIn, LoggedOut, AccessTokenIsInvalid, AuthorizationError, Forbidden,
    NeedRenew, Refused, WaitingCode, InvalidId, ConfigError, CannotListFolders, CalPermissionError,
    OtherAccountProblem
}

public enum ProgressStage
{
    Downloading, Upload, Store, Done, Completed = Done
}

public enum ItemKind
{
    Activity, Comment, Notification, Mention, Share
}

namespace GmailNotifierPro
{
    public enum AccountType
    {
        None, GmailAtom, GmailImap, YahooMail, Hotmail, Outlook, GenericImap, GenericPop, Exchange, GCalendar,
        Feed, GReader, GDocs, GPlus, Facebook, Twitter, SkyDrive, Feedly, MicrosoftCalendar
    }

    [Flags]
    public enum Features : long
    {
        None = 0,
        Open = 1 << 0, NotifyAgain = 1 << 1, MarkRead = 1 << 2, MarkReadAll = 1 << 3, MarkUnread = 1 << 4,
        KeepUnread = 1 << 5, CheckNow = 1 << 6, NewMail = 1 << 7, Reply = 1 << 8, ReplyAll = 1 << 9,
        Forward = 1 << 10, Delete = 1 << 11, DeleteAll = 1 << 12, Archive = 1 << 13, ArchiveAll = 1 << 14,
        MarkSpam = 1 << 15, MarkSpamAll = 1 << 16, Move = 1 << 17, Copy = 1 << 18, AddStar = 1 << 19,
        RemoveStar = 1 << 20, View = 1 << 21, Print = 1 << 22, Attachment = 1 << 23, Ignore = 1 << 24,
        OpenInMainWindow = 1 << 25, OpenReminders = 1 << 26
    }

    public enum MailAction
    {
        Read, MarkRead = Read, Unread, AddStar, RemoveStar, Delete, Archive, MoveToSpam, Move, Copy, StoreDraft
    }

    public enum ClickAction
    {
        None, CheckNow, NotifyUnread, OpenGmail, OpenMainWindow, NewMail, ShowFlyout, OpenWebBrowser
    }

    public enum ConnectionState
    {
        Ready, WaitingUserAuth, ConnectionFailure
    }

    public enum ConnectionSecurity
    {
        None = 0,
        ExplicitSSL = 1, ExplicitTls = ExplicitSSL, Explicit_SSL = ExplicitSSL, Explicit = ExplicitSSL,
        ImplicitSSL = 2, ImplicitTlsSsl = ImplicitSSL, Implicit_SSL = ImplicitSSL, Implicit = ImplicitSSL
    }

    public enum ItemState
    {
        Unread = 0, Read, PendingRemove
    }

    public enum ListMailState
    {
        All, Unread
    }

    public enum MailServerType
    {
        IMAP, POP, Exchange, Atom, GMAIL_API
    }

    // How a composer window starts (called MailPriority by its callers once; not the message priority).
    public enum MailPriority
    {
        MailTo, Reply, ReplyAll, Forward, LogReport
    }

    public enum DefaultFolderKind
    {
        TrashFolder, SpamFolder
    }

    public enum ContactItemType
    {
        To, Cc, Bcc
    }

    public enum FeedType
    {
        RSS, GoogleNews
    }

    // One mark action, spelled MarkOperation (once also BulkMarkAction and MarkReadOnly).
    public enum MarkOperation
    {
        MarkRead = 0, MarkReadAll, AddStar, RemoveStar
    }

    [Flags]
    public enum FacebookEventType
    {
        None = 0, FriendRequest = 1, Notification = 2, Message = 4, Stream = 8, Status = 16
    }
}
