/*
 * An IDbProvider whose name-enclosing characters are square brackets and whose CreateConnection
 * returns null for any connection string.
 */
using System.Data;

namespace ValbeZa.Helper.DatabaseExportImport
{
    public class SqcCeDbProvider : IDbProvider
    {
        public char NameOpenBraketChar => '[';
        public char NameCloseBraketChar => ']';
        public IDbConnection CreateConnection(string connectionString)
        {
            return null;
        }
    }
}
