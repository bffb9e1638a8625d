/*
 * Holds a chart trading pad's settings as workspace state: nine timeframe pages, each an
 * LPTabPageItem of indicator flags, colours and numbers, plus two general decimals for Fibonacci
 * retracement and target risk ratio. The properties carry Category, DisplayName and Editor
 * attributes, so a property grid can group them, order them and edit them through
 * LocationPointPageEditor or LocationPointNumberEditor. ChartTradingPadProvider registers this
 * type with BaseWorkspaceItemState. When the pad id matches the strategy id, it passes an instance
 * of this type to LocationPointChartTradingPad.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;

namespace ValmeTor.Silver.LocationPoint
{
	[Description("Enter the description of your new custom item here")]
	public sealed class LocationPointChartPadWorkspaceItem : ValbeZa.Plugins.WorkspaceItemState
	{
		/// <summary>
		/// Ties saved state to the strategy by returning the same
		/// ValmeTorStrategyManager.StrategyGuid that ChartTradingPadProvider.CreateTradingPad
		/// compares against the requested pad id.
		/// </summary>
		public override Guid PluginId
		{
			get
			{
				return ValmeTorStrategyManager.StrategyGuid;
			}
		}

		/// <summary>
		/// The constructor does not set these nine backing fields, so they stay null until a setter
		/// or editor assigns a page, and code reading the page properties must handle null.
		/// </summary>
		LPTabPageItem Page_1M_                   ;
		LPTabPageItem Page_1W_                   ;
		LPTabPageItem Page_1D_                   ;
		LPTabPageItem Page_4H_                   ;
		LPTabPageItem Page_1H_                   ;
		LPTabPageItem Page_30min_                ;
		LPTabPageItem Page_15min_                ;
		LPTabPageItem Page_5min_                 ;
		LPTabPageItem Page_1min_                 ;

		/// <summary>
		/// Both general values start at zero, and nothing in this class checks or limits their
		/// range.
		/// </summary>
		decimal Numeric_FR_ = 0.00M;
		decimal Numeric_Target_ = 0.00M;

		/// <summary>
		/// The two-digit prefix in each DisplayName keeps the pages in timeframe order inside the
		/// Classes category, because a property grid sorts by display name rather than by
		/// declaration order.
		/// </summary>
		[Category("Classes")] [DisplayName("01) 1m"    )] [Description("")] [Editor(typeof(LocationPointPageEditor), typeof(UITypeEditor))] public LPTabPageItem Page_1M    { get { return Page_1M_   ; } set { Page_1M_    = value; } }
		[Category("Classes")] [DisplayName("02) 1w"    )] [Description("")] [Editor(typeof(LocationPointPageEditor), typeof(UITypeEditor))] public LPTabPageItem Page_1W    { get { return Page_1W_   ; } set { Page_1W_    = value; } }
		[Category("Classes")] [DisplayName("03) 1d"    )] [Description("")] [Editor(typeof(LocationPointPageEditor), typeof(UITypeEditor))] public LPTabPageItem Page_1D    { get { return Page_1D_   ; } set { Page_1D_    = value; } }
		[Category("Classes")] [DisplayName("04) 4h"	   )] [Description("")] [Editor(typeof(LocationPointPageEditor), typeof(UITypeEditor))] public LPTabPageItem Page_4H    { get { return Page_4H_   ; } set { Page_4H_    = value; } }
		[Category("Classes")] [DisplayName("05) 1h"	   )] [Description("")] [Editor(typeof(LocationPointPageEditor), typeof(UITypeEditor))] public LPTabPageItem Page_1H    { get { return Page_1H_   ; } set { Page_1H_    = value; } }
		[Category("Classes")] [DisplayName("06) 30min" )] [Description("")] [Editor(typeof(LocationPointPageEditor), typeof(UITypeEditor))] public LPTabPageItem Page_30min { get { return Page_30min_; } set { Page_30min_ = value; } }
		[Category("Classes")] [DisplayName("07) 15min" )] [Description("")] [Editor(typeof(LocationPointPageEditor), typeof(UITypeEditor))] public LPTabPageItem Page_15min { get { return Page_15min_; } set { Page_15min_ = value; } }
		[Category("Classes")] [DisplayName("08) 5min"  )] [Description("")] [Editor(typeof(LocationPointPageEditor), typeof(UITypeEditor))] public LPTabPageItem Page_5min  { get { return Page_5min_ ; } set { Page_5min_  = value; } }
		[Category("Classes")] [DisplayName("09) 1min"  )] [Description("")] [Editor(typeof(LocationPointPageEditor), typeof(UITypeEditor))] public LPTabPageItem Page_1min  { get { return Page_1min_ ; } set { Page_1min_  = value; } }

		/// <summary>
		/// These use the same numbering scheme but sit in the General category and are edited with
		/// the number editor instead of the page editor.
		/// </summary>
		[Category("General")] [DisplayName("01) Fibonacci Retracement"     )] [Description("")] [Editor(typeof(LocationPointNumberEditor), typeof(UITypeEditor))] public decimal Numeric_FR     { get { return Numeric_FR_    ; } set { Numeric_FR_     = value; } }
		[Category("General")] [DisplayName("02) Target Risk Ratio"         )] [Description("")] [Editor(typeof(LocationPointNumberEditor), typeof(UITypeEditor))] public decimal Numeric_Target { get { return Numeric_Target_; } set { Numeric_Target_ = value; } }

		public LocationPointChartPadWorkspaceItem()
		{
		}

		/// <summary>
		/// One page of per-timeframe chart settings: five indicators each get an on/off flag, a
		/// colour kept as a string and a decimal, followed by closed-bar, auto-scale and heatmap
		/// options and a timeframe label.
		/// </summary>
		public class LPTabPageItem
		{
			/// <summary>
			/// Every field keeps its default until a setter runs, so flags are false, decimals are
			/// zero and strings are null.
			/// </summary>
			bool checkBoxSMA200_;
			bool checkBoxEMA130_;
			bool checkBoxSMA20_;
			bool checkBoxSMA8_;
			bool checkBoxBollinger_;

			string colorButtonSMA200_;
			string colorButtonEMA130_;
			string colorButtonSMA20_;
			string colorButtonSMA8_;
			string colorButtonBollinger_;

			decimal numericSMA200_;
			decimal numericEMA130_;
			decimal numericSMA20_;
			decimal numericSMA8_;
			decimal numericBollinger_;

			bool checkBoxOnClosedBar_;
			bool checkBoxAutoScale_;
			bool checkBoxHeatmap_;
			decimal numericHeatmap_;
			string tfString_;

			public LPTabPageItem()
			{
			}

			public LPTabPageItem(string s)
			{
			}

			/// <summary>
			/// The indicators follow the same order (SMA200, EMA130, SMA20, SMA8, Bollinger) across
			/// the flag, colour and number groups, so adding an indicator means adding one member
			/// to each of the three groups.
			/// </summary>
			public bool CheckBox_SMA200    { get { return checkBoxSMA200_   ; } set { checkBoxSMA200_    = value; } }
			public bool CheckBox_EMA130    { get { return checkBoxEMA130_   ; } set { checkBoxEMA130_    = value; } }
			public bool CheckBox_SMA20     { get { return checkBoxSMA20_    ; } set { checkBoxSMA20_     = value; } }
			public bool CheckBox_SMA8      { get { return checkBoxSMA8_     ; } set { checkBoxSMA8_      = value; } }
			public bool CheckBox_Bollinger { get { return checkBoxBollinger_; } set { checkBoxBollinger_ = value; } }

			/// <summary>
			/// Colours are stored as plain text, so any conversion to a drawing colour, and any
			/// handling of text that does not parse, happens outside this class.
			/// </summary>
			public string ColorButton_SMA200    { get { return colorButtonSMA200_   ; } set { colorButtonSMA200_    = value; } }
			public string ColorButton_EMA130    { get { return colorButtonEMA130_   ; } set { colorButtonEMA130_    = value; } }
			public string ColorButton_SMA20     { get { return colorButtonSMA20_    ; } set { colorButtonSMA20_     = value; } }
			public string ColorButton_SMA8      { get { return colorButtonSMA8_     ; } set { colorButtonSMA8_      = value; } }
			public string ColorButton_Bollinger { get { return colorButtonBollinger_; } set { colorButtonBollinger_ = value; } }

			public decimal Numeric_SMA200    { get { return numericSMA200_   ; } set { numericSMA200_    = value; } }
			public decimal Numeric_EMA130    { get { return numericEMA130_   ; } set { numericEMA130_    = value; } }
			public decimal Numeric_SMA20     { get { return numericSMA20_    ; } set { numericSMA20_     = value; } }
			public decimal Numeric_SMA8      { get { return numericSMA8_     ; } set { numericSMA8_      = value; } }
			public decimal Numeric_Bollinger { get { return numericBollinger_; } set { numericBollinger_ = value; } }

			public bool CheckBox_OnClosedBar { get { return checkBoxOnClosedBar_; } set { checkBoxOnClosedBar_ = value; } }
			public bool CheckBox_AutoScale   { get { return checkBoxAutoScale_  ; } set { checkBoxAutoScale_   = value; } }
			public bool CheckBox_Heatmap     { get { return checkBoxHeatmap_    ; } set { checkBoxHeatmap_     = value; } }
			public decimal Numeric_Heatmap   { get { return numericHeatmap_     ; } set { numericHeatmap_      = value; } }

			/// <summary>
			/// TFString is stored exactly as given, with no check that it matches the page that
			/// holds it.
			/// </summary>
			public string TFString { get { return tfString_; } set { tfString_ = value; } }
		}
	}
}
