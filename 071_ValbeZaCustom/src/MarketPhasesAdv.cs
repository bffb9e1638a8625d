/*
 * Declares a licensed market-phase indicator with a trend size, Phase 4 and Phase 5 levels and a
 * bottom-left or bottom-right location choice. Every parameter getter returns a fixed 0 and every
 * setter discards its value, so the chart and Signal Builder always see zeros. OnInit, OnStart,
 * OnDispose, OnCalculate and OnPaint have empty bodies. Both Check overloads return 0, and
 * FormatPrice4Marker returns null. The one active rule is IsReleased, which gives the base class a
 * predicate requiring the license to be activated online.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Enum for P123 Location
    /// </summary>
    public enum MarketPhasesAdvLocationEnum
    {
        BottomLeft,
        BottomRight
	}

    [Description("Market phases analyser V6.2 Adv")]
    public class MarketPhasesAdv : LicensedIndicatorBase
    {
		#region Variables
		
		/// <summary>
		/// The getter always returns 0 and the setter ignores its argument, so a value the user
		/// enters is never kept; defaultTrendSize is not read here.
		/// </summary>
		[Description("TrendSize:  0=biggest Trend, 3=smallest Trend\nFor use in Signal Builder only.")]
		[InputParameter]
		[DisplayName("\t01. TrendSize")]
		public int TrendSize { get { return 0; } set { } }
        
        #region Phase 4
	
		/// <summary>
		/// Like TrendSize, this reads 0 whatever is assigned, rather than the 0.2 default declared
		/// below.
		/// </summary>
		[Description("The correction has to take at least this distance to get Phase 4. Value needs to be between 0 and 1 (0.5 = 50 %)\nFor use in Chart AND Signal Builder.")]
	    [InputParameter]
		[DisplayName("\t02. Phase4Level")]
	    public double Phase4Level { get { return 0; } set { } }
		
		#endregion
		
		#region Phase 5
	
		[Description("The correction has to take at least this distance to get Phase 5. Value needs to be between 0 and 1 (0.5 = 50 %)\nFor use in Chart AND Signal Builder.")]
	    [InputParameter]
		[DisplayName("\t03. Phase5Level")]
	    public double Phase5Level { get { return 0; } set { } }
		
		#endregion
	
		/// <summary>
		/// The public constants let other code read the defaults, and the instance fields start
		/// from them; no property returns these fields.
		/// </summary>
		int defaultTrendSize = 0;
		public const double DefaultPhase4Level = 0.2;
		double defaultPhase4Level = DefaultPhase4Level;
		public const double DefaultPhase5Level = 0.5;
		double defaultPhase5Level = DefaultPhase5Level;
		
		MarketPhasesAdvLocationEnum location;
        
		private static readonly string[] trendNames = new[] { Resources.Str_MarketPhases_TrendNames_Big, Resources.Str_MarketPhases_TrendNames_Middle, Resources.Str_MarketPhases_TrendNames_Small, Resources.Str_MarketPhases_TrendNames_Smallest };

		private static readonly string sTitleTrend = Resources.Str_MarketPhases_TrendTitle;
        private static readonly string sTitlePhase = Resources.Str_MarketPhases_PhaseTitle;
        
		/// <summary>
		/// One slot per trend size, from index 0 (biggest) to 3 (smallest), the same order as
		/// trendNames. The array references are readonly but their elements are not.
		/// </summary>
		readonly double[] trendStartValue = new double[4] { 0, 0, 0, 0 };
		readonly sbyte[] trend = new sbyte[4] { 0, 0, 0, 0 };

		private PaintTools paintTools;
		private bool paintToolsCreated;

		#endregion

		/// <summary>
		/// Always returns null, so a caller must not dereference the result; it does not touch
		/// paintTools or paintToolsCreated.
		/// </summary>
		private PaintTools Tools
		{
			get { return null; }
		}

        protected override void OnInit()
        {
            
        }

		/// <summary>
		/// Checks whether the current Indicator is an Indicator and of an release state.
		/// </summary>
		public override bool IsReleased() { return IsReleased(lv => lv.IsLicenseOnlineActivated); }
		
		protected override void OnStart()
		{
            
		}
		
		/// <summary>
		/// Called when indicator is about to get disposed.
		/// </summary>
		protected override void OnDispose()
		{
            
		}

        protected override void OnCalculate()
        {

        }
		
		#region Setting values for the right trval of four
		
		/// <summary>
		/// Returns 0 for any trend number; the argument is not checked against the 0 to 3 range.
		/// </summary>
		private double Check(int trendNo)
       	{
			return 0;
       	}
       	
       	/// <summary>
       	/// Returns 0 whatever the candle flags and prices passed in.
       	/// </summary>
       	private double Check(bool isGreenCandle,bool isGreenCandle1, bool isRedCandle, bool isRedCandle1, double barOpen, double barClose)
       	{
       		return 0;
       	}
       	
		#endregion

        public override void OnPaint(System.Drawing.Graphics graphics, Rectangle bounds, double min, double max)
        {
        }
        
        protected override string FormatPrice4Marker(double price, double max, double min)
        {
            return null;
        }

        /// <summary>
        /// Bundles the drawing objects and title strings for the table. StringFormat, SolidBrush,
        /// Pen and Font implement IDisposable.
        /// </summary>
        private class PaintTools
        {
            public StringFormat Format;
            public SolidBrush DefaultBrush;
            public Pen DefaultPen;
            public Font TitleFont;
            public Font TextFont;
            public Font SmallFont;
            public string NameTitle;
            public string PhaseTitle;
            public string TrendTitle;
        }
    }
}
