// Stand-in for System.Data.SQLite's SQLiteConnection: a connection to an SQLite database file that hands every call on
// to Mono's Mono.Data.Sqlite connection (loaded at run time, over the system's libsqlite3).
using System;
using System.Data;
using System.Data.Common;

namespace System.Data.SQLite
{
    public sealed class SQLiteConnection : DbConnection
    {
        const string MonoConnectionType = "Mono.Data.Sqlite.SqliteConnection, Mono.Data.Sqlite, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756";

        internal readonly DbConnection Inner;

        public SQLiteConnection()
        {
            var type = Type.GetType(MonoConnectionType, true);
            Inner = (DbConnection)Activator.CreateInstance(type);
        }

        /// <param name="parseViaFramework">How the connection string is read (kept as the framework reads it).</param>
        public SQLiteConnection(string connectionString, bool parseViaFramework)
            : this()
        {
            ConnectionString = connectionString;
        }

        /// <summary>Makes an empty database file.</summary>
        public static void CreateFile(string databaseFileName)
        {
            IO.File.WriteAllBytes(databaseFileName, new byte[0]);
        }

        public override string ConnectionString
        {
            get { return Inner.ConnectionString; }
            set { Inner.ConnectionString = value; }
        }

        public override string Database => Inner.Database;

        public override string DataSource => Inner.DataSource;

        public override string ServerVersion => Inner.ServerVersion;

        public override ConnectionState State => Inner.State;

        public override void ChangeDatabase(string databaseName) => Inner.ChangeDatabase(databaseName);

        // The change is told once the wrapped connection has finished opening or closing: a command run from
        // Mono.Data.Sqlite's own state event, while it is still opening, is aborted.
        public override void Open()
        {
            var previous = Inner.State;
            Inner.Open();
            OnStateChange(new StateChangeEventArgs(previous, Inner.State));
        }

        public override void Close()
        {
            var previous = Inner.State;
            Inner.Close();
            if (previous != Inner.State)
                OnStateChange(new StateChangeEventArgs(previous, Inner.State));
        }

        public override DataTable GetSchema() => Inner.GetSchema();

        public override DataTable GetSchema(string collectionName) => Inner.GetSchema(collectionName);

        public override DataTable GetSchema(string collectionName, string[] restrictionValues) => Inner.GetSchema(collectionName, restrictionValues);

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            return new SQLiteTransaction(this, Inner.BeginTransaction(isolationLevel));
        }

        protected override DbCommand CreateDbCommand()
        {
            return new SQLiteCommand { Connection = this };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
