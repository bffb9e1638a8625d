/*
 * An abstract XmlImporter that sets DbProvider to null and leaves every other import hook to
 * subclasses.
 */
using System.Windows.Forms;

namespace ValbeZa.Helper.DatabaseExportImport
{
    public abstract class SqlCeXmlImporter : XmlImporter
    {
        private readonly IDbProvider dbProvider;

        protected override IDbProvider DbProvider
        {
            get { return null; }
        }
    }
}
