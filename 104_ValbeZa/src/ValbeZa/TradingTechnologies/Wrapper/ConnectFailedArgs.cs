/*
 * Event arguments that hand an Exception to event subscribers.
 */
using System;

namespace ValbeZa.TradingTechnologies.Wrapper
{
	class ConnectFailedArgs : EventArgs
	{
		public Exception Exception { get; set; }
	}
}
