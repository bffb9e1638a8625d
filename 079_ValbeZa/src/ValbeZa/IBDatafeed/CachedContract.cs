/*
 * Serializable holder for one IBApi ContractDetails; serializing it also needs ContractDetails to
 * be serializable.
 */
using System;
using ValbeZa.Plugins;
using IBApi;

namespace ValbeZa.IBDatafeed
{
	[Serializable]
	public sealed class CachedContract
	{
		private ContractDetails contractDetails;

		public ContractDetails ContractDetails
		{
			get { return contractDetails; }
			set { contractDetails = value; }
		}
	}
}
