namespace ValbeZa.Custom.Indicators
{
	#region Using declarations
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Xml.Serialization;
	using ValbeZa.API;
	using ValbeZa.Helper;
	using ValbeZa.Plugins;
	using ValbeZa.Plugins.Attributes;
	using ValbeZa.Custom;
	using ValbeZa.Plugins.Instruments;
	using System.Threading.Tasks;
	#endregion

	/// <summary>
	/// Output real-time values for visible Options in Chart
	/// </summary>
	[Description("Output real-time values for visible Options in Chart")]
	public class OptionChartData : OptionMultiSeriesSelectorBase
	{
		/// <summary>
		/// A shared static format that lays text out right to left. It is used when the data is
		/// drawn on the right-hand side of the chart.
		/// </summary>
		private static readonly StringFormat STR_FRMT_DSPL_RGHT = new StringFormat(StringFormatFlags.DirectionRightToLeft);
		private static readonly StringFormat STR_FRMT_DSPL_LFT = new StringFormat();

		private IOptionsChain optionChain;
		private Point textPositionStart;

		private bool mergeRows;
		private double gap;
		private double fontMultiplier;

		private Color strikeColor;
		private Color callsColor;
		private Color putsColor;

		private OptionChartDataDirectionEnum direction;
		private OptionType optionType;
		private double strike;

		/// <summary>
		/// False lets the base selector work with more than one instrument, such as the options of
		/// the chart's underlying.
		/// </summary>
		protected override bool SingleInstrument { get { return false; } }

		#region Initializing 
		
		/// <summary>
		/// Text on the price panel; the option type is picked in the selector (the full chain by
		/// default), the colours fall back to the option indicators' own.
		/// </summary>
		protected override void OnInit()
		{
			bool onRestart = SelectorValues.ContainsKey(Strings.OptionType);
			if (!onRestart)
				AddSelectorValue(Strings.OptionType, OptionType.NotSet, "Full chain of options");
			base.OnInit();
			IsOverlay = true;
			InitOptionType(onRestart);
			if (strikeColor.IsEmpty) strikeColor = Color.Gray;
			if (callsColor.IsEmpty) callsColor = CallsDefaultColor;
			if (putsColor.IsEmpty) putsColor = PutsDefaultColor;
			mergeRows = true;
			gap = 4;
			fontMultiplier = 1;
		}

		/// <summary>
		/// On a restart the selector entries are already registered, so only the current selection
		/// is read back.
		/// </summary>
		private void InitOptionType(bool onRestart)
		{
			if (!onRestart)
			{
				// One array is reused for every entry. Each pass overwrites both slots before the
				// label is formatted.
				var args = new object[] { OptionType.NotSet, "Full chain of options" };
				foreach (OptionType t in Enum.GetValues(typeof(OptionType)))
				{
					// The NotSet entry is skipped, so it is not listed with the other option
					// types.
					if (t == OptionType.NotSet)
						continue;

					args[0] = t;
					args[1] = t.GetEnumDescription();

					// The label reads "value - description", and the enum value itself is stored
					// as the selector value.
					AddSelectorValue(Strings.OptionType, t, "{0} - {1}".F(args));
				}
			}

			// The cast assumes the stored selector value is an OptionType, as registered above.
			OptionType = (OptionType)SelectorValues[Strings.OptionType];
		}



		#endregion Initializing

		#region Events

		/// <summary>
		/// Reloads the chain after a feed connects, so the data comes back after a reconnect. As an
		/// async void handler, its exceptions do not reach the feed that raised the event.
		/// </summary>
		private async void OnDatafeedConnected(object sender, DatafeedConnectedEventArgs args)
		{
			await LoadOptionChainAsync();
		}

		protected override async void OnStart()
		{
			// Every registered feed is hooked, because any of them may serve the chart's
			// instrument. A restart (new bars) hooks them once again, so the earlier hook goes first.
			foreach (var f in DatafeedConnectedService.RegisteredFeeds)
			{
				f.Connected -= OnDatafeedConnected;
				f.Connected += OnDatafeedConnected;
			}

			await LoadOptionChainAsync();
		}

		public override void Dispose()
		{
			foreach (var f in DatafeedConnectedService.RegisteredFeeds)
				f.Connected -= OnDatafeedConnected;
			base.Dispose();
		}

		#endregion Events

