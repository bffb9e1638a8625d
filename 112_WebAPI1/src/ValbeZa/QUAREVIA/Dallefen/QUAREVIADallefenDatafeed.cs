using System.Collections.Generic;

using ValbeZa.Plugins;
using ValbeZa.Plugins.Datafeeds;
using ValbeZa.Helper;

namespace ValbeZa.QUAREVIA.Dallefen
{
    public class QUAREVIADallefenDatafeed : QUAREVIADatafeed, ValbeZa.Plugins.Datafeeds.IDatafeedBrands
    {
        public QUAREVIADallefenDatafeed(QUAREVIADatafeedManager manager, AccountConnection accountConnection) : base(manager, accountConnection)
        {
        }

        public IEnumerable<ConnectionBrandDescription> Brands
        {
            get
            {
                return new List<ConnectionBrandDescription>
                {
                    new ConnectionBrandDescription(Properties.Resources.Img_Dallefen_Watermark, null, BrandLocation.ChartCenterWatermark),
                    new ConnectionBrandDescription(Properties.Resources.Img_Dallefen_Logo, null, BrandLocation.StatusBarLogo)
                        #if (AT82 || AT83 || AT90 || AT91 || AT92 || AT93)
                        {DefaultPrivateLabel = ContentAssistant.Encrypt("Dallefen"),
                        DefaultPath ="data.broker.example", DefaultPort = 807},
                #endif
                };
            }
        }
    }
}
