using System;
using ValbeZa.Plugins;

namespace ValbeZa.LMAX
{
    /// <summary>The LMAX plug-in: a broker and datafeed the core lists in the connection dialog.</summary>
    public sealed class LmaxDatafeedManager : DatafeedManagerBase
    {
        private static readonly Guid PluginId = new Guid("6A0D37D2-4C0B-4A5E-9C59-0590A5B1F059");

        public override Guid Id => PluginId;
        public override string Name => PluginInfo.DatafeedName;
        public override string Description => "LMAX exchange datafeed and broker";
        public override bool IsBroker => true;
        public override bool IsDatafeedProvider => true;
        public override bool NeedShowDisclaimer => true;
        public override IInstrumentsFilter DefaultInstrumentFilter => null;

        public override IDatafeed CreateDatafeed(AccountConnection accountConnection) => new LmaxDataFeed(this, accountConnection);

        public override IDatafeedConnectParamsControl CreateConnectParamsControl() => new LmaxConnectParamsControl();
    }
}
