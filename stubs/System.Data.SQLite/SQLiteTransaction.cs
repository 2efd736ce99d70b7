// Stand-in for System.Data.SQLite's SQLiteTransaction: a transaction on an SQLiteConnection, handed on to the
// Mono.Data.Sqlite transaction it wraps.
using System.Data;
using System.Data.Common;

namespace System.Data.SQLite
{
    public sealed class SQLiteTransaction : DbTransaction
    {
        readonly SQLiteConnection connection;

        internal readonly DbTransaction Inner;

        internal SQLiteTransaction(SQLiteConnection connection, DbTransaction inner)
        {
            this.connection = connection;
            Inner = inner;
        }

        protected override DbConnection DbConnection => connection;

        public override IsolationLevel IsolationLevel => Inner.IsolationLevel;

        public override void Commit() => Inner.Commit();

        public override void Rollback() => Inner.Rollback();

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
