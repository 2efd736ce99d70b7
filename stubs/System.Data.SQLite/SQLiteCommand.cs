// Stand-in for System.Data.SQLite's SQLiteCommand: an SQL command on an SQLiteConnection, handed on to a
// Mono.Data.Sqlite command made by the wrapped connection (its parameters and readers are Mono.Data.Sqlite's own).
using System.Data;
using System.Data.Common;

namespace System.Data.SQLite
{
    public sealed class SQLiteCommand : DbCommand
    {
        const string MonoCommandType = "Mono.Data.Sqlite.SqliteCommand, Mono.Data.Sqlite, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756";

        readonly DbCommand inner;
        SQLiteConnection connection;
        SQLiteTransaction transaction;

        public SQLiteCommand()
        {
            inner = (DbCommand)Activator.CreateInstance(Type.GetType(MonoCommandType, true));
        }

        public SQLiteCommand(string commandText)
            : this()
        {
            CommandText = commandText;
        }

        /// <summary>The command's parameters: the wrapped command's own ones and SQLiteParameters (handed on when it runs).</summary>
        readonly SQLiteParameterCollection parameters = new SQLiteParameterCollection();

        /// <summary>Hands the parameters on to the wrapped command.</summary>
        void HandOnParameters()
        {
            inner.Parameters.Clear();
            foreach (DbParameter parameter in parameters)
                inner.Parameters.Add(parameter is SQLiteParameter own ? own.HandOn(inner) : parameter);
        }

        public override string CommandText
        {
            get { return inner.CommandText; }
            set { inner.CommandText = value; }
        }

        public override int CommandTimeout
        {
            get { return inner.CommandTimeout; }
            set { inner.CommandTimeout = value; }
        }

        public override CommandType CommandType
        {
            get { return inner.CommandType; }
            set { inner.CommandType = value; }
        }

        public override bool DesignTimeVisible
        {
            get { return inner.DesignTimeVisible; }
            set { inner.DesignTimeVisible = value; }
        }

        public override UpdateRowSource UpdatedRowSource
        {
            get { return inner.UpdatedRowSource; }
            set { inner.UpdatedRowSource = value; }
        }

        protected override DbConnection DbConnection
        {
            get { return connection; }
            set
            {
                connection = (SQLiteConnection)value;
                inner.Connection = connection?.Inner;
            }
        }

        protected override DbTransaction DbTransaction
        {
            get { return transaction; }
            set
            {
                transaction = (SQLiteTransaction)value;
                inner.Transaction = transaction?.Inner;
            }
        }

        protected override DbParameterCollection DbParameterCollection => parameters;

        public override void Cancel() => inner.Cancel();

        public override int ExecuteNonQuery() { HandOnParameters(); return inner.ExecuteNonQuery(); }

        public override object ExecuteScalar() { HandOnParameters(); return inner.ExecuteScalar(); }

        public override void Prepare() { HandOnParameters(); inner.Prepare(); }

        protected override DbParameter CreateDbParameter() => inner.CreateParameter();

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { HandOnParameters(); return inner.ExecuteReader(behavior); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
