/*
 * Declares a mime type on the shared base whose name is the fixed string "trade".
 */
using ValbeZa.Plugins.ZendaRia.MimeTypes;

namespace ZendaRiaMimeTypes
{
    internal sealed class ValbeZaTradeMimeType : ZendaRiaMimeValbeZaType
    {
        public ValbeZaTradeMimeType()
        {
        }

        public override string Name => "trade";
    }
}
