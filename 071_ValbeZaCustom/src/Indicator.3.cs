#region Using declarations
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Custom.DataObjects.Service;
using ValbeZa.Custom.Indicators;
using ValmeTor.Base.Indicators;
using ValbeZa.Custom.Indicators.Fundamentals.Earnings;
using ValbeZa.Custom.Indicators.Fundamentals.Misc;
#endregion

namespace ValbeZa.Custom
{
	/// <summary>
	/// Abstract base for custom indicators. Each shortcut below comes as an overload pair, one
	/// reading the default series and one taking an explicit IDataSeries. Every body shown returns
	/// null, so no shortcut here builds or caches an indicator instance.
	/// </summary>
	public abstract class Indicator : IndicatorBase
	{
		#region I N D I C A T O R S		H E L P E R

		///<summary>
		///Calculates the Ichimoku Cloud.
		///<para><b>Note:</b> Wikipedia has an entry detailing this indicator <a href="http://en.wikipedia.org/wiki/Ichimoku_Kinko_Hyo"></a></para>
		///</summary>
		///<returns></returns>
		///<example>$IchimokuCloud(periodFast, periodMedium, periodSlow)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public IchimokuCloud IchimokuCloud(int periodFast, int periodMedium, int periodSlow)
		{
			// Returns null whatever the three periods are. No period is checked, so zero, negative
			// or unordered values are accepted without an error. Callers must test the result
			// before reading any output.
			return null;
		}

		///<summary>
		///Calculates the Ichimoku Cloud.
		///<para><b>Note:</b> Wikipedia has an entry detailing this indicator <a href="http://en.wikipedia.org/wiki/Ichimoku_Kinko_Hyo"></a></para>
		///</summary>
		///<returns></returns>
		///<example>$IchimokuCloud(Close, periodFast, periodMedium, periodSlow)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public IchimokuCloud IchimokuCloud(IDataSeries input, int periodFast, int periodMedium, int periodSlow)
		{
			// The explicit-input overload ignores its input too, so passing a null series raises
			// no exception here. The result is null exactly as in the overload above.
			return null;
		}

		///<summary>
		///Moving Average Envelopes indicator.
		///</summary>
		///<returns></returns>
		///<example>$MAEnvelopes(mAType, period, envelopePercentage)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MAEnvelopes MAEnvelopes(MAEnvelopesMAType mAType, int period, double envelopePercentage)
		{
			// No check is made on envelopePercentage, so zero, negative, NaN or infinite values
			// are all accepted. The call still yields null.
			return null;
		}

		///<summary>
		///Moving Average Envelopes indicator.
		///</summary>
		///<returns></returns>
		///<example>$MAEnvelopes(Close, mAType, period, envelopePercentage)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MAEnvelopes MAEnvelopes(IDataSeries input, MAEnvelopesMAType mAType, int period, double envelopePercentage)
		{
			// Kept with the same parameter order as the overload above plus the leading input.
			// Reordering either signature would bind existing positional calls to a different
			// overload.
			return null;
		}

		///<summary>
		///Gets the day data for the close, high, low and open for a given day in the chart.
		///</summary>
		///<returns></returns>
		///<example>$GetDayBar(daysAgo)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public GetDayBar GetDayBar(int daysAgo)
		{
			// daysAgo is not range checked, so a negative value or one beyond the loaded history
			// still returns null rather than throwing.
			return null;
		}

		///<summary>
		///Gets the day data for the close, high, low and open for a given day in the chart.
		///</summary>
		///<returns></returns>
		///<example>$GetDayBar(Close, daysAgo)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public GetDayBar GetDayBar(IDataSeries input, int daysAgo)
		{
			// Returns null for any input series and any daysAgo.
			return null;
		}

		///<summary>
		///Calculates a moving average of ticks & sums up the volume.
		///</summary>
		///<returns></returns>
		///<example>$TickCounter(tickCounterUpDown, tickCounterAbsPercent, textFont, textColor)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TickCounter TickCounter(TickCounterUpDown upDown, TickCounterAbsPercent absPercent, Font textFont, Color textColor)
		{
			// The Font argument is IDisposable, and this method neither keeps nor disposes it, so
			// the caller still owns it. Any Color is accepted, including Color.Empty.
			return null;
		}

		///<summary>
		///Calculates a moving average of ticks & sums up the volume.
		///</summary>
		///<returns></returns>
		///<example>$TickCounter(Close, tickCounterUpDown, tickCounterAbsPercent, textFont, textColor)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TickCounter TickCounter(IDataSeries input, TickCounterUpDown upDown, TickCounterAbsPercent absPercent, Font textFont, Color textColor)
		{
			// Same ownership rule: the caller keeps and disposes textFont. The result is null.
			return null;
		}

		///<summary>
		///Draws boxes covering 3 timeframes.
		///</summary>
		///<returns></returns>
		///<example>$MTFBoxes()</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MTFBoxes MTFBoxes()
		{
			// Has no parameters, so every call behaves the same and yields null.
			return null;
		}

		///<summary>
		///Draws boxes covering 3 timeframes.
		///</summary>
		///<returns></returns>
		///<example>$MTFBoxes(Close)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MTFBoxes MTFBoxes(IDataSeries input)
		{
			return null;
		}

		///<summary>
		///Displays the Bid and Ask Volume indicator.
		///</summary>
		///<returns></returns>
		///<example>$ShowBidAsk(textFont, textColor)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ShowBidAsk ShowBidAsk(Font textFont, Color textColor)
		{
			return null;
		}

