/*
 * Shows an option as a trader bar whose vertical position is its strike, with a header row where a
 * click picks another strike or expiry. The constructor reads strike, expiry and type from the
 * option, then SubscribeOptions fills StrikesPerExpiry from an IqFeed connector. Paint places the
 * bar at the strike. Price changes from the base class go to ChangeStrikePrice, which lays out the
 * header areas, maps the mouse X to a strike or expiry, then has the Adjuster regroup before a
 * repaint and chart sync. Contracts and cost price come from the Adjuster's group.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DRASALIA.PanelObjects;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Instruments;
using ValbeZa.Helper;

namespace DRASALIA
{
	/// <summary>
	/// Originates from a ChartTraderBar and builds upon it
	/// This on opts to display different options properties
	/// 
	/// Only IQConnect is currently supported
	/// </summary>
	public sealed class ChartOptiofenneTiaBar : ChartTraderBar, IChartImpositionObject
	{
	    /// <summary>
	    /// Each read calls Adjust with false, so Paint, which reads this twice, adjusts twice per
	    /// paint.
	    /// </summary>
	    public ImpositionObjectsGroup ImpositionObjectsGroup => Adjuster.Adjust(this, false);
	    public ImpositionObjectsAdjuster Adjuster { get; }
	    /// <summary>
	    /// Maps each expiry to its strikes in ascending order without duplicates; it stays empty
	    /// when SubscribeOptions skips the instrument.
	    /// </summary>
	    public Dictionary<DateTime, SortedSet<double>> StrikesPerExpiry { get; set; } = new Dictionary<DateTime, SortedSet<double>>();
		public IInstrument OptionInstrument { get; private set; }
		public OptionType OptionType { get; set; }
		public DateTime OptionExpiry { get; set; }
		public double OptionStrike { get; set; }
		public bool IsOption => true;

		private readonly OptionType[] _availableOptionTypes = { OptionType.Call, OptionType.Put };
		private readonly IInstrument _instrument;
		private readonly IChart _chart;
		/// <summary>
		/// The imposition price of this object is its strike, not a market price.
		/// </summary>
		double IChartImpositionObject.Price
		{
		    get { return OptionStrike; }
		}

	    private Rectangle leftArea, topArea,bottomArea, centerArea, rightArea;
        private DrawingLine horizontalStrikeLine;

	    /// <summary>
	    /// Rebuilt on every read: all expiries' strikes with duplicates removed, ordered expiry by
	    /// expiry rather than sorted overall.
	    /// </summary>
	    private List<double> AvailableStrikes => StrikesPerExpiry.SelectMany(x => x.Value).Distinct().ToList();
	    /// <summary>
	    /// In the dictionary's key order, not sorted by date; the expiry click in ChangeStrikePrice
	    /// indexes into this list.
	    /// </summary>
	    private List<DateTime> AvailableExpiryies => StrikesPerExpiry.Keys.ToList();

	    private Rectangle strikeDrawingArea; 
	    private Rectangle expiryDrawingArea;

	    double leftStrike;
	    double totalDrawingArea;

		#region Constructors

		public ChartOptiofenneTiaBar(IChart chart, IInstrument originalOption, ImpositionObjectsAdjuster adjuster) : base(chart, originalOption)
		{
			// The strike is the text after the display name's last dot, parsed as a whole number;
			// text that is not an integer throws FormatException.
			string optionStrikeString = originalOption.DisplayName.Split('.').Last();
			OptionStrike = Convert.ToInt32(optionStrikeString);
			OptionExpiry = originalOption.Expiry;
			OptionType = originalOption.OptionDetails.OptionType;

		    _chart = chart;
            Adjuster = adjuster;

            _instrument = DataCache.Instance.GetInstrumentByFullName(adjuster.InitialInstrument.MasterInstrument.Name + "." + originalOption.InstrumentType, adjuster.InitialInstrument.MasterInstrument.PrimaryExchange);

		    // Must run after the option fields are set; if the connector is not IqFeed or the
		    // instrument is not an option, StrikesPerExpiry stays empty.
		    SubscribeOptions(originalOption);
		}
		#endregion Constructors

		#region ObjectType

		/// <summary>
		/// Reports the base ChartTraderBar type rather than this class.
		/// </summary>
		public override Type ObjectType => typeof (ChartTraderBar);

		#endregion ObjectType
        /// <summary>
        /// Returns the strike price closest to the drawing's Y coordinate.
        /// </summary>
        internal double GetDrawingStrike(ChartPanel pnl)
	    {
	        // Y already holds the panel coordinate set by Paint and is converted back into a price
	        // with the same scale that Paint uses to build Y from OptionStrike.
	        float y = (float)Y;

	        double price = pnl.ValueHeight - ((y - pnl.TopMargin - pnl.InnerTopMargin) / pnl.InnerHeight) * pnl.ValueHeight + pnl.MinYValue;
            
	        // Starting at double.MaxValue lets the first strike win; with no strikes the result
	        // stays double.MaxValue, and on a tie the earlier strike is kept.
	        double closest = double.MaxValue;

            foreach (var val in AvailableStrikes)
	        {
	            if (Math.Abs(price - val) < Math.Abs(price - closest))
	            {
	                closest = val;
	            }

	        }

	        return closest;
        }

        internal double GetPrice (ChartPanel pnl)
        { 
           return base.GetPrice(pnl); 

        }


        private void ChangeValuesToDataCache()
	    {
	    }


		#region Paint

		public override void Paint(ChartPanel pnl, PaintEventArgs e)
		{
		    if (ptDrawLimit.IsEmpty)
		    {
		        Adjuster.Adjust(this, true); //For the first time
		    }
		    base.Paint(pnl, e);
		    // Y is the inverse of the price formula in GetDrawingStrike. For example, with
		    // ValueHeight 100, MinYValue 50, InnerHeight 200, OptionStrike 60 and zero margins, Y
		    // is 200 - 20 + 0 = 180.
		    Y = pnl.InnerHeight - ((OptionStrike - pnl.MinYValue) * pnl.InnerHeight / pnl.ValueHeight) + pnl.InnerTopMargin + pnl.TopMargin;
		    // Contracts and cost price are taken from the adjusted group on every paint.
		    Contracts = ImpositionObjectsGroup.Contracts;
		    CostPrice = ImpositionObjectsGroup.Price;
		}

		/// <summary>
		/// The value and bChanging arguments are not read; the mouse position alone decides the new
		/// strike or expiry.
		/// </summary>
		protected override void ChangePrice(ChartPanel pnl, double value, bool bChanging)
		{
		    ChangeStrikePrice(pnl, value, bChanging);
		}
        
		/// <summary>
		/// Left empty, so no limit price text is drawn for this bar.
		/// </summary>
		protected override void DrawLimitPrice(Graphics g, Brush textBrush, StringFormat stringFormat)
		{
		}


        public override bool MouseTest(ChartPanel spnl, ChartPanel dpnl, int x, int y, MouseOperation mop)
        {
           return true;
        }

        public override ProjectionRectangle GetBounds(ChartPanel pnl, bool forScale = false)
        {
           return null;
        }


        /// <summary>
        /// Sets the up control boxes that allow for changing the specific Option (Strike, Expiry, Call/Put)
        /// left to right representing Type/Strike/Expiry/Close View
        /// </summary>
        /// <param name="pnl">Chart Panel</param>
        private void SetupHeaderDrawingAreas(ChartPanel pnl)
        {
            // Integer division gives how many boxes fit across the panel. For example, width 800
            // and box 50 give 16: 10 strikes get 500 px, 40 strikes (over 32) get 150 px, 20
            // strikes get 800 px.
            int availableStrikeCount = pnl.ChartPanelWidth / TraderReferenceRectangle.Width;

            if(AvailableStrikes.Count < availableStrikeCount)
            { 
                strikeDrawingArea = new Rectangle(0, 10, TraderReferenceRectangle.Width * AvailableStrikes.Count, TraderReferenceRectangle.Height);
            }
            else if(AvailableStrikes.Count > availableStrikeCount * 2)
            {
                strikeDrawingArea = new Rectangle(0, 10, 3 * TraderReferenceRectangle.Width, TraderReferenceRectangle.Height);
            }
            else 
            {
                strikeDrawingArea = new Rectangle(0, 10, availableStrikeCount * TraderReferenceRectangle.Width, TraderReferenceRectangle.Height);
            }

            // The expiry area starts 15 px right of the strike area, one box per expiry, on the
            // same row.
            expiryDrawingArea = new Rectangle(strikeDrawingArea.Width + 15, 10, TraderReferenceRectangle.Width * AvailableExpiryies.Count, TraderReferenceRectangle.Height);
        }



		private void ChangeStrikePrice(ChartPanel pnl, double value, bool bChanging)
		{
		    SetupHeaderDrawingAreas(pnl);
            //Strike
		    if (strikeDrawingArea.Contains(pnl._ptMouse))
		    {
                
		        progressEvaluate(sender: pnl);

		        var heightDifferenceToArea = (pnl._ptMouse.X - strikeDrawingArea.X);
		        SortedSet<double> expiryStrikes;
		        // Uses the current expiry's strikes when it is a key, otherwise all strikes; the
		        // area was sized from all strikes, so the counts can differ.
		        var strikes = StrikesPerExpiry.TryGetValue(OptionExpiry, out expiryStrikes) ? expiryStrikes.ToList() : AvailableStrikes;
		        // Maps the X offset proportionally to an index. For example, width 500, 10 strikes
		        // and offset 260 give 5.2, truncated to 5, the sixth lowest strike.
		        var relativePosition = (double) heightDifferenceToArea / strikeDrawingArea.Width * strikes.Count();
                pnl.Cursor = Cursors.Hand;

		        // An index past the end, or an empty list, yields 0 through FirstOrDefault.
		        OptionStrike = strikes.OrderBy(x => x).Skip((int)relativePosition).Take(1).FirstOrDefault();
		        Adjuster.Adjust(this, false);
		        Chart.WaitForRepaint = true;
		        Chart.Invalidate(false);

                ChartObjectsSynchronizer.Sync(Chart);
		    }
            
            //Expiry
            if (expiryDrawingArea.Contains(pnl._ptMouse))
            {

                // The two areas do not overlap, so a click acts on at most one of these branches.
                progressEvaluate(sender: pnl);
                var heightDifferenceToArea = (pnl._ptMouse.X - expiryDrawingArea.X);
                var relativePosition = (double)heightDifferenceToArea / expiryDrawingArea.Width * AvailableExpiryies.Count();
                pnl.Cursor = Cursors.Hand;

                // An index past the end gives default(DateTime), which is not a key, so the next
                // strike click falls back to all strikes.
                OptionExpiry = AvailableExpiryies.Skip((int)relativePosition).Take(1).FirstOrDefault();
                Adjuster.Adjust(this, false);
                Chart.WaitForRepaint = true;
                Chart.Invalidate(false);

                ChartObjectsSynchronizer.Sync(Chart);
            }
		}
		#endregion Paint

		#region ControlMethods

        /// <summary>
        /// Widens the panel's zoom range to include the value under the mouse Y; it never narrows
        /// it.
        /// </summary>
        private void progressEvaluate(ChartPanel sender)
        {
            var h = sender.GetValueFromY(sender._ptMouse.Y);

            if (h < sender.ChartPanelZoomMin)
                sender.ChartPanelZoomMin = h;

            if (h > sender.ChartPanelZoomMax)
                sender.ChartPanelZoomMax = h;
        }

        private void ClosePosition(ChartPanel pnl)
		{
		    ImpositionObjectsGroup.ClosePosition();
		}

        /// <summary>
        /// The option type argument is not read; only Update runs.
        /// </summary>
        private void ChangeOptionType(ChartPanel pnl, OptionType optionType)
		{
		    Update();
		}
		#endregion ControlMethods

		#region AutoUpdate

		public void SubscribeOptions(IInstrument instrument) 
		{
			var connector = instrument.Connector;

			// Other connectors or non-option instruments leave StrikesPerExpiry as it was.
			if (connector is IqFeedConnector && instrument.InstrumentType == InstrumentType.Option)
			{

				var result = ((IqFeedConnector)connector).P3Dim(instrument).Where(x=> x.SeriesName == " Expiry Date") //get all possible options
					.Where(y=> _availableOptionTypes.Contains(y.OptionDetails.OptionType)) //filter puts/calls
					.Where(z => z.IsValidOptionStrike(instrument.MasterInstrument.Currency)) //Filter Invalid Strikes
					.Where(a => a.Expiry >= DateTime.Now.Date) //filter past options
					.Where(b => b.Symbol.ToLower().Contains(instrument.MasterInstrument.Symbol.ToLower())) //filer by Root symbol
					.Where(c => c.DisplayName != instrument.Symbol).ToList(); //remove same option



				// Replaced, not merged, so strikes from an earlier call are dropped.
				StrikesPerExpiry = new Dictionary<DateTime, SortedSet<double>>();
				foreach (var opt in result)
				{
					// Parsed from the display name like the constructor's strike, but as a double;
					// the SortedSet drops a strike repeated for the same expiry.
					var currentStrike = Convert.ToDouble(opt.DisplayName.Split('.').LastOrDefault());
					var expiry = opt.Expiry;
					if (StrikesPerExpiry.ContainsKey(expiry))
					{
						StrikesPerExpiry[expiry].Add(currentStrike);
					}
					else
					{
						StrikesPerExpiry.Add(expiry, new SortedSet<double> {currentStrike});
					}
				}
			}
		}


		#endregion AutoUpdate

		#region IDisposable

		public override void Dispose()
		{
			base.Dispose();
		}
		#endregion IDisposable
	}
}
