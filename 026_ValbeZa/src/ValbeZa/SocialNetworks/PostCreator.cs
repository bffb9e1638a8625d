/*
 * Builds the SocialNetworkPost objects shared from charts: each post carries a message text, a tag
 * made from the instrument's symbol, and a lazy ImageGetter rather than a finished image. Chart
 * posts go through CreatePostWithImage, which asks CreateMessageDraft for text and tag and
 * attaches the image factory unchanged. CreateMessageText decides the wording: symbol, bold when
 * the network supports Markdown, then time frame, then one line per order. The explicit
 * IPostCreator members forward to the public ones with a null network, so their messages are plain
 * text.
 */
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
	public class PostCreator : IPostCreator
	{
		private readonly ICore _core;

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
			// The explicit member builds the message without a network, so the text is plain
			// whatever network is given; the picture is drawn with a watermark.
			return ((IPostCreator)this).GetPostForChart(chart, orders, true, forChartGroup);
		}

		/// <summary>
		/// The post of a chart: its picture as the chart draws it, with a message naming the instrument, the
		/// time frame and the orders shown.
		/// </summary>
		SocialNetworkPost IPostCreator.GetPostForChart(IChart chart, IList<ITradingOrder> orders, bool drawWatermark, bool? forChartGroup)
		{
			// A null chart fails at once with an ArgumentNullException carrying the resource
			// message, before any post exists.
			if (chart == null)
				throw new ArgumentNullException(nameof(chart), Properties.Resources.Str_NoChartForGeneratePost);
			// The lambda defers drawing: nothing is rendered here, and each call of the post's
			// ImageGetter draws the chart anew with the watermark setting captured now. A null
			// HistoryRequest gives no time frame in the text.
			return CreatePostWithImage(null, null, orders, chart.Instrument, chart.HistoryRequest?.TimeFrame, null, false, () => chart.Draw2Image(drawWatermark, false));
		}

		SocialNetworkPost IPostCreator.GetPostForTrade(ITradingTrade trade)
		{
			return GetPostForTrade(null, trade);
		}

		SocialNetworkPost IPostCreator.GetPostForShare(IChart chart, ChartTradeSharingAction postType, bool? forChartGroup)
		{
			return GetPostForShare(null, chart, postType, forChartGroup);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private Image GetPriceSummaryImageWithTradeInfo(ITradingTrade tradingTrade)
		{
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private SocialNetworkPost CreatePostWithImage(ISocialNetwork network, ITradingTrade trade, IList<ITradingOrder> orders, IInstrument instrument, ITimeFrame timeFrame, IAtPlusPlusStrategy strategy, bool entity, Func<Image> imageFactory)
		{
			// The factory is stored, not called, so a failing draw surfaces only where the
			// ImageGetter is invoked.
			var draft = CreateMessageDraft(network, trade, orders, instrument, timeFrame, strategy, entity);
			return new SocialNetworkPost { Message = draft.Message, Tag = draft.Tag, ImageGetter = imageFactory };
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private SocialNetworkMessageDraft CreateMessageDraft(ISocialNetwork network, ITradingTrade trade, IList<ITradingOrder> orders, IInstrument instrument, ITimeFrame timeFrame, IAtPlusPlusStrategy strategy, bool entity)
		{
			// Markdown is used only when a network is given and reports SupportedMarkDown; with a
			// null network the text is plain.
			var text = CreateMessageText(trade, orders, instrument, timeFrame, network != null && network.SupportedMarkDown, null);
			// Tag is TagSymbol followed by the symbol, or null when there is no instrument.
			return new SocialNetworkMessageDraft(text.ToString(), instrument == null ? null : SocialNetworkPost.TagSymbol + instrument.Symbol);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private StringBuilder CreateMessageText(ITradingTrade tradingTrade, IList<ITradingOrder> orders, IInstrument instrument, ITimeFrame timeFrame, bool messageFormatMarkdown, string endPoint)
		{
			var text = new StringBuilder();
			// With symbol ABC, Markdown on, a time frame printing as M5 and one order of type Buy,
			// quantity 2, price 10, the text is **ABC** M5, a line break, then Buy 2 @ 10.
			if (instrument != null)
				text.Append(messageFormatMarkdown ? "**" + instrument.Symbol + "**" : instrument.Symbol);
			if (timeFrame != null)
				text.Append(text.Length > 0 ? " " : string.Empty).Append(timeFrame);
			// A null order list counts as empty; each order starts on its own line.
			foreach (var order in orders ?? new ITradingOrder[0])
				text.AppendLine().Append(order.Type).Append(' ').Append(order.Quantity).Append(" @ ").Append(order.Price);
			// A non-empty endPoint ends the text on its own line; CreateMessageDraft passes null,
			// so chart posts never get one.
			if (!string.IsNullOrEmpty(endPoint))
				text.AppendLine().Append(endPoint);
			return text;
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