		///<summary>
		///Displays the Bid and Ask Volume indicator.
		///</summary>
		///<returns></returns>
		///<example>$ShowBidAsk(Close, textFont, textColor)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ShowBidAsk ShowBidAsk(IDataSeries input, Font textFont, Color textColor)
		{
			return null;
		}

		///<summary>
		///Dislays a horizontal line at the last bars closing price
		///</summary>
		///<returns></returns>
		///<example>$PriceLine(lineColor, lineStyle, lineWidth)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PriceLine PriceLine(Color lineColor, DashStyle lineStyle, int lineWidth)
		{
			// lineWidth is not validated, so zero or negative widths pass through. Any DashStyle
			// value, Custom included, is accepted, and the result is null.
			return null;
		}

		///<summary>
		///Dislays a horizontal line at the last bars closing price
		///</summary>
		///<returns></returns>
		///<example>$PriceLine(Close, lineColor, lineStyle, lineWidth)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PriceLine PriceLine(IDataSeries input, Color lineColor, DashStyle lineStyle, int lineWidth)
		{
			return null;
		}

		///<summary>
		///Simple Plugin Template - Displays basic information in the upper right corner of the Indicator Panel
		///</summary>
		///<returns></returns>
		///<example>$Info()</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Info Info()
		{
			return null;
		}

		///<summary>
		///Simple Plugin Template - Displays basic information in the upper right corner of the Indicator Panel
		///</summary>
		///<returns></returns>
		///<example>$Info(Close)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Info Info(IDataSeries input)
		{
			return null;
		}

		///<summary>
		///Simple indicator wrapper for using the cumulative index
		///</summary>
		///<returns></returns>
		///<example>$CumulativeIndexIndicator()</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ValbeZa.API.CumulativeIndexIndicator CumulativeIndexIndicator()
		{
			return null;
		}

		///<summary>
		///Simple indicator wrapper for using the cumulative index
		///</summary>
		///<returns></returns>
		///<example>$CumulativeIndexIndicator(Close)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ValbeZa.API.CumulativeIndexIndicator CumulativeIndexIndicator(IDataSeries input)
		{
			return null;
		}

		///<summary>
		///This indicator exposes the open bar serie, which can be used by other programmers
		///</summary>
		///<returns></returns>
		///<example>$BarsSerie()</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public BarsSerie BarsSerie()
		{
			return null;
		}

		///<summary>
		///This indicator exposes the open bar serie, which can be used by other programmers
		///</summary>
		///<returns></returns>
		///<example>$BarsSerie(Close)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public BarsSerie BarsSerie(IDataSeries input)
		{
			return null;
		}

		///<summary>
		///Multi-timeframe Inside Bar indicator.
		///</summary>
		///<returns></returns>
		///<example>$InsideBarsMT()</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public InsideBarsMT InsideBarsMT()
		{
			return null;
		}

		///<summary>
		///Multi-timeframe Inside Bar indicator.
		///</summary>
		///<returns></returns>
		///<example>$InsideBarsMT(toleranceUnit, toleranceValue)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public InsideBarsMT InsideBarsMT(InsideBarsMTToleranceUnit toleranceUnit, double toleranceValue)
		{
			// toleranceValue is not checked against toleranceUnit. Any double, including NaN, is
			// accepted, and the call returns null.
			return null;
		}

		///<summary>
		///Multi-timeframe Inside Bar indicator.
		///</summary>
		///<returns></returns>
		///<example>$InsideBarsMT(Close, toleranceUnit, toleranceValue)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public InsideBarsMT InsideBarsMT(IDataSeries input, InsideBarsMTToleranceUnit toleranceUnit, double toleranceValue)
		{
			return null;
		}

		///<summary>
		///P123
		///</summary>
		///<returns></returns>
		///<example>$P123(trendSize)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public P123 P123(int trendSize)
		{
			// Any int trendSize is accepted, including 0 and negative values.
			return null;
		}

		/// <summary>
		/// p1_23
		/// </summary>
		/// <param name="trendSize"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public P123 P123(int trendSize, P123.NecessaryDataSeries necessaryDataSeries)
		{
			// The nested P123.NecessaryDataSeries type ties this overload to the P123 class shape.
			// Renaming or moving that nested type breaks this signature even though the body never
			// uses it.
			return null;
		}

		///<summary>
		///P123
		///</summary>
		///<returns></returns>
		///<example>$P123(Close, trendSize)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public P123 P123(IDataSeries input, int trendSize)
		{
			return null;
		}

		/// <summary>
		/// p1_23
		/// </summary>
		/// <param name="trendSize"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public P123 P123(IDataSeries input, int trendSize, P123.NecessaryDataSeries necessaryDataSeries)
		{
			return null;
		}

		///<summary>
		///P123Adv - This second version of P1_23 just slightly diverges from the original one
		///</summary>
		///<returns></returns>
		///<example>$P123Adv(trendSize)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public P123Adv P123Adv(int trendSize)
		{
			return null;
		}

		/// <summary>
		/// p1_23Adv
		/// </summary>
		/// <param name="trendSize"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public P123Adv P123Adv(int trendSize, P123Adv.NecessaryDataSeries necessaryDataSeries)
		{
			return null;
		}

		///<summary>
		///P123Adv - This second version of P1_23 just slightly diverges from the original one
		///</summary>
		///<returns></returns>
		///<example>$P123Adv(Close, trendSize)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public P123Adv P123Adv(IDataSeries input, int trendSize)
		{
			return null;
		}

