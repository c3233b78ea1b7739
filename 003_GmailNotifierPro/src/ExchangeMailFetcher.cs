/*
 * Collects Exchange message IDs for one account with up to three searches of the Inbox or of a
 * custom folder path. The searches cover unread mail within KeepUnreadDays, read mail within
 * KeepReadDays when the account lists all mail, and flagged mail within the KeepUnreadDays window.
 * FetchItems rebuilds every list on each call, and the getters only read what the latest call
 * stored, so FetchItems must run first.
 */
using System;
using System.Linq;
using Microsoft.Exchange.WebServices.Data;
using System.Collections.Generic;
using GmailNotifierPro;

internal sealed class ExchangeMailFetcher
{
	private const int FlagStatusFlagged = 2;

	/// <summary>
	/// IDs from the flagged search; they are not added to newItems and are only checked by
	/// ContainsFlagged.
	/// </summary>
	private List<Item> flaggedItems;
	/// <summary>
	/// Read items from the last fetch; any ID absent here is reported as Unread by GetItemState.
	/// </summary>
	private List<Item> readItemsList;
	private List<Item> newItems;

	public ExchangeMailFetcher()
	{
	}

	public List<Item> GetNewItems()
	{
		return newItems;
	}

	private void SetNewItems(List<Item> my)
	{
		newItems = my;
	}

	public void FetchItems(ExchangeAccount acc, ExchangeService service)
	{
		// A null label (custom label off) or a path that cannot be resolved sends every search to
		// the Inbox.
		string label = null;
		if (acc.UseCustomLabel)
		{
			label = acc.Label;
		}

		SetNewItems(new List<Item>());

		flaggedItems = new List<Item>();
		readItemsList = new List<Item>();

		// Each search returns at most the first 1000 matches, and with IdOnly the items carry only
		// their IDs.
		var emailViewProp = new ItemView(1000);
		emailViewProp.PropertySet = new PropertySet(BasePropertySet.IdOnly); //No properties at all

		//Unread items
		DateTime fourteendaysBack = DateTime.Now.AddDays(-acc.KeepUnreadDays);
		// Example: with KeepUnreadDays = 14, this keeps unread messages received at or after the
		// current local time minus 14 days.
		SearchFilter unreadFilter = new SearchFilter.IsEqualTo(EmailMessageSchema.IsRead, false); //not read
		SearchFilter dateTimeFilter = new SearchFilter.IsGreaterThanOrEqualTo(ItemSchema.DateTimeReceived, fourteendaysBack); //arrived within KeepUnreadDays days
		SearchFilter unreadPeriodFilter = new SearchFilter.SearchFilterCollection(LogicalOperator.And, new SearchFilter[] { dateTimeFilter, unreadFilter });

		FindItemsResults<Item> unreadItems = FindItems(service, label, unreadPeriodFilter, emailViewProp);
		GetNewItems().AddRange(unreadItems.Items); //here we need item IDs

		//Read items
		if (acc.ListMailState == ListMailState.All)
		{
			// Read mail is collected only when the account lists all mail, and its IDs go both to
			// readItemsList for GetItemState and to newItems.
			DateTime threedaysBack = DateTime.Now.AddDays(-acc.KeepReadDays);
			SearchFilter readFilter = new SearchFilter.IsEqualTo(EmailMessageSchema.IsRead, true);
			SearchFilter dateTimeFilter2 = new SearchFilter.IsGreaterThanOrEqualTo(ItemSchema.DateTimeReceived, threedaysBack); //arrived within KeepReadDays days
			SearchFilter readPeriodFilter = new SearchFilter.SearchFilterCollection(LogicalOperator.And, new SearchFilter[] { dateTimeFilter2, readFilter });

			FindItemsResults<Item> readItems = FindItems(service, label, readPeriodFilter, emailViewProp);
			readItemsList.AddRange(readItems.Items); //here we need item IDs
			GetNewItems().AddRange(readItems.Items); //here we need item IDs
		}

		//Search for FLAGGED items
		ExtendedPropertyDefinition flagItemStatus = new ExtendedPropertyDefinition(0x1090, MapiPropertyType.Integer); //PR_FLAG_STATUS

		SearchFilter flagItemFilter = new SearchFilter.IsEqualTo(flagItemStatus, FlagStatusFlagged.ToString());
		// The flagged search reuses dateTimeFilter, so it covers the KeepUnreadDays window and has
		// no read or unread condition.
		SearchFilter flagPeriodFilter = new SearchFilter.SearchFilterCollection(LogicalOperator.And, new SearchFilter[] { dateTimeFilter, flagItemFilter });

		FindItemsResults<Item> flagItems = FindItems(service, label, flagPeriodFilter, emailViewProp);
		flaggedItems.AddRange(flagItems.Items); //here we need item IDs
	}

