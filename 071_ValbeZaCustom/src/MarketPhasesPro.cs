/*
 * Declares the Pro variant of the licensed market-phase indicator. Besides trend size and the
 * Phase 4 and 5 levels, it adds P2 validation, P2 and P3 distances, a P3 breakage distance, trend
 * breaking on a counter signal, a High/Low-or-Close choice and a table location. Every setter
 * ignores its argument. P2ValidationMethod, P123CalculateOn and Location return backing fields
 * that keep their initial values, and the other getters return constant 0 or true. The lifecycle
 * overrides have empty bodies, both Check overloads return 0 and FormatPrice4Marker returns null.
 * IsReleased gives the base class a predicate requiring online license activation.
 */
using System;
using System.Linq;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

using ValbeZa.API;
using ValbeZa.Custom;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;
using ValbeZa.Helper;

namespace ValbeZa.Custom
{
    /// <summary>
    /// Enum for P123 Location
    /// </summary>
    public enum MarketPhasesProLocationEnum
    {
        BottomLeft,
        BottomRight
    }

	[Description("Market phases analyser V6.2 Pro")]
    public class MarketPhasesPro : LicensedIndicatorBase
    {
        #region Variables

        /// <summary>
        /// Always reads 0, the biggest trend; assigned values are dropped, and defaultTrendSize
        /// below is not consulted.
        /// </summary>
        [InputParameter]
        [DisplayName("\t01. TrendSize")]
        [Description("TrendSize:  0=biggest Trend, 3=smallest Trend\nFor use in Signal Builder only.")]
        public int TrendSize { get { return 0; } set { } }

        int defaultTrendSize = 0;

        #region Phase 4

        /// <summary>
        /// Reads 0, not DefaultPhase4Level; Phase5Level behaves the same way with its 0.5 default.
        /// </summary>
        [InputParameter]
        [DisplayName("\t02. Phase4Level")]
        [Description("The correction has to take at least this distance to get Phase 4. Value needs to be between 0 and 1 (0.5 = 50 %)\nFor use in Chart AND Signal Builder.")]
        public double Phase4Level { get { return 0; } set { } }

        public const double DefaultPhase4Level = 0.2;

        double defaultPhase4Level = DefaultPhase4Level;

        #endregion

        #region Phase 5

        [InputParameter]
        [DisplayName("\t03. Phase5Level")]
        [Description("The correction has to take at least this distance to get Phase 5. Value needs to be between 0 and 1 (0.5 = 50 %)\nFor use in Chart AND Signal Builder.")]
        public double Phase5Level { get { return 0; } set { } }

        public const double DefaultPhase5Level = 0.5;

        double defaultPhase5Level = DefaultPhase5Level;

        #endregion

        #region P2ValidationMethod

        /// <summary>
        /// Returns p2validationMethod, which nothing in this class assigns, so it stays at the
        /// enum's default, the member whose value is 0.
        /// </summary>
        [InputParameter]
        [DisplayName("\t04. P2 - Validation Method")]
        [Description("Method that is used to validate a new P2.\nFor use in Chart AND Signal Builder.")]
        public P123ProValidationMethod P2ValidationMethod { get { return p2validationMethod; } set { } }

        P123ProValidationMethod p2validationMethod;

        #endregion

        #region P2Distance

        /// <summary>
        /// P2Distance, P3Distance and P3BreakageDistance all read 0; the p3Distance and
        /// p3breakageDistance fields are separate and not linked to these properties.
        /// </summary>
        [InputParameter]
        [DisplayName("\t05. P2 - Distance")]
        [Description("Minimum distance to the new P2 from the old one based on the latest movement route multiplicated with this factor\nFor use in Chart AND Signal Builder.")]
        public double P2Distance { get { return 0; } set { } }

        #endregion

        #region P3Distance