		/// <summary>
		/// On the price panel: the chosen strike's line, and beside each strike in view the data of
		/// its call and put, on the left or the right of the chart.
		/// </summary>
		public override void OnPaint(Graphics graphics, Rectangle bounds, double min, double max, bool isPricePanel)
		{
			if (!isPricePanel || optionChain == null)
				return;
			visibleMin = min;
			visibleMax = max;
			DrawStrike(min, max);
			DrawItems(graphics);
		}

		/// <summary>
		/// The price range in view at the last paint.
		/// </summary>
		private double visibleMin, visibleMax;

		private async Task LoadOptionChainAsync()
		{
			// With no instrument the request is skipped, and optionChain keeps its previous value,
			// which may be null.
			if (Bars.Instrument != null)
				optionChain = await Bars.Instrument.OptionsProvider.GetOptionChainAsync(true);
		}

		#region Painting
		/// <summary>
		/// A line at the chosen strike while it is in view.
		/// </summary>
		private void DrawStrike(double min, double max)
		{
			if (strike > 0 && strike >= min && strike <= max)
				AddChartHorizontalLine("OptionChartDataStrike", strike, strikeColor, false);
			else
				RemoveChartDrawing("OptionChartDataStrike");
		}

		private void DrawItems(Graphics g)
		{
			RectangleF bounds = g.VisibleClipBounds;
			bool right = direction == OptionChartDataDirectionEnum.Right;
			StringFormat format = right ? STR_FRMT_DSPL_RGHT : STR_FRMT_DSPL_LFT;
			float x = right ? bounds.Right - (float)gap : bounds.Left + (float)gap;
			Font baseFont = Chart.Font ?? SystemFonts.DefaultFont;
			using (Font font = new Font(baseFont.FontFamily, (float)(baseFont.Size * fontMultiplier)))
			using (SolidBrush callBrush = new SolidBrush(callsColor))
			using (SolidBrush putBrush = new SolidBrush(putsColor))
			{
				float lineHeight = font.GetHeight(g);
				textPositionStart = new Point((int)x, (int)bounds.Top);
				foreach (var item in GetItems())
				{
					float y = Chart.GetYByValue(this, item.Item1.Strike) - lineHeight / 2;
					if (mergeRows)
					{
						string text = item.Item1.Strike + "  " + string.Join("  ", new[] { item.Item2, item.Item3 }.Where(t => t != null));
						g.DrawString(text, font, optionType == OptionType.Put ? putBrush : callBrush, x, y, format);
						continue;
					}
					if (item.Item2 != null)
						g.DrawString(item.Item2, font, callBrush, x, y - lineHeight / 2, format);
					if (item.Item3 != null)
						g.DrawString(item.Item3, font, putBrush, x, y + lineHeight / 2, format);
				}
			}
		}

		/// <summary>
		/// "C" or "P", then the bid, ask and last of the option's latest quote, as its settings
		/// show them; null for a missing side.
		/// </summary>
		private string GetItemData(ICallPutOptionPair cpOption, bool isPut)
		{
			IInstrument option = isPut ? cpOption.PutOption : cpOption.CallOption;
			if (option == null)
				return null;
			Level1Quote quote = Core != null && Core.RealtimeManager != null ? Core.RealtimeManager.GetLastQuote(option) : null;
			var parts = new List<string> { isPut ? "P" : "C" };
			if (quote == null)
				parts.Add("-");
			else
			{
				if (ShowBid) parts.Add("B " + quote.BidPrice);
				if (ShowAsk) parts.Add("A " + quote.AskPrice);
				if (ShowLast) parts.Add("L " + quote.LastPrice);
			}
			return string.Join(" ", parts);
		}

		private List<ICallPutOptionPair> GetItemsToRender()
		{
			var items = new List<ICallPutOptionPair>();
			foreach (var option in GetItemsByDirection())
			{
				if (SuitableByStrikeAndDirection(option))
					items.Add(option);
			}
			return items;
		}

		private List<Tuple<ICallPutOptionPair, string, string>> GetItems ()
		{
			var items = new List<Tuple<ICallPutOptionPair, string, string>>();
			foreach (var option in GetItemsToRender())
			{
				items.Add(Tuple.Create(option,
					optionType == OptionType.Put ? null : GetItemData(option, false),
					optionType == OptionType.Call ? null : GetItemData(option, true)));
			}
			return items;
		}
		#endregion Painting