	private FindItemsResults<Item> FindItems(ExchangeService service, string label, SearchFilter dateTimeOpFilter, ItemView emailViewProp)
	{
		if (!string.IsNullOrEmpty(label))
		{
			// A resolved folder scopes the search; an empty label or a null result falls through
			// to the Inbox search below.
			Folder inboxFolder = FindFolderByPath(service, label);

			if (inboxFolder != null)
			{
				return service.FindItems(inboxFolder.Id, dateTimeOpFilter, emailViewProp);
			}
		}

		return service.FindItems(WellKnownFolderName.Inbox, dateTimeOpFilter, emailViewProp);
	}

	/// <summary>
	/// Linear scan of the flagged items from the last fetch; items without an ID are skipped, and
	/// the match is an exact, case-sensitive string comparison.
	/// </summary>
	public bool ContainsFlagged(string a)
	{
		bool isFlagged = false;
		foreach (var item in flaggedItems)
		{
			if (item.Id != null && item.Id.UniqueId != null)
			{
				if (item.Id.UniqueId.Equals(a))
				{
					isFlagged = true;
					break;
				}
			}
		}
		return isFlagged;
	}

	/// <summary>
	/// Returns Read only for IDs found by the last read search, so unknown IDs come back as Unread.
	/// </summary>
	public ItemState GetItemState(string a)
	{
		ItemState result = ItemState.Unread;
		foreach (var item in readItemsList)
		{
			if (item.Id != null && item.Id.UniqueId != null && item.Id.UniqueId.Equals(a))
			{
				result = ItemState.Read;
				break;
			}
		}
		return result;
	}

	private Folder FindFolderByPath(ExchangeService service, string key)
	{
		// Example: "Work\Projects" resolves Work under the mailbox root, then Projects under Work.
		string[] parts = key.Split(new char[] { '\\' });
		Folder folder = null;
		Folder subFolder = null;

		try
		{

			// Any missing segment leaves the result null, either directly or through the exception
			// logged below.
			for (int i = 0; i < parts.Count(); ++i)
			{
				if (i == 0)
				{
					folder = FindTopFolder(service, parts[i]);
					subFolder = folder;
				}

				else
				{
					subFolder = FindSubFolder(service, folder.Id, parts[i]);
					folder = subFolder;
				}
			}
		}
		catch (Exception ex)
		{
			BelroRia.Logger.LogException(ex, true, null);
		}
		return subFolder;
	}

	private Folder FindTopFolder(ExchangeService service, string key)
	{
		// Only direct children of the given folder are listed; the first display name matching the
		// key ignoring case wins, otherwise the key is logged and null returned.
		FolderView folderView = new FolderView(int.MaxValue);

		FindFoldersResults folders = service.FindFolders(WellKnownFolderName.MsgFolderRoot, folderView);

		foreach (Folder folder in folders)
		{
			if (key.Equals(folder.DisplayName, StringComparison.InvariantCultureIgnoreCase))
				return folder;
		}
		BelroRia.Logger.LogError(StringDecoder.Decode(-870391273) + key);
		return null;
	}

	private Folder FindSubFolder(ExchangeService service, FolderId folderId, string key)
	{
		FolderView folderView = new FolderView(int.MaxValue);

		FindFoldersResults folders = service.FindFolders(folderId, folderView);

		foreach (Folder folder in folders)
		{
			if (key.Equals(folder.DisplayName, StringComparison.InvariantCultureIgnoreCase))
				return folder;
		}
		BelroRia.Logger.LogError(StringDecoder.Decode(-870391244) + key);
		return null;
	}
}
