/*
 * Declares a mime type on the shared base whose name is the fixed string "setup".
 */
using ValbeZa.Plugins.ZendaRia.MimeTypes;

namespace ValbeZaMimeTypes
{
    internal sealed class ValbeZaSetupMimeType : ZendaRiaMimeValbeZaType
    {
        public ValbeZaSetupMimeType()
        {
        }

        public override string Name => "setup";
    }
}
