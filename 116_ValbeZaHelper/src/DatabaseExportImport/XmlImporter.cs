/*
 * Base class for importing tables from an XML stream, with Import as its only public entry. The
 * XML reader, connection, transaction, and update and insert commands are held in fields, so the
 * private steps of an import share them. Subclasses decide, by table name, whether a table is
 * imported and whether it is cleared first. They also say which fields are keys or excluded, and
 * what runs on the parameters and after each update or insert. ConnectionString and DbProvider are
 * abstract too, so each subclass names its own database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;

namespace ValbeZa.Helper.DatabaseExportImport
{
    public abstract class XmlImporter
    {
        private XmlTextReader reader;
        private IDbConnection connection;
        private IDbTransaction transaction;

        private IDbCommand updateCommand;
        private IDbCommand insertCommand;

        protected abstract IDbProvider DbProvider { get; }

        protected abstract string ConnectionString { get; }

        /// <summary>
        /// Receives the version number read from the XML side; the bool it returns is the
        /// subclass's verdict on that version.
        /// </summary>
        protected abstract bool DoCheckDbVersion(int xmlVersion);

        protected abstract IEnumerable<string> GetExcludeFields(string tableName);

        protected abstract IEnumerable<string> GetKeyFields(string tableName);

        protected abstract bool IsClearTableBeforeImport(string tableName);

        protected abstract bool IsImportTable(string tableName);

        protected abstract void ReportProgress(string tableName);

        /// <summary>
        /// Gets a table name and a parameter collection and answers with a bool, so a subclass can
        /// inspect or change the parameters before use.
        /// </summary>
        protected abstract bool PerformAction4Parameters(string tableName, IDataParameterCollection parameters);

        protected abstract void PerformAfterUpdateAction(string tableName, IDbCommand updateCommand);

        protected abstract void PerformAfterInsertCommand(string tableName, IDbCommand insertCommand);


        public void Import(Stream stream)
        {
        }

        private void DestroyReader()
        {
        }

        private void PerformClearTable(string tableName)
        {
        }

        /// <summary>
        /// Takes whether the table has key fields together with the key and excluded field lists,
        /// the inputs needed to shape the update and insert commands.
        /// </summary>
        private void PrepareCommands(string tableName, bool isHasKeyFields, List<string> keyFields,
            List<string> exculdeFields)
        {
        }

        private bool IsExcludeField(string tableName, List<string> keyFields, List<string> excludeFields)
        {
            return true;
        }

        private void BuildOrDeleteUpdateDictionary(string tableName, List<string> excludeFields)
        {
        }

        private void BuildSqlCommandText(StringBuilder sb, IDbCommand updateCommand, string where,
            Predicate<IDbDataParameter> matchPredicate, Action<IDbDataParameter> action)
        {
        }

        private void CreateAndAppendParameter(IDbCommand command, int fieldID)
        {
        }

        private void FillCommandParameters(IDbCommand command, IDataParameterCollection parameters)
        {
        }

        private void ReadFieldsFromAttributes()
        {
        }

        private bool HandleFieldsAttributes()
        {
            return true;
        }

        private string DecodeType4GZip(string type)
        {
            return null;
        }

        /// <summary>
        /// Empty by default, so an override need not call the base.
        /// </summary>
        protected virtual void OnFinish()
        {
        }
    }
}
