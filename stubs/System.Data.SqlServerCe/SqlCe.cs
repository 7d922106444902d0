// Stand-in for SQL Server Compact's System.Data.SqlServerCe, which is not served here; not the
// original library. Only the members the program calls, handing the work on to SQLite through
// Mono.Data.Sqlite. SQL Server's N'...' literals and SELECT TOP n are turned into SQLite's form,
// and a database file that does not exist yet is created from the schema file beside it
// (Data.sql for Data.sdf).
using System.Data.Common;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnection : IDisposable
    {
        internal readonly SqliteConnection Inner = new SqliteConnection();
        private string _connectionString;
        private string _file;

        public SqlCeConnection() { }

        public SqlCeConnection(string connectionString) { ConnectionString = connectionString; }

        /// <summary>SQL Server Compact's form: Data Source=&lt;file.sdf&gt;;Password=...; only the file is kept.</summary>
        public string ConnectionString
        {
            get { return _connectionString; }
            set
            {
                _connectionString = value;
                var builder = new DbConnectionStringBuilder { ConnectionString = value };
                _file = ((string)builder["Data Source"]).Replace('\\', Path.DirectorySeparatorChar);
                Inner.ConnectionString = "Data Source=" + _file + ";Version=3";
            }
        }

        public ConnectionState State { get { return Inner.State; } }

        public void Open()
        {
            bool created = !File.Exists(_file);
            Inner.Open();
            if (created)
            {
                using (var cmd = new SqliteCommand(File.ReadAllText(Path.ChangeExtension(_file, ".sql")), Inner))
                {
                    cmd.ExecuteNonQuery();
                }
            }
        }

        public void Close() { Inner.Close(); }

        public void Dispose() { Inner.Dispose(); }
    }

    public class SqlCeParameter
    {
        internal readonly SqliteParameter Inner;

        public SqlCeParameter(string parameterName, SqlDbType dbType)
        {
            Inner = new SqliteParameter(parameterName, dbType == SqlDbType.Image ? DbType.Binary : DbType.Object);
        }

        public object Value { get { return Inner.Value; } set { Inner.Value = value; } }
    }

    public class SqlCeParameterCollection
    {
        private readonly SqliteCommand _cmd;

        internal SqlCeParameterCollection(SqliteCommand cmd) { _cmd = cmd; }

        public SqlCeParameter Add(SqlCeParameter value)
        {
            _cmd.Parameters.Add(value.Inner);
            return value;
        }

        public void Clear() { _cmd.Parameters.Clear(); }
    }

    public class SqlCeCommand : IDisposable
    {
        internal readonly SqliteCommand Inner = new SqliteCommand();
        private SqlCeConnection _connection;

        public SqlCeCommand() { Parameters = new SqlCeParameterCollection(Inner); }

        public SqlCeConnection Connection
        {
            get { return _connection; }
            set { _connection = value; Inner.Connection = value == null ? null : value.Inner; }
        }

        public string CommandText
        {
            get { return Inner.CommandText; }
            set { Inner.CommandText = ToSqlite(value); }
        }

        public CommandType CommandType { get { return Inner.CommandType; } set { Inner.CommandType = value; } }

        public int CommandTimeout { get { return Inner.CommandTimeout; } set { Inner.CommandTimeout = value; } }

        public SqlCeParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery() { return Inner.ExecuteNonQuery(); }

        public object ExecuteScalar() { return Inner.ExecuteScalar(); }

        public void Dispose() { Inner.Dispose(); }

        private static readonly Regex Top = new Regex(@"\bSELECT\s+TOP\s+(\d+)\s", RegexOptions.IgnoreCase);

        /// <summary>Drops the N of N'...' literals and turns SELECT TOP n ... into SELECT ... LIMIT n, outside string literals.</summary>
        internal static string ToSqlite(string sql)
        {
            if (sql == null) { return null; }
            var code = new StringBuilder();
            var parts = sql.Split('\'');
            for (int i = 0; i < parts.Length; i++)
            {
                string part = parts[i];
                if (i % 2 == 0 && i + 1 < parts.Length && Regex.IsMatch(part, @"(^|[^\w])N$", RegexOptions.IgnoreCase))
                {
                    part = part.Substring(0, part.Length - 1);
                }
                code.Append(i == 0 ? "" : "'").Append(part);
            }
            sql = code.ToString();
            string limit = null;
            var m = Top.Match(sql.Split('\'')[0]);
            if (m.Success)
            {
                limit = m.Groups[1].Value;
                sql = sql.Remove(m.Index, m.Length).Insert(m.Index, "SELECT ");
            }
            return limit == null ? sql : sql.TrimEnd().TrimEnd(';') + " LIMIT " + limit;
        }
    }

    public class SqlCeDataAdapter
    {
        public SqlCeCommand SelectCommand { get; set; }

        /// <summary>Opens the connection when it is closed and closes it again afterwards, as data adapters do.</summary>
        public int Fill(DataSet dataSet)
        {
            bool open = SelectCommand.Connection.State == ConnectionState.Open;
            if (!open) { SelectCommand.Connection.Open(); }
            try
            {
                using (var adapter = new SqliteDataAdapter(SelectCommand.Inner))
                {
                    return adapter.Fill(dataSet);
                }
            }
            finally
            {
                if (!open) { SelectCommand.Connection.Close(); }
            }
        }
    }
}
