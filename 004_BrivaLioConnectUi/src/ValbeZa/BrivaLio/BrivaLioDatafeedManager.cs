/*
 * Describes the BrivaLio plugin to the host: a fixed Id, a name and a description, and flags
 * marking it as a broker and datafeed provider that needs a disclaimer. Its two factories pass
 * this manager into the connection-settings control and into each WebSocket datafeed, so both work
 * against one shared manager. Init only forwards the core to the base class.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;


namespace ValbeZa.BrivaLio
{
    public class BrivaLioDatafeedManager : DatafeedManagerBase
    {
        /// <summary>
        /// Assigned once in the static constructor, so every instance reports the same Id.
        /// </summary>
        private static readonly Guid PluginId;
        private Dictionary<string, string> _uris;

        public override Guid Id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return PluginId; }
        }

        public override string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return "BrivaLio"; }
        }

        public override string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return "BrivaLio options broker and datafeed"; }
        }

        public override bool NeedShowDisclaimer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }

        public override bool IsBroker
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }

        public override bool IsDatafeedProvider
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }

        /// <summary>
        /// This getter always returns null, so callers must be ready for a missing map.
        /// </summary>
        public Dictionary<string, string> Uris
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        /// <summary>
        /// Null means no default instrument filter, as with the control's DefaultFilterFactory.
        /// </summary>
        public override IInstrumentsFilter DefaultInstrumentFilter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BrivaLioDatafeedManager()
        {
        }

        /// <summary>
        /// The runtime runs this once before the type is first used, so Id is set before any read.
        /// </summary>
        static BrivaLioDatafeedManager() {
            PluginId = new Guid("0db420c8-3323-4946-84f7-439a05496747");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IDatafeedConnectParamsControl CreateConnectParamsControl()
        {
            // The control keeps this manager as its _datafeedManager field.
            return new BrivaLioConnectUi.BrivaLioConnectParamsControl(this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override IDatafeed CreateDatafeed(AccountConnection accountConnection)
        {
            // Each call makes a new datafeed bound to this manager and the given account
            // connection.
            return new Datafeed.WebSocket.WebSocketDatafeed(this, accountConnection);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public sealed override void Init(ICore core)
        {
            base.Init(core);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnLogError(object sender, string message)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeUris()
        {
        }
    }
}
