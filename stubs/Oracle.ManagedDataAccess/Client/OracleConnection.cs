// Stand-in for Oracle.ManagedDataAccess.Client.OracleConnection: no Oracle server runs here, so the connection is made to
// PostgreSQL through Npgsql and every command it makes is PostgreSQL's, running the SQL it is given as it is. The data
// source names the server and database as host[:port]/database; user id and password sign in to it.
using System;
using System.Data;
using System.Data.Common;
using Npgsql;

namespace Oracle.ManagedDataAccess.Client
{
    public sealed class OracleConnection : DbConnection
    {
        private readonly NpgsqlConnection inner;
        private string connectionString;

        public OracleConnection(string connectionString)
        {
            inner = new NpgsqlConnection();
            ConnectionString = connectionString;
        }

        public override string ConnectionString
        {
            get { return connectionString; }
            set
            {
                connectionString = value;
                inner.ConnectionString = ToPostgres(value);
            }
        }

        /// <summary>The Oracle-style connection string (Data Source=host[:port]/database; User Id; Password) as Npgsql's.</summary>
        private static string ToPostgres(string oracle)
        {
            var given = new DbConnectionStringBuilder { ConnectionString = oracle ?? "" };
            var pg = new NpgsqlConnectionStringBuilder();
            if (given.TryGetValue("Data Source", out object source) && source != null)
            {
                string text = source.ToString();
                int slash = text.IndexOf('/');
                string server = slash < 0 ? text : text.Substring(0, slash);
                if (slash >= 0)
                    pg.Database = text.Substring(slash + 1);
                int colon = server.LastIndexOf(':');
                pg.Host = colon < 0 ? server : server.Substring(0, colon);
                if (colon >= 0)
                    pg.Port = int.Parse(server.Substring(colon + 1));
            }
            if (given.TryGetValue("User Id", out object user))
                pg.Username = user?.ToString();
            if (given.TryGetValue("Password", out object password))
                pg.Password = password?.ToString();
            return pg.ConnectionString;
        }

        public override string Database => inner.Database;

        public override string DataSource => inner.DataSource;

        public override string ServerVersion => inner.ServerVersion;

        public override ConnectionState State => inner.State;

        public override void ChangeDatabase(string databaseName) => inner.ChangeDatabase(databaseName);

        public override void Open() => inner.Open();

        public override void Close() => inner.Close();

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) => inner.BeginTransaction(isolationLevel);

        protected override DbCommand CreateDbCommand() => inner.CreateCommand();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
