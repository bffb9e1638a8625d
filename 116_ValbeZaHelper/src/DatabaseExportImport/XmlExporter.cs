/*
 * Base class for exporting named tables of a database to an XML stream. Export takes the
 * destination stream, a connection string, a version number and the list of tables. Subclasses
 * supply the database provider and a select condition for each table through the two abstract
 * members. An XmlTextWriter and an IDataReader are held in fields, so the private steps share
 * them.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Xml;

namespace ValbeZa.Helper.DatabaseExportImport
{
    public abstract class XmlExporter
    {
        private XmlTextWriter writer;
        private IDataReader reader;

        public void Export(Stream destStream, string connectionString, int dbVersion,
            IEnumerable<string> tables)
        {
        }

        private void CreateWriter(Stream destStream)
        {
        }

        private void EndDocument()
        {
        }

        private void WriteDocVersion(int version)
        {
        }

        private string GenConditions(string table)
        {
            return null;
        }

        /// <summary>
        /// Called with a table name; the returned text is the subclass's condition for selecting
        /// that table's rows.
        /// </summary>
        protected abstract string GetSelectConditions(string table);

        protected abstract IDbProvider DbProvider { get; }
    }
}
