#region Using Directives
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;
#endregion

namespace ValbeZa.SocialNetworks
{
	/// <summary>
	/// Builds posts for a network from a trade, a chart or a chart with its orders, and shares
	/// posts and setups to chosen channels.
	/// </summary>
	public class PostCreator : IPostCreator
	{
		/// <summary>
		/// Set once in the constructor and never replaced, so every post built here uses the same
		/// core.
		/// </summary>
		private readonly ICore _core;

		/// <summary>
		/// NoInlining keeps each member as its own JIT-compiled method, so it shows up as a
		/// separate stack frame.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public PostCreator(ICore core)
		{
			_core = core;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SocialNetworkPost GetPostForShare(ISocialNetwork network, IChart chart, ChartTradeSharingAction postType, bool? forChartGroup)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SocialNetworkPost GetPostForTrade(ISocialNetwork network, ITradingTrade trade)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public SocialNetworkPost GetPostForChart(ISocialNetwork network, IChart chart, IList<ITradingOrder> orders, bool? forChartGroup)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Image GetPriceSummaryImageWithTradeInfo(ITradingTrade tradingTrade)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private SocialNetworkPost CreatePostWithImage(ISocialNetwork network, ITradingTrade trade, IList<ITradingOrder> orders, IInstrument instrument, ITimeFrame timeFrame, IAtPlusPlusStrategy strategy, bool entity, Func<Image> imageFactory)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private SocialNetworkMessageDraft CreateMessageDraft(ISocialNetwork network, ITradingTrade trade, IList<ITradingOrder> orders, IInstrument instrument, ITimeFrame timeFrame, IAtPlusPlusStrategy strategy, bool entity)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private StringBuilder CreateMessageText(ITradingTrade tradingTrade, IList<ITradingOrder> orders, IInstrument instrument, ITimeFrame timeFrame, bool messageFormatMarkdown, string endPoint)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Task<SocialNetwork.PostMessageUpdateResult> Share(SocialNetworkPost post, ICollection<ISocialChannel> channels)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Task<ISharedContent> ShareSetup(ITradingSharedContent setup, ICollection<ISocialChannel> channels)
		{
			return null;
		}
	}
}
