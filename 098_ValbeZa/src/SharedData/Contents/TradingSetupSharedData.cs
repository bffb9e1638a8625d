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

		protected TradingSetupSharedData(ISharedDataProvider provider,ISharingSource sharingSource,IZendaRiaDocument document)
			:base(provider,sharingSource,document)
		{
		}
		public override Color Color{get=>SetupColor;}
		/// <summary>
		/// Reads the colours, then takes the setup's own instrument and time frame from its content.
		/// </summary>
		public override async Task ProcessSharedDataAsync(IChart chart)
		{
			await base.ProcessSharedDataAsync(chart).ConfigureAwait(false);
			ApplyTradingSetup((TradingSetupSharedContent)await GetSharedDataContentAsync(true).ConfigureAwait(false));
		}
		/// <summary>
		/// The setup's content from its document; a failure is logged when asked, and gives null.
		/// </summary>
		public override Task<ISharedContent> GetSharedDataContentAsync(bool logError)
		{
			return GetSetupContentAsync<TradingSetupSharedContent>(logError);
		}
		/// <summary>
		/// The document's content as the given setup model; a failure is logged when asked, and gives null.
		/// </summary>
		protected async Task<ISharedContent> GetSetupContentAsync<T>(bool logError) where T : TradingSetupSharedContent, new()
		{
			try
			{
				return await GetContent<T>(ResolveCore()).ConfigureAwait(false);
			}
			catch (System.Exception ex) when (logError)
			{
				ResolveCore().Log.InfoException("ZendaRia", ex);
				return null;
			}
		}
		protected void ApplyTradingSetup(TradingSetupSharedContent content)
		{
			if(content==null)
				return;
			var core=ResolveCore();
			Refresh(core.InstrumentManager.GetInstrument(content.Symbol));
			TimeFrame=core.TimeFrameFactory.Parse(content.TimeFrame);
		}
		public override string ToString(){return $"{Document.Name} ({Instrument?.Symbol}, {TimeFrame?.Name})";}
		/// <summary>
		/// The setup of a document named as one ("... Setup (instrument) (time frame).xsetup", or with a "Version n "
		/// prefix that gives its revision), on that instrument and time frame; null for any other document.
		/// </summary>
		internal static TradingSetupSharedData CreateTradingSetupFromDocument
		(ICore core,ISharedDataProvider provider,ISharingSource sharingSource,IZendaRiaDocument document)
		{
			var match=VersionedSetupFileNamePattern.Match(document.Name??string.Empty);
			if(!match.Success)
				match=SetupFileNamePattern.Match(document.Name??string.Empty);
			if(!match.Success)
				return null;
			return Locate(new TradingSetupSharedData(provider,sharingSource,document),core,match);
		}
		/// <summary>
		/// Puts the setup on the instrument and time frame its name matched, and the revision a "Version n " prefix gives.
		/// </summary>
		protected static TradingSetupSharedData Locate(TradingSetupSharedData setup,ICore core,Match match)
		{
			setup.Refresh(core.InstrumentManager.GetInstrument(match.Groups["i"].Value));
			setup.TimeFrame=core.TimeFrameFactory.Parse(match.Groups["t"].Value);
			if(match.Groups["v"].Success)
				setup.RevisionVersion=int.Parse(match.Groups["v"].Value);
			return setup;
		}
		/// <summary>
		/// One tag: the setup's name, in the setup colour (the back colour the symbol colour is taken from).
		/// </summary>
		protected override List<MetaTag> GetMetaTags()
		{
			var tag=new MetaTag{Name="setup",DisplayName=Document.Name,Value=ToString()};
			tag.Metadata["backColor"]=Color;
			return new List<MetaTag>{tag};
		}
	}
}
