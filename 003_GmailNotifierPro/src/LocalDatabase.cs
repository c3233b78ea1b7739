/*
 * Keeps a single pooled SQLite connection to a database file in the application's storage folder
 * and registers itself with ServiceLocator. Each (re)open creates the file if needed and runs two
 * stored SQL statements. When the data folder changes, it closes the connection, moves the file
 * and reopens. Queries go through a reader call, a single-statement call, or a batch that runs one
 * parameterized statement per parameter holder, all inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using BelroRia;

internal sealed class LocalDatabase
{
    SQLiteConnection _sqliteConnection;
    /// <summary>
    /// Path of the file the connection is currently open on; the move handler compares it with the
    /// new location.
    /// </summary>
    string _conOpenPath_LEGACY;
    string _conOpenPath = StringDecoder.Decode(-870407656);
    string ortb = StringDecoder.Decode(-870407474);

    public LocalDatabase()
    {
        // ResetConnection logs failures instead of throwing, so the instance is built and
        // registered even if the database could not be opened.
        ServiceLocator.Register<LocalDatabase>(this);
        ResetConnection();
        DataFolderManager.AddChangedHandler(new EventHandler(SettingsFileMove_SettingsFileMove));
    }

    void ResetConnection()
    {
        try
        {
            if (_sqliteConnection != null)
            {
                _sqliteConnection.Close();
            }
            _conOpenPath_LEGACY = DataFolderManager.GetStoragePath() + StringDecoder.Decode(-870407240);
            if (!File.Exists(_conOpenPath_LEGACY))
            {
                SQLiteConnection.CreateFile(_conOpenPath_LEGACY);
            }

            // With Pooling=true, Close can leave the file held by the pool, which is why the move
            // handler also calls ClearAllPools.
            _sqliteConnection = new SQLiteConnection(@"DataSource=" + _conOpenPath_LEGACY +";Pooling=true");

            _sqliteConnection.Open();

            // These two statements run, each in its own transaction, every time the connection
            // opens, including after a move. They therefore run against a database that may
            // already contain their effects.
            ExecuteNonQuery2(_conOpenPath);
                           

            ExecuteNonQuery2(ortb);

        }
        catch (Exception ex)
        {
            Logger.LogException(ex, true, null);
        }
    }

    void SettingsFileMove_SettingsFileMove(object sender, EventArgs e)
    {
        string newpath = DataFolderManager.GetStoragePath() + StringDecoder.Decode(-870407240);

        string oldpath = _conOpenPath_LEGACY;
        // Only if paths are different.
        if (!newpath.Equals(oldpath))
        {
            try
            {
                if (_sqliteConnection != null)
                {
                    _sqliteConnection.Close();
                    // Releasing pooled handles frees the file so File.Move can relocate it.
                    SQLiteConnection.ClearAllPools();
                }

                File.Move(oldpath, newpath);

                ResetConnection();

            }
            catch (Exception ex)
            {

                Logger.LogException(ex, true, null);
                // On failure, the connection that was closed above is reopened with its previous
                // settings.
                if (_sqliteConnection != null && _sqliteConnection.State != System.Data.ConnectionState.Open)
                {
                    _sqliteConnection.Open();
                }
            }
        }
    }

    public SQLiteDataReader ExecuteReader(QueryState command)
    {
        SQLiteDataReader sqLiteDataReader = null;
        using (SQLiteCommand cmd = new SQLiteCommand(_sqliteConnection))
        {
            cmd.CommandText = command.GetText();
            // Only the first parameter holder's parameters are bound. The caller owns the returned
            // reader.
            if (command.GetItems().Count > 0)
                cmd.Parameters.AddRange(command.GetItems()[0].GetParameters());

            sqLiteDataReader = cmd.ExecuteReader();
        }
        return sqLiteDataReader;
    }


    public void ExecuteNonQuery2(string sqlString)
    {
        using (var transaction = _sqliteConnection.BeginTransaction())
        {
            using (SQLiteCommand cmd = new SQLiteCommand(_sqliteConnection))
            {
                cmd.CommandText = sqlString;
                cmd.ExecuteNonQuery();
            }
            transaction.Commit();
        }
    }

    public void ExecuteBatch(List<QueryState> commandlist)
    {
        using (var transaction = _sqliteConnection.BeginTransaction())
        {
            foreach (QueryState command in commandlist)
            {
                using (SQLiteCommand cmd = new SQLiteCommand(_sqliteConnection))
                {
                    cmd.CommandText = command.GetText();

                    // A statement with no holders runs once, unless its text contains '@'. In that
                    // case it is skipped, since no values could be bound.
                    if (command.GetItems().Count == 0)
                    {
                        if (command.GetText().Contains(@"@"))
                            continue;
                        else
                            cmd.ExecuteNonQuery();
                    }
                    else
                    {
                        // Parameter objects are taken from the first holder, then each holder's
                        // values are copied in by position and the statement runs once per holder.
                        // Every holder must list its parameters in the same order. For example,
                        // holders (1,'x') and (2,'y') give two executions.
                        cmd.Parameters.AddRange(command.GetItems()[0].GetParameters());
                        foreach (SqliteParameterHolder parameter in command.GetItems())
                        {
                            var p= parameter.GetParameters();
                            for (int i = 0; i < p.Length; i++)
                            {
                                cmd.Parameters[i].Value = p[i].Value;
                            }
                            cmd.ExecuteNonQuery();

                            if (command.GetFlagged()) {
                                // last_insert_rowid() on the same connection returns the row just
                                // inserted above, which is handed back to that holder as an int.
                                var lastInsertRow = new SQLiteCommand(@"SELECT last_insert_rowid()", _sqliteConnection);
                                object lastID = lastInsertRow.ExecuteScalar();   
                                parameter.ProcessBatch(Convert.ToInt32(lastID));   
                            }
                        }
                    }
                }
            }
            // A single commit covers the whole list, so an exception anywhere disposes the
            // transaction uncommitted and none of the commands take effect.
            transaction.Commit();
        }
    }
}