        [InputParameter]
        [DisplayName("\t06. P3 - Distance")]
        [Description("Minimum distance to P3 from latest P2 based on the latest movement route multiplicated with this factor\nFor use in Chart AND Signal Builder.")]
        public double P3Distance { get { return 0; } set { } }

        #endregion

        #region P3BreakageDistance

        [InputParameter]
        [DisplayName("\t07. P3 - Breakage Distance")]
        [Description("Minimum distance from last P3 to generate a counter trend signal based on the latest movement route multiplicated with this factor\nFor use in Chart AND Signal Builder.")]
        public double P3BreakageDistance { get { return 0; } set { } }

        #endregion

        #region BreakTheTrendByCS

        /// <summary>
        /// Reads true even when false is assigned; the breakTheTrendByCS field also starts as true
        /// but is not linked to it.
        /// </summary>
        [InputParameter]
        [DisplayName("\t08. BreakTheTrendByCS")]
        [Description("Break the trend (and start an reverse trend) on a counter trend signal\nFor use in Chart AND Signal Builder.")]
        public bool BreakTheTrendByCS { get { return true; } set { } }
        #endregion

        #region P123CalculateOn

        /// <summary>
        /// Carries both the Parameter and InputParameter attributes; it returns calculateOn, which
        /// starts as HighLow and is never changed by the setter.
        /// </summary>
        [Parameter]
        [InputParameter]
        [DisplayName("\t09. HighLow or Close")]
        [Description("Type of calculation: High/Low or Close")]
        public P123ProCalculateOn P123CalculateOn { get { return calculateOn; } set { } }

        #endregion

        /// <summary>
        /// Of these fields, only calculateOn backs a property; threshold, p3Distance,
        /// p3breakageDistance and breakTheTrendByCS are not read by any member here.
        /// </summary>
        P123ProCalculateOn calculateOn = P123ProCalculateOn.HighLow;
        double threshold = 0.0;
        double p3Distance;
        double p3breakageDistance = 0.0;
        bool breakTheTrendByCS = true;

        #region Location
        /// <summary>
        /// Location returns this field, so it stays at BottomLeft, the enum's first member and
        /// default value.
        /// </summary>
        MarketPhasesProLocationEnum location;
        
        /// <summary>
        /// Location of markers.
        /// </summary>
        [CategoryVisual]
        [Description("Location of table in chart.")]
        public MarketPhasesProLocationEnum Location { get { return location; } set { } }
#endregion

        /// <summary>
        /// Display names indexed by trend size 0 to 3, read from resources once when the class is
        /// first used and shared by all instances.
        /// </summary>
        private static readonly string[] trendNames = new[] { Resources.Str_MarketPhases_TrendNames_Big, Resources.Str_MarketPhases_TrendNames_Middle, Resources.Str_MarketPhases_TrendNames_Small, Resources.Str_MarketPhases_TrendNames_Smallest };

        private static readonly string sTitleTrend = Resources.Str_MarketPhases_TrendTitle;
        private static readonly string sTitlePhase = Resources.Str_MarketPhases_PhaseTitle;
        
		/// <summary>
		/// For each trend size, a start value and an sbyte direction slot; both arrays begin all
		/// zero.
		/// </summary>
		readonly double[] trendStartValue = new double[4] { 0, 0, 0, 0 };
		readonly sbyte[] trend = new sbyte[4] { 0, 0, 0, 0 };

        private PaintTools paintTools;
        private bool paintToolsCreated;

        #endregion

        /// <summary>
        /// Always returns null, so a caller must check the result before using it.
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
		/// Returns 0 for any trend number, with no check against the 0 to 3 range.
		/// </summary>
		private double Check(int trendNo)
       	{
			return 0;
       	}
       	
       	/// <summary>
       	/// Returns 0 whatever candle colours, open and close are passed in.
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
        /// Holds the format, brush, pen, fonts and title strings for painting the table; the GDI+
        /// members implement IDisposable and need disposing once they are created.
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
