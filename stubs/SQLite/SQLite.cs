// Stand-in for System.Data.SQLite: the connection, command, parameter and reader members 003 calls, handing on to Mono.Data.Sqlite.
using System.Collections.Generic;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.SQLite
{
    public class SQLiteConnection
    {
        internal readonly SqliteConnection Inner;

        public SQLiteConnection(string connectionString)
        {
            // System.Data.SQLite also takes "DataSource", which 003 writes; Mono.Data.Sqlite knows only "Data Source".
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            object dataSource;
            if (builder.TryGetValue("DataSource", out dataSource))
            {
                builder.Remove("DataSource");
                builder["Data Source"] = dataSource;
            }
            Inner = new SqliteConnection(builder.ConnectionString);
        }

        public static void CreateFile(string databaseFileName)
        {
            SqliteConnection.CreateFile(databaseFileName);
        }

        public static void ClearAllPools()
        {
            SqliteConnection.ClearAllPools();
        }

        public ConnectionState State
        {
            get { return Inner.State; }
        }

        public void Open()
        {
            Inner.Open();
        }

        public void Close()
        {
            Inner.Close();
        }

        public DbTransaction BeginTransaction()
        {
            return Inner.BeginTransaction();
        }
    }

    public class SQLiteParameter
    {
        internal readonly string Name;

        public SQLiteParameter(string parameterName, object value)
        {
            Name = parameterName;
            Value = value;
        }

        public object Value { get; set; }
    }

    public class SQLiteCommand : IDisposable
    {
        private readonly SqliteCommand inner;

        public SQLiteCommand(SQLiteConnection connection) : this(null, connection)
        {
        }

        public SQLiteCommand(string commandText, SQLiteConnection connection)
        {
            inner = new SqliteCommand(commandText, connection.Inner);
        }

        public string CommandText
        {
            get { return inner.CommandText; }
            set { inner.CommandText = value; }
        }

        public List<SQLiteParameter> Parameters { get; } = new List<SQLiteParameter>();

        public int ExecuteNonQuery()
        {
            BindParameters();
            return inner.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            BindParameters();
            return inner.ExecuteScalar();
        }

        public SQLiteDataReader ExecuteReader()
        {
            BindParameters();
            return new SQLiteDataReader(inner.ExecuteReader());
        }

        public void Dispose()
        {
            inner.Dispose();
        }

        private void BindParameters()
        {
            inner.Parameters.Clear();
            foreach (SQLiteParameter p in Parameters)
            {
                inner.Parameters.Add(new SqliteParameter(p.Name, p.Value));
            }
        }
    }

    public class SQLiteDataReader : IDataRecord, IDisposable
    {
        private readonly SqliteDataReader inner;

        internal SQLiteDataReader(SqliteDataReader reader)
        {
            inner = reader;
        }

        public object this[string name]
        {
            get { return inner[name]; }
        }

        // IDataRecord, which 003 reads rows through (DataProvider.ReadEntry), handed on as it is.
        int IDataRecord.FieldCount => inner.FieldCount;
        object IDataRecord.this[int i] => inner[i];
        bool IDataRecord.GetBoolean(int i) => inner.GetBoolean(i);
        byte IDataRecord.GetByte(int i) => inner.GetByte(i);
        long IDataRecord.GetBytes(int i, long fieldOffset, byte[] buffer, int bufferOffset, int length) => inner.GetBytes(i, fieldOffset, buffer, bufferOffset, length);
        char IDataRecord.GetChar(int i) => inner.GetChar(i);
        long IDataRecord.GetChars(int i, long fieldOffset, char[] buffer, int bufferOffset, int length) => inner.GetChars(i, fieldOffset, buffer, bufferOffset, length);
        IDataReader IDataRecord.GetData(int i) => ((IDataRecord)inner).GetData(i);
        string IDataRecord.GetDataTypeName(int i) => inner.GetDataTypeName(i);
        DateTime IDataRecord.GetDateTime(int i) => inner.GetDateTime(i);
        decimal IDataRecord.GetDecimal(int i) => inner.GetDecimal(i);
        double IDataRecord.GetDouble(int i) => inner.GetDouble(i);
        Type IDataRecord.GetFieldType(int i) => inner.GetFieldType(i);
        float IDataRecord.GetFloat(int i) => inner.GetFloat(i);
        Guid IDataRecord.GetGuid(int i) => inner.GetGuid(i);
        short IDataRecord.GetInt16(int i) => inner.GetInt16(i);
        int IDataRecord.GetInt32(int i) => inner.GetInt32(i);
        long IDataRecord.GetInt64(int i) => inner.GetInt64(i);
        string IDataRecord.GetName(int i) => inner.GetName(i);
        int IDataRecord.GetOrdinal(string name) => inner.GetOrdinal(name);
        string IDataRecord.GetString(int i) => inner.GetString(i);
        object IDataRecord.GetValue(int i) => inner.GetValue(i);
        int IDataRecord.GetValues(object[] values) => inner.GetValues(values);
        bool IDataRecord.IsDBNull(int i) => inner.IsDBNull(i);

        public bool Read()
        {
            return inner.Read();
        }

        public void Close()
        {
            inner.Close();
        }

        public void Dispose()
        {
            inner.Dispose();
        }
    }
}
