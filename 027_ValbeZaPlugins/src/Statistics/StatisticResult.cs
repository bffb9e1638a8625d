using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.Plugins.Statistics
{
	/// <summary>
	/// Base type used by the optimizer to hold the results for an single run. This class is designed
	/// for backwards compatibility to enable re-use of old optimization results without 
	/// necessarily running a new optimization.
	/// </summary>
	[XmlType("StatisticResultBase")]
	public class StatisticResult : IStatisticResult, IDisposable
	{
		/// <summary>
		/// XmlSerializer cannot handle a list of interface types, so trades are not written to the
		/// saved XML.
		/// </summary>
		[XmlIgnore] 
		public List<ITradingTradeEx> Trades = null;

		private Currencies currency;
		private IBarStore store;

		public bool IsValid
		{
			// Every result reports itself as valid.
			get => true;
		}

		/// <summary>
		/// Written as an XML attribute rather than a child element.
		/// </summary>
		[XmlAttribute]
		public Currencies Currency
		{
			get => currency;
            set
			{
				currency = value;
			}
		}

		/// <summary>
		/// IBarStore is an interface and cannot be serialized, so XmlStoreState stands in for it in
		/// the XML.
		/// </summary>
		[XmlIgnore]
		public IBarStore Store
		{
			get => store;
            set
			{
				store = value;
			}
		}

		/// <summary>
		/// The element is named "Store" so saved results use the same element name as the Store
		/// property.
		/// </summary>
		[XmlElement("Store")]
		public AllBarsStoreSaveState XmlStoreState
		{
			get => default(AllBarsStoreSaveState);
            set
			{
			}
		}

		[XmlIgnore]
		public string InstrumentName { get; set; }

		[XmlIgnore]
		public int OpenTradesCount { get; set; }

		[XmlIgnore]
		public int TradesCount { get; set; }

		[XmlIgnore]
		public double TradingCosts { get; set; }

		#region IStatisticResult Members

		IList<ITradingTradeEx> IStatisticResult.Trades => Trades;

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // EMPTY
        }

        #endregion
    }
}
