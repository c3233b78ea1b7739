// The commands LocalDatabase runs: QueryState (SQL text, parameter sets, whether to report new row ids), DatabaseEntryCommand and the stored DatabaseEntry.
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using GmailNotifierPro;

internal sealed class QueryState
{
    private string text;
    private bool flagged;
    private readonly List<SqliteParameterHolder> items = new List<SqliteParameterHolder>();

    public string GetText()
    {
        return text;
    }

    public void SetText(string value)
    {
        text = value;
    }

    // One parameter set per execution of the text.
    public List<SqliteParameterHolder> GetItems()
    {
        return items;
    }

    // Flagged: each execution inserts a row whose new id is handed to the parameter set.
    public bool GetFlagged()
    {
        return flagged;
    }

    public void SetFlagged(bool value)
    {
        flagged = value;
    }
}

// A parameter set that belongs to a stored entry: the entry learns its row id once inserted.
internal sealed class DatabaseEntryCommand : SqliteParameterHolder
{
    private readonly DatabaseEntry entry;

    public DatabaseEntryCommand(SQLiteParameter[] parameters, DatabaseEntry entry) : base(parameters)
    {
        this.entry = entry;
    }

    public override void ProcessBatch(int recordsAffected)
    {
        if (entry != null)
        {
            entry.ID = recordsAffected;
        }
    }
}

// A record of the DatabaseEntry table; its large part (the blob) is kept apart and loaded through Provider.
[Serializable]
public abstract class DatabaseEntry
{
    [NonSerialized]
    private IValueLookup provider;

    public int ID { get; set; }
    public int FolderID { get; set; }

    public IValueLookup Provider
    {
        get { return provider; }
        set { provider = value; }
    }

    public abstract object GetBlobObject();

    public abstract void ClearBlobObject();
}
