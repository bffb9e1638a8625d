namespace BrokerConnectSupport
{
	internal class BrokerConnectParamsProvider : IBConnectParamsUI.IBConnectParamsControl
	{
		public override ValbeZa.Plugins.DatafeedConnectParameters ConnectParameters
		{
			get
			{
				return null;
			}
			// Assigned values are discarded; reading back always yields null.
			set
			{
			}
		}

		/// <summary>
		/// Always requests the closing disclaimer.
		/// </summary>
		public override bool ShowFinishDisclaimer()
		{
			return true;
		}
	}
}
