/*
 * Stand-in for SQL Server (not a real server): an ADO.NET provider registered in
 * <system.data><DbProviderFactories> that keeps each database as one SQLite file in the folder that
 * the connection string's Data Source names (|DataDirectory| allowed), the file named after its
 * Initial Catalog. Commands carry T-SQL; TSqlRewriter turns into SQLite what SQLite does not take.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Linq;

namespace SqlServerStandIn
{
    public sealed class StandInFactory : DbProviderFactory
    {
        public static readonly StandInFactory Instance = new StandInFactory();

        public override DbConnection CreateConnection() { return new StandInConnection(); }

        public override DbCommand CreateCommand() { return new StandInCommand(); }

        public override DbParameter CreateParameter() { return new SQLiteParameter(); }
    }

    public sealed class StandInConnection : DbConnection
    {
        private SQLiteConnection inner;
        private string connectionString = "";

        static StandInConnection()
        {
            StandInFunctions.Register();
        }

        public SQLiteConnection Inner { get { return inner; } }

        public override string ConnectionString { get { return connectionString; } set { connectionString = value ?? ""; } }

        public override string Database { get { return Setting("Initial Catalog"); } }

        public override string DataSource { get { return Setting("Data Source"); } }

        public override string ServerVersion { get { return "stand-in"; } }

        public override ConnectionState State { get { return inner == null ? ConnectionState.Closed : inner.State; } }

        /// <summary>The SQLite file of database <paramref name="name"/> in <paramref name="folder"/>.</summary>
        public static string FileOf(string folder, string name)
        {
            if (folder.Contains("|DataDirectory|"))
            {
                folder = folder.Replace("|DataDirectory|", (AppDomain.CurrentDomain.GetData("DataDirectory") as string) ?? AppDomain.CurrentDomain.BaseDirectory);
            }
            return Path.Combine(folder, name + ".db");
        }

        private string Setting(string key)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            object value;
            return builder.TryGetValue(key, out value) ? value.ToString() : "";
        }

        public override void Open()
        {
            string file = FileOf(DataSource, Database);
            if (!File.Exists(file))
            {
                throw new InvalidOperationException("Cannot open database \"" + Database + "\" requested by the login.");
            }
            // Calling Open again replaces the inner connection, whereas SqlConnection throws when
            // it is already open.
            inner = new SQLiteConnection("Data Source=" + file + ";Version=3;BinaryGUID=False");
            inner.Open();
            using (SQLiteCommand wait = new SQLiteCommand("PRAGMA busy_timeout=30000", inner))
            {
                wait.ExecuteNonQuery(); // waits for another connection's lock, as SQL Server does
            }
        }

        public override void Close()
        {
            if (inner != null)
            {
                inner.Dispose();
                inner = null;
            }
        }

        /// <summary>
        /// Switching databases is not offered here, unlike SqlConnection.ChangeDatabase.
        /// </summary>
        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            // The isolation level asked for is ignored and the parameterless BeginTransaction is
            // used, unlike SqlConnection, which sets the level given.
            return new StandInTransaction(this, inner.BeginTransaction());
        }

        protected override DbCommand CreateDbCommand() { return new StandInCommand { Connection = this }; }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
            }
            base.Dispose(disposing);
        }
    }

    public sealed class StandInTransaction : DbTransaction
    {
        private readonly StandInConnection connection;

        public StandInTransaction(StandInConnection connection, SQLiteTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        public SQLiteTransaction Inner { get; private set; }

        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }

        protected override DbConnection DbConnection { get { return connection; } }

        public override void Commit() { Inner.Commit(); }

        public override void Rollback() { Inner.Rollback(); }
    }

    public sealed class StandInParameters : DbParameterCollection
    {
        private readonly List<DbParameter> items = new List<DbParameter>();

        public override int Count { get { return items.Count; } }

        public override object SyncRoot { get { return items; } }

        public override int Add(object value) { items.Add((DbParameter)value); return items.Count - 1; }

        public override void AddRange(Array values) { foreach (object value in values) Add(value); }

        public override void Clear() { items.Clear(); }

        public override bool Contains(object value) { return items.Contains(value); }

        public override bool Contains(string value) { return IndexOf(value) >= 0; }

        public override void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }

        public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }

        public override int IndexOf(object value) { return items.IndexOf((DbParameter)value); }

        public override int IndexOf(string parameterName) { return items.FindIndex(p => p.ParameterName == parameterName); }

        public override void Insert(int index, object value) { items.Insert(index, (DbParameter)value); }

        public override void Remove(object value) { items.Remove((DbParameter)value); }

        public override void RemoveAt(int index) { items.RemoveAt(index); }

        public override void RemoveAt(string parameterName) { items.RemoveAt(IndexOf(parameterName)); }

        protected override DbParameter GetParameter(int index) { return items[index]; }

        protected override DbParameter GetParameter(string parameterName) { return items[IndexOf(parameterName)]; }

        protected override void SetParameter(int index, DbParameter value) { items[index] = value; }

        protected override void SetParameter(string parameterName, DbParameter value) { items[IndexOf(parameterName)] = value; }
    }

    public sealed class StandInCommand : DbCommand
    {
        private readonly StandInParameters parameters = new StandInParameters();

        public override string CommandText { get; set; }

        /// <summary>
        /// This property is never read. The only wait is the fixed busy_timeout set in Open, and
        /// the default here is 0, not SqlCommand's 30 seconds.
        /// </summary>
        public override int CommandTimeout { get; set; }

        public override CommandType CommandType { get; set; }

        public override bool DesignTimeVisible { get; set; }

        public override UpdateRowSource UpdatedRowSource { get; set; }

        protected override DbConnection DbConnection { get; set; }

        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }

        protected override DbTransaction DbTransaction { get; set; }

        /// <summary>
        /// Does nothing, since each command runs to its end before returning.
        /// </summary>
        public override void Cancel() { }

        public override void Prepare() { }

        protected override DbParameter CreateDbParameter() { return new SQLiteParameter(); }

        private Dictionary<string, object> Values()
        {
            Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            foreach (DbParameter parameter in parameters)
            {
                string name = parameter.ParameterName.Trim();
                // Every parameter is passed in by value whatever its Direction, and none is
                // written back after the call, so output and return-value parameters keep what the
                // caller set, unlike SqlCommand.
                values[name.StartsWith("@") ? name : "@" + name] = parameter.Value;
            }
            return values;
        }

        private StandInEngine Engine()
        {
            StandInConnection connection = (StandInConnection)DbConnection;
            StandInTransaction transaction = DbTransaction as StandInTransaction;
            return new StandInEngine(connection.Inner, transaction == null ? null : transaction.Inner);
        }

        private List<DataTable> Run(out int changes)
        {
            if (string.IsNullOrEmpty(CommandText))
            {
                throw new InvalidOperationException("CommandText property has not been initialized");
            }
            StandInEngine engine = Engine();
            if (CommandType == CommandType.StoredProcedure)
            {
                return engine.Call(CommandText.Trim(), Values(), out changes);
            }
            return engine.Execute(CommandText, Values(), out changes);
        }

        public override int ExecuteNonQuery()
        {
            int changes;
            Run(out changes);
            return changes;
        }

        public override object ExecuteScalar()
        {
            int changes;
            DataTable table = Run(out changes).FirstOrDefault();
            return table == null || table.Rows.Count == 0 ? null : table.Rows[0][0];
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            int changes;
            List<DataTable> tables = Run(out changes);
            // All result tables are read before the reader is handed back, and behavior flags such
            // as CloseConnection are ignored, unlike SqlCommand.
            return new DataTableReader(tables.Count == 0 ? new[] { new DataTable() } : tables.ToArray());
        }
    }
}
