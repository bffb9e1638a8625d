using System;
using System.Xml;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Automation;
using ValbeZa.Extensions;
using ValbeZa.Helper;
using ValbeZa.Plugins.Backtester.MasterRunner;
using ValbeZa.Plugins.BackTester;
using ValbeZa.Plugins.BackTester.BackTesting;
using ValbeZa.Plugins.Broker.Demo;
using ValbeZa.Plugins.Broker.DirectFxTrade;
using ValbeZa.Plugins.Charts;
using ValbeZa.Plugins.FeedbackDB;
using ValbeZa.Plugins.Kpis;
using ValbeZa.Plugins.Kpis.Kpi_Normalized;
using ValbeZa.Plugins.Kpis.PositionKpis;
using ValbeZa.Plugins.Scanner.IndicatorScanner;
using ValbeZa.Support;
using ValbeZa.UserInterface;
using ValbeZa.UserInterface.ChartWindows;
using ValbeZa.UserInterface.ConfigFrames;

namespace ValbeZa.Plugins
{
	/// <summary>
	/// Names one strategy of a setup by display name and technical name.
	/// </summary>
	public class ValbeZaPlusPlusSetupStrategy : ICloneable<ValbeZaPlusPlusSetupStrategy>, ICloneable
	{
		[XmlAttribute]
		public string Name { get; set; }

		[XmlAttribute]
		public string TechName { get; set; }

		/// <summary>
		/// Always true, whatever the instance; not written to XML.
		/// </summary>
		[XmlIgnore]
		public bool IsCopy => true;

		public ValbeZaPlusPlusSetupStrategy()
		{
		}

		/// <summary>
		/// The escort argument is not used; this builds the same empty strategy as the
		/// parameterless constructor.
		/// </summary>
		public ValbeZaPlusPlusSetupStrategy(IEscortBase escort)
		{
		}

		/// <summary>
		/// Copies only Name and TechName; both are strings, so the copy shares no mutable state.
		/// </summary>
		public ValbeZaPlusPlusSetupStrategy Clone()
		{
			return new ValbeZaPlusPlusSetupStrategy
			{
				Name = this.Name,
				TechName = this.TechName
			};
		}

		object ICloneable.Clone()
		{
			return this.Clone();
		}
	}
}
