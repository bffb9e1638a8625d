using ValbeZa.Plugins;
using ValbeZa.BrivaLio;
using System.Runtime.CompilerServices;

namespace BrivaLioConnectUi
{
    internal sealed partial class BrivaLioConnectParamsControl : DatafeedConnectParamsControlBase
    {
        /// <summary>
        /// Kept from construction so the panel can reach the manager it configures; readonly, so it
        /// never changes afterwards.
        /// </summary>
        private readonly BrivaLioDatafeedManager _datafeedManager;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public BrivaLioConnectParamsControl(BrivaLioDatafeedManager Datafeed)
        {
            _datafeedManager = Datafeed;
        }

        public override DatafeedConnectParameters ConnectParameters
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set { }
        }

        /// <summary>
        /// Always reports the entered settings as valid, so the dialog never blocks on them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool CheckIsValid()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void SetUpDefaults(AccountConnection connection)
        {
        }

        /// <summary>
        /// Returning true asks for the disclaimer at the end of the connection dialog.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool ShowFinishDisclaimer()
        {
            return true;
        }
    }
}
