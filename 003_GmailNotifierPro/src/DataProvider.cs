using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using GmailNotifierPro;

/// <summary>
/// A class provide generic data related operations
/// </summary>
/// <typeparam name="T0">some concrete data type which implements either Account or Item, e.g. MailAccount</typeparam>
/// <typeparam name="T1">DatabaseEntry instance</typeparam>
/// <typeparam name="T2">BlobObject type</typeparam>
public sealed class EntryRepository<T0, T1, T2> : IValueLookup
   where T0 : T1 where T1 : DatabaseEntry
{
    /// <summary>
    /// A constructor
    /// </summary>
    public EntryRepository()
    {
        m_dbm = ServiceLocator.Resolve<LocalDatabase>();
    }

    private LocalDatabase m_dbm;

    private static readonly string s_SelBloCommand = @"SELECT BlobObject FROM BlobId_BlobObject WHERE ID=@ID";
    private static readonly string s_SelCommand = "SELECT * FROM {0} WHERE ParentAccountID=@ParentAccountID";
    /// <summary>
    /// returns a list of data type DatabaseEntry instances
    /// </summary>
    /// <param name="id">ParentAccountID</param>
    /// <returns></returns>
    public List<T1> LoadByAccount(int id)
    {
        List<T1> retVal = new List<T1>();

        try
        {
            QueryState tsql = new QueryState();
            tsql.SetText(string.Format(s_SelCommand, "DatabaseEntry"));

            List<SQLiteParameter> m_params = new List<SQLiteParameter>();
            m_params.Add(new SQLiteParameter(SQL_InsertParentAccountId, id));
            tsql.GetItems().Add(new DatabaseEntryCommand(m_params.ToArray(), null));

            using (SQLiteDataReader rdr = m_dbm.ExecuteReader(tsql))
            {
                while (rdr.Read())
                {
                    retVal.Add(ReadEntry(rdr));
                }
                rdr.Close();
            }
        }
        catch (Exception ex)
        {
            BelroRia.Logger.LogException(ex, true, null);
        }
        return retVal;
    }


    private static readonly string s_UpdAllCommand = @"UPDATE {0} SET FolderID=@FolderID, Status=@Status WHERE RecordID IN({1})";
    private static readonly string s_UpdStatusCommand = @"UPDATE {0} SET Status=@Status WHERE RecordID IN({1})";
    private static readonly string s_UpdTitleCommand = @"UPDATE {0} SET Title=@Title WHERE RecordID=@RecordID";
    private static readonly string s_DelCommand = "DELETE FROM {0} WHERE ParentAccountID IN({1})";
    /// <summary>
    /// Saves a list of data type T1 instances
    /// </summary>
    /// <param name="items">a list of data type T1 instances</param>
    /// <param name="accountId">account ID</param>
    public void SaveAll(List<T1> items, int accountId)
    {
        try
        {
            QueryState tsql = new QueryState();
            tsql.SetText(string.Format(s_DelCommand, "DatabaseEntry", accountId));

            List<T1> updlistAll = items.FindAll(delegate(T1 n) { return n.ID == 0; });
            QueryState updAll = UpdateEntryIntoTsqlBuilder(s_UpdAllCommand, updlistAll, true);

            List<T1> updlistStatus = items.FindAll(delegate(T1 n) { return n.ID != 0; });
            QueryState updStatus = UpdateEntryIntoTsqlBuilder(s_UpdStatusCommand, updlistStatus, false);

            List<T1> updTitlelist = items.FindAll(delegate(T1 n) { return n.ID != 0 && n.GetBlobObject() != null; });
            QueryState updTitle = UpdateEntryIntoTsqlBuilder(s_UpdTitleCommand, updTitlelist, false);

            m_dbm.ExecuteBatch(new List<QueryState> { tsql, updAll, updStatus, updTitle });
        }
        catch (Exception ex)
        {
            BelroRia.Logger.LogException(ex, true, null);
        }
    }

    /// <summary>
    /// method to get blob object from BlobID_BlobObject table
    /// </summary>
    /// <param name="id">record ID</param>
    /// <returns>blob object data</returns>
    public object GetValue(int id)
    {
        T2 retVal = default(T2);

        try
        {
            QueryState tsql = new QueryState();
            tsql.SetText(s_SelBloCommand);
            List<SQLiteParameter> m_params = new List<SQLiteParameter>();
            m_params.Add(new SQLiteParameter(SQL_InsertId, id));
            tsql.GetItems().Add(new DatabaseEntryCommand(m_params.ToArray(), null));

            using (SQLiteDataReader rdr = m_dbm.ExecuteReader(tsql))
            {
                rdr.Read();
                if (rdr["BlobObject"] is System.DBNull == false)
                {
                    retVal = BinarySerializer.Deserialize<T2>((Byte[])rdr["BlobObject"]);
                }
                rdr.Close();
            }
        }
        catch (Exception ex)
        {
            BelroRia.Logger.LogException(ex, true, null);
        }
        return retVal;
    }

    private static readonly string s_DelAccountsCommand = "DELETE FROM DatabaseEntry WHERE ParentAccountID IN({0})";
    /// <summary>
    /// delete entries of the given accounts
    /// </summary>
    /// <param name="accounts">list of account instances</param>
    public void DeleteByAccounts(List<Account> accounts)
    {
        try
        {
            QueryState tsql = new QueryState();
            tsql.SetText(string.Format(s_DelAccountsCommand, AppHelpers.JoinList<int>(accounts.ConvertAll<int>(delegate(Account a) { return a.ID; }), true)));

            m_dbm.ExecuteBatch(new List<QueryState> { tsql });
        }
        catch (Exception ex)
        {
            BelroRia.Logger.LogException(ex, true, null);
        }
    }

    private QueryState UpdateEntryIntoTsqlBuilder(string cmm, List<T1> stats, bool isAll)
    {
        QueryState tsql = new QueryState();
        tsql.SetText(string.Format(cmm, "DatabaseEntry", AppHelpers.JoinList<int>(stats.ConvertAll<int>(delegate(T1 n) { return n.ID; }), true)));
        tsql.SetFlagged(isAll);

        foreach (T1 s in stats)
        {
            tsql.GetItems().Add(new DatabaseEntryCommand(BuildParameters(s, cmm), s));
        }

        return tsql;
    }

    /// <summary>
    /// a method to convert a data record into a DatabaseEntry instance
    /// </summary>
    /// <param name="rdr">IDataRecord instance</param>
    /// <returns>DatabaseEntry instance</returns>
    protected T0 ReadEntry(IDataRecord rdr)
    {
        T0 retVal = BinarySerializer.Deserialize<T0>((Byte[])rdr[@"Data"]);   //job is a bit coupled since we know the data object is in a byte array
        retVal.ID = Convert.ToInt32(rdr[@"RecordID"]);
        retVal.FolderID = Convert.ToInt32(rdr[@"FolderID"]);
        retVal.Provider = this;
        return retVal;
    }

    /// <summary>
    /// a method to convert from DatabaseEntry instance to SQLiteParameter instance
    /// </summary>
    /// <param name="entry">DatabaseEntry instance</param>
    /// <returns>SQLiteParameter instance</returns>
    protected SQLiteParameter[] BuildParameters(T1 entry, string commandText)
    {
        entry.Provider = this;
        List<SQLiteParameter> m_params = new List<SQLiteParameter>();
        if (commandText.Contains(SQL_InsertId))
        {
            m_params.Add(new SQLiteParameter(SQL_InsertId, entry.ID));
        }
        if (commandText.Contains(SQL_InsertParentAccountId))
        {
            m_params.Add(new SQLiteParameter(SQL_InsertParentAccountId, entry.FolderID));
        }
        if (commandText.Contains(SQL_InsertData))
        {
            byte[] data = BinarySerializer.Serialize(entry);
            m_params.Add(new SQLiteParameter(SQL_InsertData, data));
        }
        if(commandText.Contains(SQL_InsertBlobId))
        {
            byte[]blobID = BinarySerializer.Serialize(entry.GetBlobObject());
            m_params.Add(new SQLiteParameter(SQL_InsertBlobId, blobID));
            entry.ClearBlobObject();
        }
        return m_params.ToArray();
    }

    private static readonly string SQL_InsertId = @"@ID";
    private static readonly string SQL_InsertParentAccountId = @"@ParentAccountID";
    private static readonly string SQL_InsertData = @"@Data";
    private static readonly string SQL_InsertBlobId = @"@BlobID";
}
