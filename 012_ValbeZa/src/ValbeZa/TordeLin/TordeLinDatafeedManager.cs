/*
 * Describes this connection type to the host: it creates the datafeed and its parameter control
 * for an account, says it acts as both broker and datafeed and needs a disclaimer, and reads its
 * name and description from the resource manager on every access.
 */
using System;
using ValbeZa.Plugins;
using ValbeZa.Resources;

namespace ValbeZa.TordeLin
{
    public class TordeLinDatafeedManager : DatafeedManagerBase
    {
        private static readonly Guid datafeedId;

        /// <summary>
        /// The Id is set once here, so every instance reports the same Guid.
        /// </summary>
        static TordeLinDatafeedManager()
        {
            datafeedId = new Guid("6F129D71-E24D-475b-9D52-FE4C31D62241");
        }

        public override IDatafeed CreateDatafeed(AccountConnection accountConnection)
        {
            return new TordeLinDatafeed(this, accountConnection);
        }

        public override IDatafeedConnectParamsControl CreateConnectParamsControl()
        {
            return new CtlTordeLinParams();
        }

        public override bool IsBroker => true;

        public override bool IsDatafeedProvider => true;

        public override bool NeedShowDisclaimer => true;

        public override Guid Id => datafeedId;

        public override string Name => ((IValbeZaesourceManager)Resource.ResManager).GetString("Name");

        public override string Description => ((IValbeZaesourceManager)Resource.ResManager).GetString("Description");

        public override IInstrumentsFilter DefaultInstrumentFilter => CtlTordeLinParams.DefaultInstrumentsFilter;
    }
}
