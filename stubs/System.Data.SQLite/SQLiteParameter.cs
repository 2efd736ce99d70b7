// Stand-in for System.Data.SQLite's SQLiteParameter: a named value of a command, handed on to the wrapped
// Mono.Data.Sqlite command as one of its own parameters when the command runs.
using System.Data;
using System.Data.Common;

namespace System.Data.SQLite
{
    public sealed class SQLiteParameter : DbParameter
    {
        public SQLiteParameter()
        {
        }

        public SQLiteParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public override DbType DbType { get; set; } = DbType.Object;
        public override ParameterDirection Direction { get; set; } = ParameterDirection.Input;
        public override bool IsNullable { get; set; } = true;
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; } = DataRowVersion.Current;
        public override object Value { get; set; }

        public override void ResetDbType()
        {
            DbType = DbType.Object;
        }

        /// <summary>The same parameter made by the wrapped command (a name without its prefix gets '@', a null value is DBNull).</summary>
        internal DbParameter HandOn(DbCommand inner)
        {
            var parameter = inner.CreateParameter();
            parameter.ParameterName = string.IsNullOrEmpty(ParameterName) || "@:$".IndexOf(ParameterName[0]) >= 0 ? ParameterName : "@" + ParameterName;
            parameter.Value = Value ?? DBNull.Value;
            if (DbType != DbType.Object)
                parameter.DbType = DbType;
            else if (Value is Guid)
                parameter.DbType = DbType.Guid;
            parameter.Direction = Direction;
            return parameter;
        }
    }
}
