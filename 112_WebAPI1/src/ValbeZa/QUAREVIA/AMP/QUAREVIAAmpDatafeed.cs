/*
 * Adapts the QUAREVIA datafeed by supplying its own fixed default private label, and passes
 * manager and connection straight to the base.
 */
using ValbeZa.Plugins;
using ValbeZa.Plugins.Datafeeds;
using ValbeZa.Helper;

namespace ValbeZa.QUAREVIA.AMP
{
    public class QUAREVIAAmpDatafeed : QUAREVIADatafeed
    {
        public QUAREVIAAmpDatafeed(QUAREVIADatafeedManager manager, AccountConnection accountConnection) : base(manager, accountConnection)
        {
        }

        /// <summary>
        /// Replaces the base class's default label with a constant value.
        /// </summary>
        protected override string GetDefaultPrivateLabel()
        {
            return "AP";
        }
    }
}
