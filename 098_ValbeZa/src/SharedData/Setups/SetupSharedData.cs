/*
 * Reads "++" setup documents, whose names carry a third parenthesised part after the time frame,
 * and shows them in PaleVioletRed. Any other name is handed to the plain setup factory. Processing
 * runs the plain setup's steps and then reads the content again for the ++ part.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Orders;
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.Plugins.ZendaRia.Models;
using ValbeZa.ChartManager.ZendaRia.SharedContentModels;

namespace SharedData.Setups
{
	internal sealed class SetupSharedData:SharedData.Contents.TradingSetupSharedData
	{
		/// <summary>
		/// Unlike the plain pattern, the prefix may contain '+'. The third group e is matched, but
		/// Locate reads only i, t and v.
		/// </summary>
		private static readonly Regex SetupFileNamePattern = new Regex("^[\\w\\s\\+]*Setup \\((?<i>.+)\\) \\((?<t>.+)\\) \\((?<e>.+)\\)\\.xsetup$", RegexOptions.IgnoreCase | RegexOptions.Compiled);
		private static readonly Regex VersionedSetupFileNamePattern = new Regex("^Version (?<v>\\d+) [\\w\\s\\+]*Setup \\((?<i>.+)\\) \\((?<t>.+)\\) \\((?<e>.+)\\)\\.xsetup$", RegexOptions.IgnoreCase | RegexOptions.Compiled);
		private static readonly Color SetupColor = Color.PaleVioletRed;

		private SetupSharedData(ISharedDataProvider provider,ISharingSource sharingSource,IZendaRiaDocument document)
			:base(provider,sharingSource,document)
		{
		}

		private string GetStoredName(){return null;}
		private void SetStoredName(string name){}
		public override Color Color{get=>SetupColor;}
		private void ApplyPlusPlusSetup(TradingAtPlusPlusSetupSharedContent content){}
		/// <summary>
		/// The plain setup's instrument and time frame first, then the ++ setup of the content.
		/// </summary>
		public override async Task ProcessSharedDataAsync(IChart chart)
		{
			// The base calls GetSharedDataContentAsync through the override below, so it already
			// reads ++ content and takes its symbol and time frame. A second read follows on the
			// next line.
			await base.ProcessSharedDataAsync(chart).ConfigureAwait(false);
			ApplyPlusPlusSetup(await GetSharedDataContentAsync(true).ConfigureAwait(false) as TradingAtPlusPlusSetupSharedContent);
		}
		/// <summary>
		/// The generic constraint proves the ++ content derives from TradingSetupSharedContent, so
		/// the base's cast of this result holds. A logged failure gives null, which both steps
		/// ignore.
		/// </summary>
		public override Task<ISharedContent> GetSharedDataContentAsync(bool logError){return GetSetupContentAsync<TradingAtPlusPlusSetupSharedContent>(logError);}
		private OrdersSetup BuildOrdersSetup(TradingAtPlusPlusSetupSharedContent content){return null;}
		public override string ToString(){return base.ToString();}
		public override string PublisherName{get=>base.PublisherName;}
		/// <summary>
		/// The ++ setup of a document named as one ("... Setup (instrument) (time frame) (e).xsetup", or with a
		/// "Version n " prefix that gives its revision); any other document is read as a plain setup.
		/// </summary>
		internal static SharedData.Contents.TradingSetupSharedData CreateSetupFromDocument
		(ICore core,ISharedDataProvider provider,ISharingSource sharingSource,IZendaRiaDocument document)
		{
			var name=document.Name??string.Empty;
			// The three-part check must come first. The plain pattern would also accept "Setup
			// (EURUSD) (H1) (X).xsetup" and take i = "EURUSD) (H1".
			if(!IsValidName(name))
				return CreateTradingSetupFromDocument(core,provider,sharingSource,document);
			// The versioned pattern goes first because the plain one also matches "Version 3 ..."
			// names, through its prefix, but captures no v.
			var match=VersionedSetupFileNamePattern.Match(name);
			if(!match.Success)
				match=SetupFileNamePattern.Match(name);
			// IsValidName already proved that one pattern matches. For "Version 3 Trading++ Setup
			// (EURUSD) (H1) (X).xsetup", Locate sets EURUSD, H1 and RevisionVersion 3.
			return Locate(new SetupSharedData(provider,sharingSource,document),core,match);
		}
		protected override List<MetaTag> GetMetaTags(){return base.GetMetaTags();}
		private static bool IsValidName(string name){return VersionedSetupFileNamePattern.IsMatch(name)||SetupFileNamePattern.IsMatch(name);}
		private void ProcessOrderInfo(OrderInfo orderInfo){}
		internal static bool IsStrategyMatch(ValbeZaPlusPlusSetupStrategy strategy,OrderInfo orderInfo){return true;}
		internal static void ApplyOrderSetup(OrderSetup orderSetup,OrderInfo orderInfo){}
	}
}
