namespace ValbeZa.Custom.Indicators
{
	#region Using declarations
	using System;
	using System.Collections.Generic;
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
		
		protected override void OnInit()
		{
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
			// instrument.
			foreach (var f in DatafeedConnectedService.RegisteredFeeds)
				f.Connected += OnDatafeedConnected;

			await LoadOptionChainAsync();
		}

		public override void Dispose()
		{
			foreach (var f in DatafeedConnectedService.RegisteredFeeds)
				f.Connected -= OnDatafeedConnected;
			base.Dispose();
		}

		#endregion Events

		public override void OnPaint(Graphics graphics, Rectangle bounds, double min, double max, bool isPricePanel)
		{
		}

		private async Task LoadOptionChainAsync()
		{
			// With no instrument the request is skipped, and optionChain keeps its previous value,
			// which may be null.
			if (Bars.Instrument != null)
				optionChain = await Bars.Instrument.OptionsProvider.GetOptionChainAsync(true);
		}

		#region Painting
		private void DrawStrike(double min, double max)
		{
		}

		private void DrawItems(Graphics g)
		{
		}

		private string GetItemData(ICallPutOptionPair cpOption, bool isPut)
		{
			return null;
		}

		private List<ICallPutOptionPair> GetItemsToRender()
		{
			return null;
		}

		private List<Tuple<ICallPutOptionPair, string, string>> GetItems ()
		{
			return null;
		}
		#endregion Painting

		#region Functions

		private bool SuitableByStrikeAndDirection(ICallPutOptionPair option)
		{
			return true;
		}

		private IEnumerable<ICallPutOptionPair> GetItemsByDirection()
		{
			return null;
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
