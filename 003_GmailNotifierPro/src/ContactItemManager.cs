/*
 * Stores and reads the name and email rows of the ContactItem table for each account, through the
 * LocalDatabase taken from ServiceLocator in the constructor. SaveContacts sends one batch that
 * deletes the account's rows and then inserts one parameterized row per contact. LoadContacts
 * reads them back for an account ID. DeleteContactsForAccounts removes the rows of several
 * accounts in one statement. Every method catches and logs exceptions instead of throwing, so a
 * failure looks to the caller like an empty list or rows left unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using GmailNotifierPro;

/// <summary>
/// A manager class to wrap up ContactItem class access
/// </summary>
public sealed class ContactStore
{
    /// <summary>
    /// A constructor
    /// </summary>
    public ContactStore()
    {
        m_Dbm = ServiceLocator.Resolve<LocalDatabase>();
    }

    private static readonly string s_SelCommand = "SELECT * FROM ContactItem WHERE ParentAccountID=@ParentAccountID";
    private static readonly string s_InsCommand = "INSERT INTO ContactItem (ParentAccountID, Name, Email) VALUES(@ParentAccountID, @Name, @Email)";
    /// <summary>
    /// The int account ID is formatted straight into the text rather than bound, so the delete in
    /// SaveContacts carries no parameter holder.
    /// </summary>
    private static readonly string s_DelCommand = "DELETE FROM ContactItem WHERE ParentAccountID={0}";
    /// <summary>
    /// {0} is filled with the account IDs joined by AppHelpers.JoinList, giving one IN clause that
    /// covers every account passed in.
    /// </summary>
    private static readonly string s_UpdCommand = "DELETE FROM ContactItem WHERE ParentAccountID IN ({0})";

    /// <summary>
    /// saving a list of ContactItem instances
    /// </summary>
    /// <param name="account">account owning the items</param>
    /// <param name="items">a list of ContactItem instances</param>
    public void SaveContacts(Account account, List<ContactItem> items)
    {
        int targetId = account.ID;
        try
        {
            QueryState tsql = new QueryState();
            tsql.SetText(string.Format(s_DelCommand, targetId));

            // One QueryState holds the insert text, and each contact adds its own parameter
            // holder. Three contacts give three holders for the same statement; an empty list adds
            // none, so the batch still clears the account's rows.
            QueryState tsql1 = new QueryState();
            tsql1.SetText(s_InsCommand);

            foreach (var ci in items)
            {
                List<SQLiteParameter> prms = new List<SQLiteParameter>();
                prms.Add(new SQLiteParameter("@ParentAccountID", targetId));
                prms.Add(new SQLiteParameter("@Name", ci.Name));
                prms.Add(new SQLiteParameter("@Email", ci.Email));
                tsql1.GetItems().Add(new SqliteParameterHolder(prms.ToArray()));
            }

            // The delete comes first in the list. If the order were reversed, the delete would
            // remove the rows that were just inserted.
            m_Dbm.ExecuteBatch(new List<QueryState> { tsql, tsql1 });

        }
        catch (Exception ex)
        {
            BelroRia.Logger.LogException(ex, true, null);
        }
    }

    /// <summary>
    /// getting a list of ContactItem instances related to the account
    /// </summary>
    /// <param name="id">ParentAccountID</param>
    /// <returns>ContactItem instances</returns>
    public List<ContactItem> LoadContacts(int id)
    {
        List<ContactItem> retVal = new List<ContactItem>();

        try
        {
            QueryState tsql = new QueryState();
            tsql.SetText(s_SelCommand);

            List<SQLiteParameter> m_params = new List<SQLiteParameter>();
            m_params.Add(new SQLiteParameter("@ParentAccountID", id));
            tsql.GetItems().Add(new DatabaseEntryCommand(m_params.ToArray(), null));

            using (SQLiteDataReader rdr = m_Dbm.ExecuteReader(tsql))
            {
                while (rdr.Read())
                {
                    ContactItem ci = new ContactItem();
                    // The "as string" cast turns a DBNull column into null instead of throwing.
                    ci.Name = rdr["Name"] as string;
                    ci.Email = rdr["Email"] as string;
                    retVal.Add(ci);
                }
                rdr.Close();
            }
        }
        catch (Exception e)
        {
            BelroRia.Logger.LogException(e, true, null);
        }

        // If an exception happens partway through reading, the rows read before it are still
        // returned.
        return retVal;
    }


    /// <summary>
    /// a method to delete unnecessary records in ContactItem table	
    /// </summary>
    public void DeleteContactsForAccounts(List<Account> accounts)
    {
        try
        {
            QueryState tsql = new QueryState();
            tsql.SetText(string.Format(s_UpdCommand, AppHelpers.JoinList<int>(accounts.ConvertAll<int>(delegate(Account a) { return a.ID; }), true)));
            m_Dbm.ExecuteBatch(new List<QueryState> { tsql });
        }
        catch (Exception e)
        {
            BelroRia.Logger.LogException(e, true, null);
        }
    }

    LocalDatabase m_Dbm;

}
