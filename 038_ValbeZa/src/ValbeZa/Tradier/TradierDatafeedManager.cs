/*
 * Registers this datafeed with the plug-in host as both data provider and broker. It hands out a
 * connection-parameters control and one Datafeed service per account connection, and its Id is
 * parsed once from a module constant.
 */
using System;
using ValbeZa.Plugins;

namespace ValbeZa.Tradier
{
    public class TradierDatafeedManager : DatafeedManagerBase
    {
        private readonly Guid id;

        public override Guid Id => id;

        public override string Name => API.Datafeed.Module.ValbeZaDatafeedName;

        public override bool IsDatafeedProvider => true;

        public override bool IsBroker => true;

        public override IInstrumentsFilter DefaultInstrumentFilter => null;

        public override IDatafeedConnectParamsControl CreateConnectParamsControl()
        {
            return new CtlTradierConnectParamsControl();
        }

        public override IDatafeed CreateDatafeed(AccountConnection accountConnection)
        {
            return new Services.Datafeed(this, accountConnection);
        }

        public TradierDatafeedManager()
        {
            // new Guid throws FormatException if the constant is not a valid GUID string.
            this.id = new Guid(API.Datafeed.Module.ValbeZaDatafeedType);
        }
    }
}