		/// <summary>
		/// p1_23Adv
		/// </summary>
		/// <param name="trendSize"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public P123Adv P123Adv(IDataSeries input, int trendSize, P123Adv.NecessaryDataSeries necessaryDataSeries)
		{
			return null;
		}

		///<summary>
		///P123Pro
		///</summary>
		///<returns></returns>
		///<example>$P123Pro(trendSize, breakageP2, extInfo, p2Distance, p3Distance, p3BreakageDistance)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public P123Pro P123Pro(int trendSize, int breakageP2, P123ProInfo extInfo, double p2Distance, double p3Distance, double p3BreakageDistance)
		{
			// Six-argument form without validationMethod or breakTheTrendByCS. Integer and double
			// arguments are not cross-checked; for example, p3Distance need not stay below
			// p2Distance. The result is null.
			return null;
		}

		/// <summary>
		/// p1_23Pro
		/// </summary>
		/// <param name="trendSize"></param>
		/// <param name="breakageP2"></param>
		/// <param name="extInfo"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public P123Pro P123Pro(int trendSize, P123Pro.P123ProNecessaryDataSeries necessaryDataSeries, int breakageP2, P123ProInfo extInfo, double p2Distance, double p3Distance, double p3BreakageDistance)
		{
			// necessaryDataSeries sits second here but follows input in the input-taking forms.
			// Keep these positions aligned when adding overloads so positional calls still
			// resolve.
			return null;
		}

		///<summary>
		///P123Pro
		///</summary>
		///<returns></returns>
		///<example>$P123Pro(Close, trendSize, breakageP2, extInfo, p2Distance, p3Distance, p3BreakageDistance)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public P123Pro P123Pro(IDataSeries input, int trendSize, int breakageP2, P123ProInfo extInfo, double p2Distance, double p3Distance, double p3BreakageDistance)
		{
			return null;
		}

		/// <summary>
		/// p1_23Pro
		/// </summary>
		/// <param name="trendSize"></param>
		/// <param name="breakageP2"></param>
		/// <param name="extInfo"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public P123Pro P123Pro(IDataSeries input, int trendSize, P123Pro.P123ProNecessaryDataSeries necessaryDataSeries, int breakageP2, P123ProInfo extInfo, double p2Distance, double p3Distance, double p3BreakageDistance)
		{
			return null;
		}

		/// <summary>
		/// p1_23Pro
		/// </summary>
		/// <param name="trendSize"></param>
		/// <param name="necessaryDataSeries"></param>
		/// <param name="breakageP2"></param>
		/// <param name="extInfo"></param>
		/// <param name="validationMethod"></param>
		/// <param name="p2Distance"></param>
		/// <param name="p3Distance"></param>
		/// <param name="p3BreakageDistance"></param>
		/// <param name="breakTheTrendByCS"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public P123Pro P123Pro(int trendSize, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
		{
			// Overloads differ only by trailing P123ProCalculateOn arguments. C# picks the one
			// whose count matches, so adding optional parameters to any of them could make calls
			// ambiguous.
			return null;
		}

		/// <summary>
		/// p1_23Pro
		/// </summary>
		/// <param name="trendSize"></param>
		/// <param name="breakageP2"></param>
		/// <param name="extInfo"></param>
		/// <param name="validationMethod"></param>
		/// <param name="p2Distance"></param>
		/// <param name="p3Distance"></param>
		/// <param name="p3BreakageDistance"></param>
		/// <param name="breakTheTrendByCS"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public P123Pro P123Pro(int trendSize, P123Pro.P123ProNecessaryDataSeries necessaryDataSeries, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
		{
			return null;
		}

		/// <summary>
		/// PLACEHOLDER only
		/// </summary>
		/// <param name="trendSize"></param>
		/// <param name="necessaryDataSeries"></param>
		/// <param name="breakageP2"></param>
		/// <param name="extInfo"></param>
		/// <param name="validationMethod"></param>
		/// <param name="p2Distance"></param>
		/// <param name="p3Distance"></param>
		/// <param name="p3BreakageDistance"></param>
		/// <param name="breakTheTrendByCS"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public P123Pro P123Pro(int trendSize, P123Pro.P123ProNecessaryDataSeries necessaryDataSeries, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS, P123ProCalculateOn p123ProCalculateOn, P123ProCalculateOn breakOutCalculateOn)
		{
			// p123ProCalculateOn and breakOutCalculateOn share one enum type. Swapping them at a
			// call site compiles cleanly and cannot be caught here.
			return null;
		}

		/// <summary>
		/// PLACEHOLDER only
		/// </summary>
		/// <param name="trendSize"></param>
		/// <param name="necessaryDataSeries"></param>
		/// <param name="breakageP2"></param>
		/// <param name="extInfo"></param>
		/// <param name="validationMethod"></param>
		/// <param name="p2Distance"></param>
		/// <param name="p3Distance"></param>
		/// <param name="p3BreakageDistance"></param>
		/// <param name="breakTheTrendByCS"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public P123Pro P123Pro(int trendSize, P123Pro.P123ProNecessaryDataSeries necessaryDataSeries, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS, P123ProCalculateOn p123ProCalculateOn)
		{
			// Ten-argument variant that leaves out breakOutCalculateOn. The result is null like
			// every other P123Pro form.
			return null;
		}

