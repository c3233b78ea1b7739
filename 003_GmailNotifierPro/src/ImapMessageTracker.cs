// Which messages of the selected IMAP folder the account lists (unread, and read ones too for ListMailState.All), with their flags and Gmail ids.
using System;
using System.Collections.Generic;
using GmailNotifierPro;
using Rebex.Net;

internal sealed class ImapMessageTracker
{
    private readonly List<string> listedIds = new List<string>();
    private readonly Dictionary<string, ImapMessageFlags> flags = new Dictionary<string, ImapMessageFlags>();
    private readonly Dictionary<string, string> gmailIds = new Dictionary<string, string>();

    public ImapMessageTracker()
    {
    }

    // Reads the folder that the session has selected.
    public void LoadMessages(AdvMailAccount account, Imap imap, string folder)
    {
        Add(imap.Search(Since(account.KeepUnreadDays, ImapSearchParameter.HasFlagsNoneOf(ImapMessageFlags.Seen | ImapMessageFlags.Deleted))));
        if (account.ListMailState == ListMailState.All)
        {
            Add(imap.Search(Since(account.KeepReadDays, ImapSearchParameter.HasFlagsAllOf(ImapMessageFlags.Seen), ImapSearchParameter.HasFlagsNoneOf(ImapMessageFlags.Deleted))));
        }
    }

    private static ImapSearchParameter[] Since(int days, params ImapSearchParameter[] parameters)
    {
        if (days <= 0)
        {
            return parameters;
        }
        List<ImapSearchParameter> list = new List<ImapSearchParameter>(parameters);
        list.Add(ImapSearchParameter.Arrived(DateTime.Now.AddDays(-days)));
        return list.ToArray();
    }

    private void Add(ImapMessageCollection messages)
    {
        foreach (ImapMessageInfo info in messages)
        {
            if (!flags.ContainsKey(info.UniqueId))
            {
                listedIds.Add(info.UniqueId);
            }
            flags[info.UniqueId] = info.Flags;
            if (info.GMailMessageId != null)
            {
                gmailIds[info.UniqueId] = info.GMailMessageId;
            }
        }
    }

    // Fetches the Gmail message ids (X-GM-MSGID) of the given messages of the selected folder.
    public void LoadMessageValues(Imap imap, List<string> uniqueIds)
    {
        if (uniqueIds == null || uniqueIds.Count == 0)
        {
            return;
        }
        foreach (ImapMessageInfo info in imap.GetMessageList(new ImapMessageSet(uniqueIds.ToArray()), 0))
        {
            if (info.GMailMessageId != null)
            {
                gmailIds[info.UniqueId] = info.GMailMessageId;
            }
        }
    }

    public List<string> GetUnreadUniqueIds()
    {
        return listedIds;
    }

    public string GetMessageValue(string uniqueId)
    {
        string value;
        return uniqueId != null && gmailIds.TryGetValue(uniqueId, out value) ? value : null;
    }

    public bool IsFlagged(string uniqueId)
    {
        ImapMessageFlags value;
        return uniqueId != null && flags.TryGetValue(uniqueId, out value) && (value & ImapMessageFlags.Flagged) != 0;
    }

    public ItemState GetItemState(string uniqueId)
    {
        ImapMessageFlags value;
        if (uniqueId != null && flags.TryGetValue(uniqueId, out value) && (value & ImapMessageFlags.Seen) != 0)
        {
            return ItemState.Read;
        }
        return ItemState.Unread;
    }
}
