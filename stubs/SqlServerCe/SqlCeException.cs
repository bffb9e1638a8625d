// Stand-in for SQL Server Compact's SqlCeException: what the SQLite engine reports while opening a database
// or running a command reaches the callers as this type, as it would from SQL Server Compact.
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    [Serializable]
    public class SqlCeException : DbException
    {
        public SqlCeException(string message)
            : base(message)
        {
        }

        public SqlCeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