		#region Functions

		/// <summary>
		/// A strike in view that has the option type chosen (either, for the full chain).
		/// </summary>
		private bool SuitableByStrikeAndDirection(ICallPutOptionPair option)
		{
			if (option == null || option.Strike < visibleMin || option.Strike > visibleMax)
				return false;
			switch (optionType)
			{
				case OptionType.Call:
					return option.CallOption != null;
				case OptionType.Put:
					return option.PutOption != null;
				default:
					return option.CallOption != null || option.PutOption != null;
			}
		}

		/// <summary>
		/// The pairs of the nearest expiry still to come (else the chain's master expiry), by
		/// strike: rising when shown on the left, falling on the right.
		/// </summary>
		private IEnumerable<ICallPutOptionPair> GetItemsByDirection()
		{
			if (optionChain == null || optionChain.Options == null || optionChain.Options.Count == 0)
				return new ICallPutOptionPair[0];
			DateTime now = Bars != null && Bars.Count > 0 ? Bars.GetTime(Bars.Count - 1) : DateTime.Now;
			DateTime expiry = optionChain.Options.Keys.Where(d => d >= now.Date).DefaultIfEmpty(optionChain.MasterExpiry).Min();
			IList<ICallPutOptionPair> pairs;
			if (!optionChain.Options.TryGetValue(expiry, out pairs) || pairs == null)
				return new ICallPutOptionPair[0];
			return direction == OptionChartDataDirectionEnum.Right
				? pairs.Where(p => p != null).OrderByDescending(p => p.Strike)
				: pairs.Where(p => p != null).OrderBy(p => p.Strike);
		}

		#endregion Functions

		#region Property movement

		private void p_MouseDown(object sender, EventArgs e)
		{
		}

		private void p_MouseMove(object sender, MouseEventArgs e)
		{
		}

		private void p_MouseUp(object sender, MouseEventArgs e)
		{
		}

		private void p_MouseClick(object sender, MouseEventArgs e)
		{
		}
		#endregion Property movement

		#region Properties
		[Browsable(false)]
		public string PutsColorSerialize
		{
			get
			{
				return ColorTranslator.ToHtml(PutsColor);
			}
			set
			{
				// Colours are persisted as HTML colour strings, because the Color properties are
				// marked XmlIgnore. FromHtml throws on a string it cannot parse.
				PutsColor = ColorTranslator.FromHtml(value);
			}
		}

		[DisplayName("Puts Color")]
		[CategoryVisual]
		[XmlIgnore]
		[Description("Color of Strike Line")]
		public Color PutsColor
		{
			get { return putsColor; }
			set { 
				putsColor = value;
			}
		}

		[Browsable(false)]
		public string CallsColorSerialize
		{
			get
			{
				return ColorTranslator.ToHtml(CallsColor);
			}
			set
			{
				CallsColor = ColorTranslator.FromHtml(value);
			}
		}

		[CategoryVisual]
		[XmlIgnore]
		[DisplayName("Calls Color")]
		[Description("Color of Strike Line")]
		public Color CallsColor
		{
			get { return callsColor; }
			set { 
				callsColor = value;
			}
		}

		[Browsable(false)]
		public string StrikeColorSerialize
		{
			get
			{
				return ColorTranslator.ToHtml(StrikeColor);
			}
			set
			{
				StrikeColor = ColorTranslator.FromHtml(value);
			}
		}

		[CategoryVisual]
		[DisplayName("Strike Color")]
		[Description("Color of Strike Line")]
		[XmlIgnore]
		public Color StrikeColor
		{
			get { return strikeColor; }
			set { 
				strikeColor = value;
			}
		}

		[Description("Set direction in Chart (Left or Right)")]
		[CategoryVisual]
		[DisplayName("Display direction")]
		public OptionChartDataDirectionEnum Direction
		{
			get { return direction; }
			set { 
				direction = value;
			}
		}

		/// <summary>
		/// Not persisted or shown in the grid. The value comes from the option type selector in
		/// InitOptionType.
		/// </summary>
		[XmlIgnore]
		[Browsable (false)]
		public OptionType OptionType
		{
			get { return optionType; }
			set
			{
				optionType = value;
			}
		}
		[XmlIgnore]
		[Browsable(false)]
		public double Strike
		{
			get { return strike; }
			set { strike = value; }
		}

		#endregion Properties
	}
}