		/// <summary>
		/// p1_23Pro
		/// </summary>
		/// <param name="trendSize"></param>
		/// <param name="breakageP2"></param>
		/// <param name="extInfo"></param>
		/// <param name="validationMethod"></param>
		/// <param name="p2Distance"></param>
		/// <param name="p3Distance"></param>
		/// <param name="p3BreakageDistance"></param>
		/// <param name="breakTheTrendByCS"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public P123Pro P123Pro(IDataSeries input, int trendSize, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS, P123ProCalculateOn p123ProCalculateOn, P123ProCalculateOn breakOutCalculateOn)
		{
			// This input form takes both calculate-on values but no necessaryDataSeries. The
			// non-input eleven-argument form requires it, so the two lists are not mirror images.
			return null;
		}

		/// <summary>
		/// p1_23Pro
		/// </summary>
		/// <param name="input"></param>
		/// <param name="trendSize"></param>
		/// <param name="breakageP2"></param>
		/// <param name="extInfo"></param>
		/// <param name="validationMethod"></param>
		/// <param name="p2Distance"></param>
		/// <param name="p3Distance"></param>
		/// <param name="p3BreakageDistance"></param>
		/// <param name="breakTheTrendByCS"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public P123Pro P123Pro(IDataSeries input, int trendSize, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
		{
			return null;
		}

		/// <summary>
		/// p1_23Pro
		/// </summary>
		/// <param name="input"></param>
		/// <param name="trendSize"></param>
		/// <param name="necessaryDataSeries"></param>
		/// <param name="breakageP2"></param>
		/// <param name="extInfo"></param>
		/// <param name="validationMethod"></param>
		/// <param name="p2Distance"></param>
		/// <param name="p3Distance"></param>
		/// <param name="p3BreakageDistance"></param>
		/// <param name="breakTheTrendByCS"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public P123Pro P123Pro(IDataSeries input, int trendSize, P123Pro.P123ProNecessaryDataSeries necessaryDataSeries, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
		{
			return null;
		}

		/// <summary>
		/// p1_23Pro
		/// </summary>
		/// <param name="input"></param>
		/// <param name="trendSize"></param>
		/// <param name="necessaryDataSeries"></param>
		/// <param name="breakageP2"></param>
		/// <param name="extInfo"></param>
		/// <param name="validationMethod"></param>
		/// <param name="p2Distance"></param>
		/// <param name="p3Distance"></param>
		/// <param name="p3BreakageDistance"></param>
		/// <param name="breakTheTrendByCS"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public P123Pro P123Pro(IDataSeries input, int trendSize, P123Pro.P123ProNecessaryDataSeries necessaryDataSeries, int breakageP2, P123ProInfo extInfo, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS, P123ProCalculateOn p123ProCalculateOn, P123ProCalculateOn breakOutCalculateOn)
		{
			// This is the widest P123Pro overload. Every argument is accepted unchecked, and the
			// result is null.
			return null;
		}

		///<summary>
		///Draws a horozontal line based on a day change
		///</summary>
		///<returns></returns>
		///<example>$SessionBreakLines(includeWeekends, lineColor, lineStyle, lineWidth)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SessionBreakLines SessionBreakLines(bool includeWeekends, Color lineColor, DashStyle lineStyle, int lineWidth)
		{
			// includeWeekends has no effect on the outcome here. The call returns null for both
			// values.
			return null;
		}

		///<summary>
		///Draws a horozontal line based on a day change
		///</summary>
		///<returns></returns>
		///<example>$SessionBreakLines(Close, includeWeekends, lineColor, lineStyle, lineWidth)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SessionBreakLines SessionBreakLines(IDataSeries input, bool includeWeekends, Color lineColor, DashStyle lineStyle, int lineWidth)
		{
			return null;
		}

		///<summary>
		///Draws a horizontal line for the 50% price of an open volume bar
		///</summary>
		///<returns></returns>
		///<example>$VolumeProfile()</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VolumeProfile VolumeProfile()
		{
			return null;
		}

		///<summary>
		///Draws a horizontal line for the 50% price of an open volume bar
		///</summary>
		///<returns></returns>
		///<example>$VolumeProfile(Close)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VolumeProfile VolumeProfile(IDataSeries input)
		{
			return null;
		}

		///<summary>
		///Volume Zones
		///</summary>
		///<returns></returns>
		///<example>$VolumeZones()</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VolumeZones VolumeZones()
		{
			return null;
		}

		///<summary>
		///Volume Zones
		///</summary>
		///<returns></returns>
		///<example>$VolumeZones(Close)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VolumeZones VolumeZones(IDataSeries input)
		{
			return null;
		}

		///<summary>
		///Reversal Bars
		///</summary>
		///<returns></returns>
		///<example>$ReversalBars()</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ReversalBars ReversalBars()
		{
			return null;
		}

		///<summary>
		///Reversal Bars
		///</summary>
		///<returns></returns>
		///<example>$ReversalBars(Close)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ReversalBars ReversalBars(IDataSeries input)
		{
			return null;
		}

		/// <summary>
		/// This plugin is basically another version of the p1-23 and should serve the exact same purpose, but is based
		/// upon two moving averages instead of cumulative high and low
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MarketPhases MarketPhases(int trendSize)
		{
			// Any trendSize value returns null.
			return null;
		}

		/// <summary>
		/// This plugin is basically another version of the p1-23 and should serve the exact same purpose, but is based
		/// upon two moving averages instead of cumulative high and low
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MarketPhases MarketPhases(IDataSeries input, int trendSize)
		{
			return null;
		}

