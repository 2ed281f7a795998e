// Stand-in for SQL Server, which can't be had here: an ADO.NET provider that hands each
// command LINQ to SQL writes on to SQLite through Mono.Data.Sqlite, with the two rewrites
// of its T-SQL that SQLite needs (TOP (n) and SCOPE_IDENTITY()).
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    /// <summary>
    /// Only CreateConnection is overridden, so the factory's other Create methods keep the
    /// DbProviderFactory defaults, which return null; SqlClientFactory returns SQL Server objects
    /// instead.
    /// </summary>
    public sealed class StandInFactory : DbProviderFactory
    {
        public static readonly StandInFactory Instance = new StandInFactory();

        public override DbConnection CreateConnection() { return new StandInConnection(); }
    }

    public class StandInConnection : DbConnection
    {
        internal readonly SqliteConnection Inner = new SqliteConnection();

        public override string ConnectionString { get { return Inner.ConnectionString; } set { Inner.ConnectionString = value; } }
        public override string Database { get { return Inner.Database; } }
        public override string DataSource { get { return Inner.DataSource; } }
        // LINQ to SQL picks its dialect from this: SQL Server 2008
        public override string ServerVersion { get { return "10.00.1600"; } }
        public override ConnectionState State { get { return Inner.State; } }

        public override void ChangeDatabase(string databaseName) { Inner.ChangeDatabase(databaseName); }
        public override void Open() { Inner.Open(); }
        public override void Close() { Inner.Close(); }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new StandInTransaction(this, Inner.BeginTransaction());
        }

        protected override DbCommand CreateDbCommand() { return new StandInCommand(this); }
    }

    // LINQ to SQL checks that a transaction's Connection is the connection it was handed
    class StandInTransaction : DbTransaction
    {
        private readonly StandInConnection _connection;
        internal readonly SqliteTransaction Inner;

        public StandInTransaction(StandInConnection connection, SqliteTransaction inner)
        {
            _connection = connection;
            Inner = inner;
        }

        protected override DbConnection DbConnection { get { return _connection; } }
        public override IsolationLevel IsolationLevel { get { return Inner.IsolationLevel; } }

        public override void Commit() { Inner.Commit(); }
        public override void Rollback() { Inner.Rollback(); }
    }

    class StandInCommand : DbCommand
    {
        private static readonly Regex Top = new Regex(@"TOP \((\d+)\) ");
        private readonly SqliteCommand _inner = new SqliteCommand();
        private StandInConnection _connection;
        private StandInTransaction _transaction;

        public StandInCommand(StandInConnection connection) { DbConnection = connection; }

        /// <summary>
        /// Reading CommandText gives the rewritten SQLite text rather than the text that was set,
        /// unlike SqlCommand, which returns what it was given.
        /// </summary>
        public override string CommandText { get { return _inner.CommandText; } set { _inner.CommandText = ToSqlite(value); } }
        public override int CommandTimeout { get { return _inner.CommandTimeout; } set { _inner.CommandTimeout = value; } }
        public override CommandType CommandType { get { return _inner.CommandType; } set { _inner.CommandType = value; } }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get { return _inner.UpdatedRowSource; } set { _inner.UpdatedRowSource = value; } }
        protected override DbParameterCollection DbParameterCollection { get { return _inner.Parameters; } }

        protected override DbConnection DbConnection
        {
            get { return _connection; }
            set { _connection = (StandInConnection)value; _inner.Connection = _connection == null ? null : _connection.Inner; }
        }

        protected override DbTransaction DbTransaction
        {
            get { return _transaction; }
            set { _transaction = (StandInTransaction)value; _inner.Transaction = _transaction == null ? null : _transaction.Inner; }
        }

        public override void Cancel() { _inner.Cancel(); }
        public override void Prepare() { _inner.Prepare(); }
        public override int ExecuteNonQuery() { return _inner.ExecuteNonQuery(); }
        public override object ExecuteScalar() { return _inner.ExecuteScalar(); }
        protected override DbParameter CreateDbParameter() { return _inner.CreateParameter(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { return _inner.ExecuteReader(behavior); }

        // TOP (n) becomes LIMIT n at the end of its own SELECT: at the parenthesis that closes
        // its subquery, or at the end of the text
        private static string ToSqlite(string sql)
        {
            sql = sql.Replace("SELECT CONVERT(Int,SCOPE_IDENTITY()) AS [value]", ";SELECT last_insert_rowid() AS [value]");
            for (Match top = Top.Match(sql); top.Success; top = Top.Match(sql))
            {
                int start = top.Index + top.Length, end = start, depth = 0;
                while (end < sql.Length && (sql[end] != ')' || depth-- > 0))
                {
                    if (sql[end] == '(')
                        depth++;
                    end++;
                }
                sql = sql.Substring(0, top.Index) + sql.Substring(start, end - start) + " LIMIT " + top.Groups[1].Value + sql.Substring(end);
            }
            return sql;
        }
    }
}
