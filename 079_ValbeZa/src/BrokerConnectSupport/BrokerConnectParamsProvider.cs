/*
 * Connection panel that passes connect parameters straight through to its IB base control and
 * always requests the finish disclaimer.
 */
namespace BrokerConnectSupport
{
	internal class BrokerConnectParamsProvider : IBConnectParamsUI.IBConnectParamsControl
	{
		public override ValbeZa.Plugins.DatafeedConnectParameters ConnectParameters
		{
			get
			{
				return base.ConnectParameters;
			}
			set
			{
				base.ConnectParameters = value;
			}
		}

		public override bool ShowFinishDisclaimer()
		{
			return true;
		}
	}
}
