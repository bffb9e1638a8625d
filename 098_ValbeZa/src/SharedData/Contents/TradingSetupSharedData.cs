using System.Collections.Generic;
using System.Drawing;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.Plugins.ZendaRia.Models;
using ValbeZa.ChartManager.ZendaRia.SharedContentModels;
using System.Threading.Tasks;
using System.Text.RegularExpressions;

namespace SharedData.Contents
{
	/// <summary>
	/// Plain shared trading setup, shown in PaleGoldenrod; the extended setup class derives from it
	/// and overrides the colour.
	/// </summary>
	internal class TradingSetupSharedData:SharedData.Base.SharedInstrumentDataBase
	{
		/// <summary>
		/// Plain setup names carry exactly two parenthesised groups, i and t, before ".xsetup";
		/// matching ignores case.
		/// </summary>
		private static readonly Regex SetupFileNamePattern = new Regex("^[\\w\\s]*Setup \\((?<i>.+)\\) \\((?<t>.+)\\)\\.xsetup$", RegexOptions.IgnoreCase | RegexOptions.Compiled);
		/// <summary>
		/// Same shape with a "Version n " prefix, where n must be one or more digits.
		/// </summary>
		private static readonly Regex VersionedSetupFileNamePattern = new Regex("^Version (?<v>\\d+) [\\w\\s]*Setup \\((?<i>.+)\\) \\((?<t>.+)\\)\\.xsetup$", RegexOptions.IgnoreCase | RegexOptions.Compiled);
		private static readonly Color SetupColor = Color.PaleGoldenrod;

		public override Color Color{get=>SetupColor;}
		public override Task ProcessSharedDataAsync(IChart chart){return null;}
		public override Task<ISharedContent> GetSharedDataContentAsync(bool logError){return null;}
		protected void ApplyTradingSetup(TradingSetupSharedContent content){}
		public override string ToString(){return null;}
		internal static TradingSetupSharedData CreateTradingSetupFromDocument
		(ICore core,ISharedDataProvider provider,ISharingSource sharingSource,IZendaRiaDocument document)
		{
			return null;
		}
		protected override List<MetaTag> GetMetaTags(){return null;}
	}
}