		/// <summary>
		/// This plugin is basically another version of the p1-23 and should serve the exact same purpose, but is based
		/// upon two moving averages instead of cumulative high and low
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MarketPhasesAdv MarketPhasesAdv(int trendSize)
		{
			return null;
		}

		/// <summary>
		/// This plugin is basically another version of the p1-23 and should serve the exact same purpose, but is based
		/// upon two moving averages instead of cumulative high and low
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MarketPhasesAdv MarketPhasesAdv(int trendSize, double phase4Level, double phase5Level)
		{
			// phase4Level and phase5Level are not compared with each other, so either order is
			// accepted.
			return null;
		}

		/// <summary>
		/// This plugin is basically another version of the p1-23 and should serve the exact same purpose, but is based
		/// upon two moving averages instead of cumulative high and low
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MarketPhasesAdv MarketPhasesAdv(IDataSeries input, int trendSize)
		{
			return null;
		}

		/// <summary>
		/// This plugin is basically another version of the p1-23 and should serve the exact same purpose, but is based
		/// upon two moving averages instead of cumulative high and low
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MarketPhasesAdv MarketPhasesAdv(IDataSeries input, int trendSize, double phase4Level, double phase5Level)
		{
			return null;
		}

		/// <summary>
		/// This plugin is basically another version of the p1-23 and should serve the exact same purpose, but is based
		/// upon two moving averages instead of cumulative high and low
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MarketPhasesPro MarketPhasesPro(int trendSize, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
		{
			// Reuses P123ProValidationMethod from the P123Pro family. Changes to that enum affect
			// both families' signatures.
			return null;
		}

		/// <summary>
		/// This plugin is basically another version of the p1-23 and should serve the exact same purpose, but is based
		/// upon two moving averages instead of cumulative high and low
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MarketPhasesPro MarketPhasesPro(int trendSize, double phase4Level, double phase5Level, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
		{
			return null;
		}

		/// <summary>
		/// This plugin is basically another version of the p1-23 and should serve the exact same purpose, but is based
		/// upon two moving averages instead of cumulative high and low
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MarketPhasesPro MarketPhasesPro(IDataSeries input, int trendSize, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
		{
			return null;
		}

		/// <summary>
		/// This plugin is basically another version of the p1-23 and should serve the exact same purpose, but is based
		/// upon two moving averages instead of cumulative high and low
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MarketPhasesPro MarketPhasesPro(IDataSeries input, int trendSize, double phase4Level, double phase5Level, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
		{
			return null;
		}

		/// <summary>
		/// This plugin is basically another version of the p1-23 and should serve the exact same purpose, but is based
		/// upon two moving averages instead of cumulative high and low
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MarketPhasesPro MarketPhasesPro(IDataSeries input, int trendSize, double phase4Level, double phase5Level, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS, P123ProCalculateOn p123CalculateOn)
		{
			// Only this MarketPhasesPro overload takes a P123ProCalculateOn, and only with an
			// explicit input series.
			return null;
		}

		///<summary>
		///Map Percentage Envelopes
		///</summary>
		///<returns></returns>
		///<example>$PercentEnvelopes(percent)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PercentEnvelopes PercentEnvelopes(double percent)
		{
			return null;
		}

		///<summary>
		///Map Percentage Envelopes
		///</summary>
		///<returns></returns>
		///<example>$PercentEnvelopes(Close, percent)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PercentEnvelopes PercentEnvelopes(IDataSeries input, double percent)
		{
			return null;
		}

		///<summary>
		///This Indicator implements the rainbow presentation of moving averages (different periods) that shift in color when a different
		///moving average is crossed
		///</summary>
		///<returns></returns>
		///<example>$Rainbow(mAType, lowMA, highMA, step)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Rainbow Rainbow(rainbowMATypeEnum mAType, int lowMA, int highMA, int step)
		{
			// lowMA, highMA and step are unchecked. A step of 0 or lowMA greater than highMA is
			// accepted, and the result is null.
			return null;
		}

		///<summary>
		///This Indicator implements the rainbow presentation of moving averages (different periods) that shift in color when a different
		///moving average is crossed
		///</summary>
		///<returns></returns>
		///<example>$Rainbow(Close, mAType, lowMA, highMA, step)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Rainbow Rainbow(IDataSeries input, rainbowMATypeEnum mAType, int lowMA, int highMA, int step)
		{
			return null;
		}

		///<summary>
		///A percentage value of the speed at which the Bollinger Bands are increasing, derived from the width of the bands,
		///to tell you the speed that the market is moving.
		///</summary>
		///<returns></returns>
		///<example>$BBBreakOutSpeed(bandsDeviation, bandsPeriod, signalSize)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public BBBreakOutSpeed BBBreakOutSpeed(double bandsDeviation, int bandsPeriod, int signalSize)
		{
			// bandsDeviation may be any double, and bandsPeriod and signalSize any int. The call
			// returns null.
			return null;
		}

		///<summary>
		///A percentage value of the speed at which the Bollinger Bands are increasing, derived from the width of the bands,
		///to tell you the speed that the market is moving.
		///</summary>
		///<returns></returns>
		///<example>$BBBreakOutSpeed(Close, bandsDeviation, bandsPeriod, signalSize)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public BBBreakOutSpeed BBBreakOutSpeed(IDataSeries input, double bandsDeviation, int bandsPeriod, int signalSize)
		{
			return null;
		}

		///<summary>
		///Shows the day high, day low and day close of the days bars
		///</summary>
		///<returns></returns>
		///<example>$DayLines(showYesterdaysHigh, showYesterdaysLow, showYesterdaysClose, showTodaysOpen)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DayLines DayLines(bool showYesterdaysHigh, bool showYesterdaysLow, bool showYesterdaysClose, bool showTodaysOpen)
		{
			return null;
		}

		///<summary>
		///Shows the day high, day low and day close of the days bars
		///</summary>
		///<returns></returns>
		///<example>$DayLines(showYesterdaysHigh, showYesterdaysLow, showYesterdaysClose, showTodaysOpen, daysBack)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DayLines DayLines(bool showYesterdaysHigh, bool showYesterdaysLow, bool showYesterdaysClose, bool showTodaysOpen, int daysBack)
		{
			// daysBack is not range checked, so 0 or negative values return null like any other.
			return null;
		}

		///<summary>
		///Shows the day high, day low and day close of the days bars
		///</summary>
		///<returns></returns>
		///<example>$DayLines(Close, showYesterdaysHigh, showYesterdaysLow, showYesterdaysClose, showTodaysOpen)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DayLines DayLines(IDataSeries input, bool showYesterdaysHigh, bool showYesterdaysLow, bool showYesterdaysClose, bool showTodaysOpen)
		{
			return null;
		}

		///<summary>
		///Shows the day high, day low and day close of the days bars
		///</summary>
		///<returns></returns>
		///<example>$DayLines(Close, showYesterdaysHigh, showYesterdaysLow, showYesterdaysClose, showTodaysOpen, daysBack)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DayLines DayLines(IDataSeries input, bool showYesterdaysHigh, bool showYesterdaysLow, bool showYesterdaysClose, bool showTodaysOpen, int daysBack)
		{
			return null;
		}

		///<summary>
		///Displays distance from market climax
		///</summary>
		///<returns></returns>
		///<example>$ClimacticDistance(sMAPeriod, thresholdPercent)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ClimacticDistance ClimacticDistance(int sMAPeriod, int thresholdPercent)
		{
			// thresholdPercent is an int here, so fractional percentages cannot be passed. It is
			// not bounded to 0–100.
			return null;
		}

		///<summary>
		///Displays distance from market climax
		///</summary>
		///<returns></returns>
		///<example>$ClimacticDistance(Close, sMAPeriod, thresholdPercent)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ClimacticDistance ClimacticDistance(IDataSeries input, int sMAPeriod, int thresholdPercent)
		{
			return null;
		}

		///<summary>
		///ClimacticDistance
		///</summary>
		///<returns></returns>
		///<example>$ClimacticDistance(period, thresholdPercent, climacticColor)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ClimacticDistance ClimacticDistance(int period, int thresholdPercent, Color climacticColor)
		{
			// Overload resolution separates this form from the two-int one only by the trailing
			// Color. Passing Color.Empty still selects this overload.
			return null;
		}

		///<summary>
		///ClimacticDistance
		///</summary>
		///<returns></returns>
		///<example>$ClimacticDistance(Close, period, thresholdPercent, climacticColor)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ClimacticDistance ClimacticDistance(IDataSeries input, int sMAPeriod, int thresholdPercent, Color climacticColor)
		{
			// The parameter is named sMAPeriod here but period in the non-input overload.
			// Named-argument callers must use the name of the overload they target.
			return null;
		}

		///<summary>
		///Market Pressure indicator.
		///</summary>
		///<returns></returns>
		///<example>$MarketPressure(period, deviation, rangePercentage, momentumPeriod, lookBackPeriod)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MarketPressure MarketPressure(int period, double deviation, int rangePercentage, int momentumPeriod, int lookBackPeriod)
		{
			return null;
		}

		///<summary>
		///Market Pressure indicator.
		///</summary>
		///<returns></returns>
		///<example>$MarketPressure(Close, period, deviation, rangePercentage, momentumPeriod, lookBackPeriod)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MarketPressure MarketPressure(IDataSeries input, int period, double deviation, int rangePercentage, int momentumPeriod, int lookBackPeriod)
		{
			return null;
		}

		///<summary>
		///Divides timeframe into distinct swings / waves and calculates the swing volume per wave & more
		///</summary>
		///<returns></returns>
		///<example>$SwingHandler(sensibility, barsRequired)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SwingHandler SwingHandler(int sensibility, int barsRequired)
		{
			// The second int is barsRequired here but periods in the input overload. Named
			// arguments therefore differ between the two.
			return null;
		}

		///<summary>
		///Divides timeframe into distinct swings / waves and calculates the swing volume per wave & more
		///</summary>
		///<returns></returns>
		///<example>$SwingHandler(Close, sensibility, periods)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SwingHandler SwingHandler(IDataSeries input, int sensibility, int periods)
		{
			return null;
		}

		///<summary>
		///AcceleratorOscillator
		///</summary>
		///<returns></returns>
		///<example>$AcceleratorOscillator(lowerPeriod, higherPeriod, period)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public AcceleratorOscillator AcceleratorOscillator(int lowerPeriod, int higherPeriod, int period)
		{
			return null;
		}

		///<summary>
		///AcceleratorOscillator
		///</summary>
		///<returns></returns>
		///<example>$AcceleratorOscillator(Close, lowerPeriod, higherPeriod, period)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public AcceleratorOscillator AcceleratorOscillator(IDataSeries input, int lowerPeriod, int higherPeriod, int period)
		{
			return null;
		}

		///<summary>
		///GapSMA
		///</summary>
		///<returns></returns>
		///<example>$GapSMA(period)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public GapSMA GapSMA(int period)
		{
			return null;
		}

		///<summary>
		///GapSMA
		///</summary>
		///<returns></returns>
		///<example>$GapSMA(Close, sMAPeriod)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public GapSMA GapSMA(IDataSeries input, int sMAPeriod)
		{
			return null;
		}

		///<summary>
		///FreeRide
		///</summary>
		///<returns></returns>
		///<example>$FreeRide(direction, rangeMultiplier, tfNumber, checkBBWidth, tfsAboveCurrent)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LocationPointFreeRide FreeRide(LocationPointFreeRide.FreeRideDirection direction, double rangeMultiplier, int tfNumber, bool checkBBWidth, int tfsAboveCurrent)
		{
			// The nested FreeRideDirection enum fixes this signature to LocationPointFreeRide.
			// tfNumber and tfsAboveCurrent are not validated.
			return null;
		}

		///<summary>
		///FreeRide
		///</summary>
		///<returns></returns>
		///<example>$FreeRide(Close, direction, rangeMultiplier, tfNumber, checkBBWidth, tfsAboveCurrent)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LocationPointFreeRide FreeRide(IDataSeries input, LocationPointFreeRide.FreeRideDirection direction, double rangeMultiplier, int tfNumber, bool checkBBWidth, int tfsAboveCurrent)
		{
			return null;
		}

		///<summary>
		///Provides visual heatmaps where intensity for both buying and selling pressure is highlighted to show market footprints.
		///</summary>
		///<returns></returns>
		///<example>$LP_HeatMap(barsLookBack, isExponential)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LocationPointHeatmap LP_HeatMap(int barsLookBack, bool isExponential)
		{
			// barsLookBack is not checked for zero or negative values, and the result is null.
			return null;
		}

		///<summary>
		///Provides visual heatmaps where intensity for both buying and selling pressure is highlighted to show market footprints.
		///</summary>
		///<returns></returns>
		///<example>$LP_HeatMap(Close, barsLookBack, isExponential)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LocationPointHeatmap LP_HeatMap(IDataSeries input, int barsLookBack, bool isExponential)
		{
			return null;
		}

		///<summary>
		///Adds an option feed listener to a bar. Feed symbol, type, right, and expiry must be set in the indicator settings.
		///Invokes _optionsFeedDataUpdate every 1 second
		///<para><b>Note:</b> Add this indicator to one bar. Check the Debug Messages to verify data is collected.</para>
		///</summary>
		///<returns></returns>
		///<example>$OptionListener(update, optionType, strike, expiry)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Indicators.OptionListener OptionListener(OptionUpdateType update, OptionType optionType, double strike, string expiry)
		{
			// The expiry string is not parsed or validated, so an empty or null string is
			// accepted. strike may be any double.
			return null;
		}

		///<summary>
		///Adds an option feed listener to a bar. Feed symbol, type, right, and expiry must be set in the indicator settings.
		///Invokes _optionsFeedDataUpdate every 1 second
		///<para><b>Note:</b> Add this indicator to one bar. Check the Debug Messages to verify data is collected.</para>
		///</summary>
		///<returns></returns>
		///<example>$OptionListener(Close, update, optionType, strike, expiry)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Indicators.OptionListener OptionListener(IDataSeries inSeries, OptionUpdateType update, OptionType optionType, double strike, string expiryStr)
		{
			// The parameter names inSeries and expiryStr differ from the input/expiry names used
			// elsewhere, which matters only for named-argument calls.
			return null;
		}

		///<summary>
		///Adds an option feed listener to a bar. Feed symbol, type, right, and expiry must be set in the indicator settings.
		///Invokes optionLastUpdate every 1 second
		///<para><b>Note:</b> Add this indicator to one bar. Check the Debug Messages to verify data is collected.</para>
		///</summary>
		///<returns></returns>
		///<example>$OptionMultilineListener(optionType, strike, expiry)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Indicators.OptionMultilineListener OptionMultilineListener(OptionType optionType, double strike, string expiry)
		{
			// Unlike OptionListener this variant takes no OptionUpdateType, so the two cannot
			// share call sites positionally.
			return null;
		}

		///<summary>
		///Adds an option feed listener to a bar. Feed symbol, type, right, and expiry must be set in the indicator settings.
		///Invokes optionLastUpdate every 1 second
		///<para><b>Note:</b> Add this indicator to one bar. Check the Debug Messages to verify data is collected.</para>
		///</summary>
		///<returns></returns>
		///<example>$OptionMultilineListener(Close, optionType, strike, expiry)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Indicators.OptionMultilineListener OptionMultilineListener(IDataSeries inSeries, OptionType optionType, double strike, string expiryStr)
		{
			return null;
		}

		///<summary>
		///Adds an option feed listener to a bar.
		///Finds options (call/put) at the money (ATM) for the closest expiry of the current feed symbol.
		// Feed symbol must be set in the indicator settings.
		// Invokes _optionsFeedDataUpdateAtm every 1 second until ATM option data is found.
		///<para><b>Note:</b> Add this indicator to one bar. Check the <b>Debug Messages</b> to verify data is collected.</para>
		///</summary>
		///<returns></returns>
		///<example>$OptionListenerAtm(update, optionType)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Indicators.OptionListenerAtm OptionListenerAtm(OptionUpdateType update, OptionType optionType)
		{
			// Takes only the update kind and option type, with no strike or expiry. The result is
			// null.
			return null;
		}

		///<summary>
		///Adds an option feed listener to a bar.
		///Finds options (call/put) at the money (ATM) for the closest expiry of the current feed symbol.
		// Feed symbol must be set in the indicator settings.
		// Invokes _optionsFeedDataUpdateAtm every 1 second until ATM option data is found.
		///<para><b>Note:</b> Add this indicator to one bar. Check the <b>Debug Messages</b> to verify data is collected.</para>
		///</summary>
		///<returns></returns>
		///<example>$OptionListenerAtm(Close, update, optionType)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Indicators.OptionListenerAtm OptionListenerAtm(IDataSeries inSeries, OptionUpdateType update, OptionType optionType)
		{
			return null;
		}

		///<summary>
		///Support & Resistance Areas.
		///</summary>
		///<returns></returns>
		///<example>$SupportResistanceAreas(sensibilityFactor, ATRRangeFactor, levels, colorHigherHigh, colorHigherLow, colorLowerHigh, colorLowerLow, opacity)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ValmeTor.Base.Indicators.SupportResistanceAreas SupportResistanceAreas(int sensibilityFactor, double ATRRangeFactor, int levels, Color colorHigherHigh, Color colorHigherLow, Color colorLowerHigh, Color colorLowerLow, int opacity)
		{
			// opacity is an int with no range check, so values outside any colour alpha range are
			// accepted. The four Color arguments are all positional and the same type, so swapping
			// them compiles without warning.
			return null;
		}

		///<summary>
		///Support & Resistance Areas.
		///</summary>
		///<returns></returns>
		///<example>$SupportResistanceAreas(Close, sensibilityFactor, ATRRangeFactor, levels, colorHigherHigh, colorHigherLow, colorLowerHigh, colorLowerLow, opacity)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ValmeTor.Base.Indicators.SupportResistanceAreas SupportResistanceAreas(IDataSeries input, int sensibilityFactor, double ATRRangeFactor, int levels, Color colorHigherHigh, Color colorHigherLow, Color colorLowerHigh, Color colorLowerLow, int opacity)
		{
			return null;
		}

		///<summary>
		///HNDProbability
		///</summary>
		///<returns></returns>
		///<example>$HNDProbability(period)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public HNDProbability HNDProbability(int period)
		{
			return null;
		}

		///<summary>
		///HNDProbability
		///</summary>
		///<returns></returns>
		///<example>$HNDProbability(Close, period)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public HNDProbability HNDProbability(IDataSeries input, int period)
		{
			return null;
		}

		///<summary>
		///HOLD 'N' Days
		///</summary>
		///<returns></returns>
		///<example>$HoldNDays(period, showProbability)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public HoldNDays HoldNDays(int period, bool showProbability)
		{
			return null;
		}

		///<summary>
		///HOLD 'N' Days
		///</summary>
		///<returns></returns>
		///<example>$HoldNDays(Close, period, showProbability)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public HoldNDays HoldNDays(IDataSeries input, int period, bool showProbability)
		{
			return null;
		}

		///<summary>
		///This indicator exposes earnings date, estimated earnings date and time after market close.
		///<para>Data is from Yahoo Finance. Data is delayed, can be incorrect.</para>
		///<para>Data is calculated per instrument on every new day.</para>
		///<para>Graphics tools like vertical lines cannot show the date correctly yet - 
		/// set the Values property to the Earnings plot only when using the outputs on a chart.</para>
		///</summary>
		///<returns></returns>
		///<example>$EarningsDate()</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public EarningsDate EarningsDate(IDataSeries input)
		{
			// Only an input-taking overload exists, so callers must always pass a series. The
			// result is null.
			return null;
		}

		///<summary>
		///This indicator exposes stock ex-dividends, payment and declaration date and the stock regular dividend.
		///<para>Data is from Yahoo Finance. Data is delayed, can be incorrect.</para>
		///<para>Data is calculated per instrument on every new day.</para>
		///<para>Graphics tools like vertical lines cannot show the date correctly yet.
		/// Set the Values property to the dividend Ex plot only when using the outputs on a chart.</para>
		///<para>Use it with Strategies, e.g. AvoidEarnings.</para>
		///</summary>
		///<returns></returns>
		///<example>$DividendsDate()</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DividendsDate DividendsDate(IDataSeries input)
		{
			// Input-only like EarningsDate, and the result is null.
			return null;
		}

		///<summary>
		/// plots the relationship between 
		/// <para>- the close price of the current bar's instrument</para>
		/// <para>- the close price of the secondInstrument</para>
		/// </summary>
		/// <param name="input">Close of current bar's instrument</param>
		/// <param name="secondInstrument">ValbeZa instrument of interest ex. WMT</param>
		/// <param name="period">Interval to show the moving co-relation between instruments</param>
		/// <returns></returns>
		/// <example>$InstrumentsCorrelation(secondInstrument, 30)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public InstrumentsCorrelation InstrumentsCorrelation(IDataSeries input, IInstrument secondInstrument, int period)
		{
			// secondInstrument is not null-checked and period is not validated. The call returns
			// null.
			return null;
		}

		/// <summary>
		/// No input overload exists for RangeIndicator. Any period returns null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RangeIndicator RangeIndicator(int period)
		{
			return null;
		}

		#endregion
	}
}
