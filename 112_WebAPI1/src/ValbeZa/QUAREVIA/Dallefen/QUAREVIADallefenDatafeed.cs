using System.Collections.Generic;

using ValbeZa.Plugins;
using ValbeZa.Plugins.Datafeeds;
using ValbeZa.Helper;

namespace ValbeZa.QUAREVIA.Dallefen
{
    public class QUAREVIADallefenDatafeed : QUAREVIADatafeed, IDatafeedBrands
    {
        public IEnumerable<ConnectionBrandDescription> Brands
        {
            get
            {
                return new List<ConnectionBrandDescription>
                {
                    new ConnectionBrandDescription("Dallefen", "QUAREVIA Data Feed")
                        #if (AT82 || AT83 || AT90 || AT91 || AT92 || AT93)
                        {DefaultPrivateLabel = ContentAssistant.Encrypt("Dallefen"),
                        DefaultPath ="data.broker.example", DefaultPort = 807},
                #endif
                };
            }
        }
    }
}
