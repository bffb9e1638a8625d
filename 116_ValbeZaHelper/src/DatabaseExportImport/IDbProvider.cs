/*
 * Abstracts a database engine: which characters enclose names, and creating a connection from a
 * connection string.
 */
using System.Data;
using System.Data.SQLite;

namespace ValbeZa.Helper.DatabaseExportImport
{
    public interface IDbProvider
    {
        char NameOpenBraketChar { get; }
        
        char NameCloseBraketChar { get; }
        
        IDbConnection CreateConnection(string connectionString);
    }
}
