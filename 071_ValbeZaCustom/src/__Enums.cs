namespace ValbeZa.Custom
{
	#region using...

	using ValbeZa.API;
	using ValbeZa.Plugins;
	using ValbeZa.Plugins.Attributes;
	using ValbeZa.Helper;
	using System.Dynamic;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.ComponentModel.DataAnnotations;
	using ValbeZa.CommonResources;

	#endregion

	#region BBWidth

	/// <summary>
	/// How BBWidth's threshold counts the bandwidth's steps.
	/// </summary>
	public enum Base {
		Average,
		Shrink,
		Striding
	};

	/// <summary>
	/// Which extreme of the bandwidth BBBreakOutSpeed takes.
	/// </summary>
	public enum BandWidth {
		Lower,
		Upper
	};

	#endregion

	#region rainbowMATypeEnum

	/// <summary>
	/// Members take values 0, 1, 2 and so on in declaration order, here EMA = 0 and WMA = 3.
	/// Inserting or reordering members changes the value of every member after that point.
	/// </summary>
	public enum rainbowMATypeEnum {
		EMA,
		HMA,
		SMA,
		WMA
	};

	#endregion

	#region MAEnvelopesMAType

	public enum MAEnvelopesMAType {
		EMA,
		HMA,
		SMA,
		TMA,
		TEMA,
		WMA
	};

	#endregion

	#region ZigZagLabel

	public enum ZigZagLabel {
		/// <summary>
		/// None is the zero value, so an unset label setting means no label.
		/// </summary>
		None,
		ChangeInPrice,
		/// <summary>
		/// An identifier cannot contain "%", so this attribute supplies the "ChangeInPrice%" text
		/// for this member.
		/// </summary>
		[Description("ChangeInPrice%")]
		ChangeInPricePercent,
		ChangeInTicks,
		EndPrice,
		NumberOfBars,
		VolumeAverage,
		VolumeDifference,
		ChangeInATRs
	};

	#endregion

	#region OpenInterestType

	public enum OpenInterestType {
		Native,
		Stochastic
	};

	#endregion

	#region InsideBarsMTToleranceUnit

	public enum InsideBarsMTToleranceUnit {
		Ticks,
		Points,
		Percent,
		ATR
	};

	#endregion

	#region DoubleStochasticsMode

	public enum DoubleStochasticsMode {
		Blau,
		Blau2,
		Bressert
	};

	#endregion

	#region DailyPerformanceResetType

	/// <summary>
	/// Points is the zero value and therefore the default of an unset field.
	/// </summary>
	public enum DailyPerformanceCalculationMode {
		Points,
		Ticks,
		Percent,
		Currency
	};

	#endregion

	#region DailyPerformanceResetType

	public enum DailyPerformanceReference {
		/// <summary>
		/// Open is the zero value and therefore the default of an unset reference field.
		/// </summary>
		Open,
		PreviousClose
	};

	#endregion

	#region DonchianChannelMode

	public enum DonchianChannelMode {
		OnClose,
		OnHighLow
	};

	#endregion

	#region SuperTrendMode

	public enum SuperTrendMode {
		/// <summary>
		/// ATR is the zero value and therefore the default mode.
		/// </summary>
		ATR,
		DualThrust,
		Adaptive
	};

	#endregion

	#region SuperTrendMAType

	public enum SuperTrendMAType {
		SMA,
		SMMA,
		TMA,
		WMA,
		VWMA,
		TEMA,
		HMA,
		EMA,
		VMA
	};

	#endregion

	#region CoT

	public enum CommitmentType {
		NonCommercial,
		Commercial,
		NonReportable,
		ReportableTotal,
		// The names the COT helpers use.
		Specs = NonCommercial,
		Commercials = Commercial,
		SmallTrader = NonReportable,
		Total = ReportableTotal
	}

	public enum ReportType {
		Futures,
		OptionsandFutures
	}

	public enum CotType {
		All,
		Old,
		Other
	}

	public enum IndexType {
		Absolute,
		Stochastic,
		MACD,
		RSI,
		MoveIndex
	}

	public enum ReturnType {
		Netto,
		Long,
		Short,
		OI,
		AbsNetto
	}

	#endregion

	#region PivotPoints

	public enum PivotPointsMode {
		Classic,
		Floor,
		Woodie,
		Camarilla,
		Fibonacci
	}

	public enum PivotPointsRange {
		/// <summary>
		/// Every member carries a display name, so a new range needs one too to keep the option
		/// list consistent.
		/// </summary>
		[ValbeZa.Plugins.Attributes.EnumDisplayName("Day")]
		Day,
		/// <summary>
		/// The display name spells out the longer label for this member, so settings show "Day on
		/// Intraday data" rather than the identifier.
		/// </summary>
		[ValbeZa.Plugins.Attributes.EnumDisplayName("Day on Intraday data")]
		DayOnIntraday,
		[ValbeZa.Plugins.Attributes.EnumDisplayName("Week")]
		Week,
		[ValbeZa.Plugins.Attributes.EnumDisplayName("Month")]
		Month,
		[ValbeZa.Plugins.Attributes.EnumDisplayName("Quarter")]
		Quarter,
		[ValbeZa.Plugins.Attributes.EnumDisplayName("Year")]
		Year
	}

	#endregion

	#region CustomData

	public enum InfoPosition {
		UpperLeft,
		UpperCenter,
		UpperRight,
		CenterLeft,
		Center,
		CenterRight,
		BottomLeft,
		BottomCenter,
		BottomRight
	}

	#endregion

	#region TickCounter

	public enum TickCounterUpDown {
		CountUp,
		CountDown
	};

	public enum TickCounterAbsPercent {
		Absolute,
		Percent
	};

	#endregion

	#region Autofibs

	public enum KeltnerChannelMaType {
		SMA,
		EMA
	};

	#endregion

	#region Trade Time

	/// <summary>
	/// Timeframes for the focus market phase
	/// </summary>
	public enum LPTimeFrames
	{
		/// <summary>
		/// None is the first member, so it is the zero value and the default of an unset
		/// LPTimeFrames field.
		/// </summary>
		None,
		OneMonth,
		OneWeek,
		OneDay,
		FourHours,
		OneHour,
		ThirtyMin,
		FifteenMin,
		FiveMin,
		OneMin
	}

	#endregion


	#region Market Phase

	/// <summary>
	/// location enum market phase
	/// </summary>
	public enum MarketPhasesLocationEnum
	{
		/// <summary>
		/// These three location enums have the same members but are separate types. Moving a value
		/// between them needs an explicit cast, which keeps the numeric value, not the name.
		/// MarketPhasesAdvLocationEnum and MarketPhasesProLocationEnum stand beside their
		/// indicators.
		/// </summary>
		BottomLeft,
		BottomRight
	}

	#endregion

	#region Tick Profile

	/// <summary>
	/// wich volume data should be used to calculate the tick profile
	/// </summary>
	public enum UseTickProfileVolumeTypeEnum
	{
		NetVolume,
		UpDownOnVolume,
		UpOrDownVolume,
		AskAndBidVolume
	}

	#endregion

	#region Point and Figure 123 Pro
	/// <summary>
	/// info for the P1,2,3...
	/// </summary>
	public enum P123ProInfo
	{
		/// <summary>
		/// None is the zero value and therefore the default when no info is chosen.
		/// </summary>
		None,
		ChangeInDistance,
		ChangeInPrice,
		ChangeInPricePercent,
		ChangeInPricePerHour,
		ChangeInTicks,
		ChangeInTicksPerHour,
		ChangeInTime,
		Efficiency,
		EndPrice,
		NumberOfBars,
		NumberOfP3s,
		Slope,
		VolumeAverage,
		VolumeDifference
	}

	/// <summary>
	/// method to be used to determine the valid reversal points (correction or movement of price)
	/// </summary>
	public enum P123ProValidationMethod
	{
		Correction,
		Movement
	}

	/// <summary>
	/// calculate on high low or on close
	/// </summary>
	public enum P123ProCalculateOn
	{
		HighLow,
		Close
	}


	#endregion
}

#region BandType

/// <summary>
/// This enum sits outside any namespace, so it lives in the global namespace, and code refers to it
/// by its bare name.
/// </summary>
public enum BandType {
	AvgVWAP,
	VWAP
};

#endregion
