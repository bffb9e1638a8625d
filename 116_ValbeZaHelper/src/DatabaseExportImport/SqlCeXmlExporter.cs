/*
 * An XmlExporter subclass that supplies null for both the per-table select conditions and the
 * database provider the base class asks for.
 */
namespace ValbeZa.Helper.DatabaseExportImport
{
    public class SqlCeXmlExporter : XmlExporter
    {
        private readonly IDbProvider dbProvider = null;

        protected override string GetSelectConditions(string table)
        {
            return null;
        }

        protected override IDbProvider DbProvider
        {
            get { return null; }
        }
    }
}
