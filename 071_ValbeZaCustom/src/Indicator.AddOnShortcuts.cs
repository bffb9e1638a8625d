#region Using declarations
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Plugins;
using ValbeZa.Custom.Indicators;
using ValmeTor.Base.Indicators;
using ValbeZa.Custom.Indicators.Fundamentals.Earnings;
using ValbeZa.Custom.Indicators.Fundamentals.Misc;
#endregion

namespace ValbeZa.Custom
{
	/// <summary>
	/// Abstract base for custom indicators. Each shortcut below comes as an overload pair, one
	/// reading the default series and one taking an explicit IDataSeries. Each creates or reuses a
	/// cached instance through CachedCalculationUnits.
	/// </summary>
	public abstract partial class Indicator : IndicatorBase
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
			return IchimokuCloud(InSeries, periodFast, periodMedium, periodSlow);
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
			return CachedCalculationUnits.GetCachedIndicator<IchimokuCloud>(input, i => i.PeriodFast == periodFast && i.PeriodMedium == periodMedium && i.PeriodSlow == periodSlow, i => { i.PeriodFast = periodFast; i.PeriodMedium = periodMedium; i.PeriodSlow = periodSlow; });
		}

		///<summary>
		///Moving Average Envelopes indicator.
		///</summary>
		///<returns></returns>
		///<example>$MAEnvelopes(mAType, period, envelopePercentage)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MAEnvelopes MAEnvelopes(MAEnvelopesMAType mAType, int period, double envelopePercentage)
		{
			return MAEnvelopes(InSeries, mAType, period, envelopePercentage);
		}

		///<summary>
		///Moving Average Envelopes indicator.
		///</summary>
		///<returns></returns>
		///<example>$MAEnvelopes(Close, mAType, period, envelopePercentage)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MAEnvelopes MAEnvelopes(IDataSeries input, MAEnvelopesMAType mAType, int period, double envelopePercentage)
		{
			return CachedCalculationUnits.GetCachedIndicator<MAEnvelopes>(input, i => i.MAType == mAType && i.Period == period && i.EnvelopePercentage == envelopePercentage, i => { i.MAType = mAType; i.Period = period; i.EnvelopePercentage = envelopePercentage; });
		}

		///<summary>
		///Gets the day data for the close, high, low and open for a given day in the chart.
		///</summary>
		///<returns></returns>
		///<example>$GetDayBar(daysAgo)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public GetDayBar GetDayBar(int daysAgo)
		{
			return GetDayBar(InSeries, daysAgo);
		}

		///<summary>
		///Gets the day data for the close, high, low and open for a given day in the chart.
		///</summary>
		///<returns></returns>
		///<example>$GetDayBar(Close, daysAgo)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public GetDayBar GetDayBar(IDataSeries input, int daysAgo)
		{
			return CachedCalculationUnits.GetCachedIndicator<GetDayBar>(input, i => i.DaysAgo == daysAgo, i => i.DaysAgo = daysAgo);
		}

		///<summary>
		///Calculates a moving average of ticks & sums up the volume.
		///</summary>
		///<returns></returns>
		///<example>$TickCounter(tickCounterUpDown, tickCounterAbsPercent, textFont, textColor)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TickCounter TickCounter(TickCounterUpDown upDown, TickCounterAbsPercent absPercent, Font textFont, Color textColor)
		{
			return TickCounter(InSeries, upDown, absPercent, textFont, textColor);
		}

		///<summary>
		///Calculates a moving average of ticks & sums up the volume.
		///</summary>
		///<returns></returns>
		///<example>$TickCounter(Close, tickCounterUpDown, tickCounterAbsPercent, textFont, textColor)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TickCounter TickCounter(IDataSeries input, TickCounterUpDown upDown, TickCounterAbsPercent absPercent, Font textFont, Color textColor)
		{
			return CachedCalculationUnits.GetCachedIndicator<TickCounter>(input, i => i.UpDown == upDown && i.AbsPercent == absPercent && i.TextFont == textFont && i.TextColor == textColor, i => { i.UpDown = upDown; i.AbsPercent = absPercent; i.TextFont = textFont; i.TextColor = textColor; });
		}

		///<summary>
		///Draws boxes covering 3 timeframes.
		///</summary>
		///<returns></returns>
		///<example>$MTFBoxes()</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MTFBoxes MTFBoxes()
		{
			return MTFBoxes(InSeries);
		}

		///<summary>
		///Draws boxes covering 3 timeframes.
		///</summary>
		///<returns></returns>
		///<example>$MTFBoxes(Close)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MTFBoxes MTFBoxes(IDataSeries input)
		{
			return CachedCalculationUnits.GetCachedIndicator<MTFBoxes>(input);
		}

		///<summary>
		///Displays the Bid and Ask Volume indicator.
		///</summary>
		///<returns></returns>
		///<example>$ShowBidAsk(textFont, textColor)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ShowBidAsk ShowBidAsk(Font textFont, Color textColor)
		{
			return ShowBidAsk(InSeries, textFont, textColor);
		}

		///<summary>
		///Displays the Bid and Ask Volume indicator.
		///</summary>
		///<returns></returns>
		///<example>$ShowBidAsk(Close, textFont, textColor)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ShowBidAsk ShowBidAsk(IDataSeries input, Font textFont, Color textColor)
		{
			return CachedCalculationUnits.GetCachedIndicator<ShowBidAsk>(input, i => i.TextFont == textFont && i.TextColor == textColor, i => { i.TextFont = textFont; i.TextColor = textColor; });
		}

		///<summary>
		///Dislays a horizontal line at the last bars closing price
		///</summary>
		///<returns></returns>
		///<example>$PriceLine(lineColor, lineStyle, lineWidth)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PriceLine PriceLine(Color lineColor, DashStyle lineStyle, int lineWidth)
		{
			return PriceLine(InSeries, lineColor, lineStyle, lineWidth);
		}

		///<summary>
		///Dislays a horizontal line at the last bars closing price
		///</summary>
		///<returns></returns>
		///<example>$PriceLine(Close, lineColor, lineStyle, lineWidth)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PriceLine PriceLine(IDataSeries input, Color lineColor, DashStyle lineStyle, int lineWidth)
		{
			return CachedCalculationUnits.GetCachedIndicator<PriceLine>(input, i => i.LineColor == lineColor && i.LineStyle == lineStyle && i.LineWidth == lineWidth, i => { i.LineColor = lineColor; i.LineStyle = lineStyle; i.LineWidth = lineWidth; });
		}

		///<summary>
		///Simple Plugin Template - Displays basic information in the upper right corner of the Indicator Panel
		///</summary>
		///<returns></returns>
		///<example>$Info()</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Info Info()
		{
			return Info(InSeries);
		}

		///<summary>
		///Simple Plugin Template - Displays basic information in the upper right corner of the Indicator Panel
		///</summary>
		///<returns></returns>
		///<example>$Info(Close)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Info Info(IDataSeries input)
		{
			return CachedCalculationUnits.GetCachedIndicator<Info>(input);
		}

		///<summary>
		///Simple indicator wrapper for using the cumulative index
		///</summary>
		///<returns></returns>
		///<example>$CumulativeIndexIndicator()</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ValbeZa.API.CumulativeIndexIndicator CumulativeIndexIndicator()
		{
			return CumulativeIndexIndicator(InSeries);
		}

		///<summary>
		///Simple indicator wrapper for using the cumulative index
		///</summary>
		///<returns></returns>
		///<example>$CumulativeIndexIndicator(Close)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ValbeZa.API.CumulativeIndexIndicator CumulativeIndexIndicator(IDataSeries input)
		{
			return CachedCalculationUnits.GetCachedIndicator<ValbeZa.API.CumulativeIndexIndicator>(input);
		}

		///<summary>
		///This indicator exposes the open bar serie, which can be used by other programmers
		///</summary>
		///<returns></returns>
		///<example>$BarsSerie()</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public BarsSerie BarsSerie()
		{
			return BarsSerie(InSeries);
		}

		///<summary>
		///This indicator exposes the open bar serie, which can be used by other programmers
		///</summary>
		///<returns></returns>
		///<example>$BarsSerie(Close)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public BarsSerie BarsSerie(IDataSeries input)
		{
			return CachedCalculationUnits.GetCachedIndicator<BarsSerie>(input);
		}

		///<summary>
		///Multi-timeframe Inside Bar indicator.
		///</summary>
		///<returns></returns>
		///<example>$InsideBarsMT()</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public InsideBarsMT InsideBarsMT()
		{
			return CachedCalculationUnits.GetCachedIndicator<InsideBarsMT>(InSeries);
		}

		///<summary>
		///Multi-timeframe Inside Bar indicator.
		///</summary>
		///<returns></returns>
		///<example>$InsideBarsMT(toleranceUnit, toleranceValue)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public InsideBarsMT InsideBarsMT(InsideBarsMTToleranceUnit toleranceUnit, double toleranceValue)
		{
			return InsideBarsMT(InSeries, toleranceUnit, toleranceValue);
		}

		///<summary>
		///Multi-timeframe Inside Bar indicator.
		///</summary>
		///<returns></returns>
		///<example>$InsideBarsMT(Close, toleranceUnit, toleranceValue)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public InsideBarsMT InsideBarsMT(IDataSeries input, InsideBarsMTToleranceUnit toleranceUnit, double toleranceValue)
		{
			return CachedCalculationUnits.GetCachedIndicator<InsideBarsMT>(input, i => i.ToleranceUnit == toleranceUnit && i.ToleranceValue == toleranceValue, i => { i.ToleranceUnit = toleranceUnit; i.ToleranceValue = toleranceValue; });
		}

		///<summary>
		///P123
		///</summary>
		///<returns></returns>
		///<example>$P123(trendSize)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public P123 P123(int trendSize)
		{
			return P123(InSeries, trendSize);
		}

		/// <summary>
		/// p1_23
		/// </summary>
		/// <param name="trendSize"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public P123 P123(int trendSize, P123.NecessaryDataSeries necessaryDataSeries)
		{
			return P123(InSeries, trendSize, necessaryDataSeries);
		}

		///<summary>
		///P123
		///</summary>
		///<returns></returns>
		///<example>$P123(Close, trendSize)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public P123 P123(IDataSeries input, int trendSize)
		{
			return CachedCalculationUnits.GetCachedIndicator<P123>(input, i => i.TrendSize == trendSize, i => i.TrendSize = trendSize);
		}

		/// <summary>
		/// p1_23
		/// </summary>
		/// <param name="trendSize"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public P123 P123(IDataSeries input, int trendSize, P123.NecessaryDataSeries necessaryDataSeries)
		{
			return CachedCalculationUnits.GetCachedIndicator<P123>(input, i => i.TrendSize == trendSize && i.DataSeries4Return == necessaryDataSeries, i => { i.TrendSize = trendSize; i.DataSeries4Return = necessaryDataSeries; });
		}

		///<summary>
		///P123Adv - This second version of P1_23 just slightly diverges from the original one
		///</summary>
		///<returns></returns>
		///<example>$P123Adv(trendSize)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public P123Adv P123Adv(int trendSize)
		{
			return P123Adv(InSeries, trendSize);
		}

		/// <summary>
		/// p1_23Adv
		/// </summary>
		/// <param name="trendSize"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public P123Adv P123Adv(int trendSize, P123Adv.NecessaryDataSeries necessaryDataSeries)
		{
			return P123Adv(InSeries, trendSize, necessaryDataSeries);
		}

		///<summary>
		///P123Adv - This second version of P1_23 just slightly diverges from the original one
		///</summary>
		///<returns></returns>
		///<example>$P123Adv(Close, trendSize)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public P123Adv P123Adv(IDataSeries input, int trendSize)
		{
			return CachedCalculationUnits.GetCachedIndicator<P123Adv>(input, i => i.TrendSize == trendSize, i => i.TrendSize = trendSize);
		}

		/// <summary>
		/// p1_23Adv
		/// </summary>
		/// <param name="trendSize"></param>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public P123Adv P123Adv(IDataSeries input, int trendSize, P123Adv.NecessaryDataSeries necessaryDataSeries)
		{
			return CachedCalculationUnits.GetCachedIndicator<P123Adv>(input, i => i.TrendSize == trendSize && i.DataSeries4Return == necessaryDataSeries, i => { i.TrendSize = trendSize; i.DataSeries4Return = necessaryDataSeries; });
		}

		///<summary>
		///P123Pro
		///</summary>
		///<returns></returns>
		///<example>$P123Pro(trendSize, breakageP2, extInfo, p2Distance, p3Distance, p3BreakageDistance)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public P123Pro P123Pro(int trendSize, int breakageP2, P123ProInfo extInfo, double p2Distance, double p3Distance, double p3BreakageDistance)
		{
			return P123Pro(InSeries, trendSize, breakageP2, extInfo, p2Distance, p3Distance, p3BreakageDistance);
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
			return P123Pro(InSeries, trendSize, necessaryDataSeries, breakageP2, extInfo, p2Distance, p3Distance, p3BreakageDistance);
		}

		///<summary>
		///P123Pro
		///</summary>
		///<returns></returns>
		///<example>$P123Pro(Close, trendSize, breakageP2, extInfo, p2Distance, p3Distance, p3BreakageDistance)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public P123Pro P123Pro(IDataSeries input, int trendSize, int breakageP2, P123ProInfo extInfo, double p2Distance, double p3Distance, double p3BreakageDistance)
		{
			return CachedCalculationUnits.GetCachedIndicator<P123Pro>(input, i => i.TrendSize == trendSize && i.BreakageP2 == breakageP2 && i.ExtInfo == extInfo && i.P2Distance == p2Distance && i.P3Distance == p3Distance && i.P3BreakageDistance == p3BreakageDistance, i => { i.TrendSize = trendSize; i.BreakageP2 = breakageP2; i.ExtInfo = extInfo; i.P2Distance = p2Distance; i.P3Distance = p3Distance; i.P3BreakageDistance = p3BreakageDistance; });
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
			return CachedCalculationUnits.GetCachedIndicator<P123Pro>(input, i => i.TrendSize == trendSize && i.DataSeries4Return == necessaryDataSeries && i.BreakageP2 == breakageP2 && i.ExtInfo == extInfo && i.P2Distance == p2Distance && i.P3Distance == p3Distance && i.P3BreakageDistance == p3BreakageDistance, i => { i.TrendSize = trendSize; i.DataSeries4Return = necessaryDataSeries; i.BreakageP2 = breakageP2; i.ExtInfo = extInfo; i.P2Distance = p2Distance; i.P3Distance = p3Distance; i.P3BreakageDistance = p3BreakageDistance; });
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
			return P123Pro(InSeries, trendSize, breakageP2, extInfo, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS);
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
			return P123Pro(InSeries, trendSize, necessaryDataSeries, breakageP2, extInfo, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS);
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
			return P123Pro(InSeries, trendSize, necessaryDataSeries, breakageP2, extInfo, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS, p123ProCalculateOn, breakOutCalculateOn);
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
			return CachedCalculationUnits.GetCachedIndicator<P123Pro>(InSeries, i => i.TrendSize == trendSize && i.DataSeries4Return == necessaryDataSeries && i.BreakageP2 == breakageP2 && i.ExtInfo == extInfo && i.P2ValidationMethod == validationMethod && i.P2Distance == p2Distance && i.P3Distance == p3Distance && i.P3BreakageDistance == p3BreakageDistance && i.BreakTheTrendByCS == breakTheTrendByCS && i.P123CalculateOn == p123ProCalculateOn, i => { i.TrendSize = trendSize; i.DataSeries4Return = necessaryDataSeries; i.BreakageP2 = breakageP2; i.ExtInfo = extInfo; i.P2ValidationMethod = validationMethod; i.P2Distance = p2Distance; i.P3Distance = p3Distance; i.P3BreakageDistance = p3BreakageDistance; i.BreakTheTrendByCS = breakTheTrendByCS; i.P123CalculateOn = p123ProCalculateOn; });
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
			return CachedCalculationUnits.GetCachedIndicator<P123Pro>(input, i => i.TrendSize == trendSize && i.BreakageP2 == breakageP2 && i.ExtInfo == extInfo && i.P2ValidationMethod == validationMethod && i.P2Distance == p2Distance && i.P3Distance == p3Distance && i.P3BreakageDistance == p3BreakageDistance && i.BreakTheTrendByCS == breakTheTrendByCS && i.P123CalculateOn == p123ProCalculateOn && i.BreakOutCalculateOn == breakOutCalculateOn, i => { i.TrendSize = trendSize; i.BreakageP2 = breakageP2; i.ExtInfo = extInfo; i.P2ValidationMethod = validationMethod; i.P2Distance = p2Distance; i.P3Distance = p3Distance; i.P3BreakageDistance = p3BreakageDistance; i.BreakTheTrendByCS = breakTheTrendByCS; i.P123CalculateOn = p123ProCalculateOn; i.BreakOutCalculateOn = breakOutCalculateOn; });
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
			return CachedCalculationUnits.GetCachedIndicator<P123Pro>(input, i => i.TrendSize == trendSize && i.BreakageP2 == breakageP2 && i.ExtInfo == extInfo && i.P2ValidationMethod == validationMethod && i.P2Distance == p2Distance && i.P3Distance == p3Distance && i.P3BreakageDistance == p3BreakageDistance && i.BreakTheTrendByCS == breakTheTrendByCS, i => { i.TrendSize = trendSize; i.BreakageP2 = breakageP2; i.ExtInfo = extInfo; i.P2ValidationMethod = validationMethod; i.P2Distance = p2Distance; i.P3Distance = p3Distance; i.P3BreakageDistance = p3BreakageDistance; i.BreakTheTrendByCS = breakTheTrendByCS; });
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
			return CachedCalculationUnits.GetCachedIndicator<P123Pro>(input, i => i.TrendSize == trendSize && i.DataSeries4Return == necessaryDataSeries && i.BreakageP2 == breakageP2 && i.ExtInfo == extInfo && i.P2ValidationMethod == validationMethod && i.P2Distance == p2Distance && i.P3Distance == p3Distance && i.P3BreakageDistance == p3BreakageDistance && i.BreakTheTrendByCS == breakTheTrendByCS, i => { i.TrendSize = trendSize; i.DataSeries4Return = necessaryDataSeries; i.BreakageP2 = breakageP2; i.ExtInfo = extInfo; i.P2ValidationMethod = validationMethod; i.P2Distance = p2Distance; i.P3Distance = p3Distance; i.P3BreakageDistance = p3BreakageDistance; i.BreakTheTrendByCS = breakTheTrendByCS; });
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
			return CachedCalculationUnits.GetCachedIndicator<P123Pro>(input, i => i.TrendSize == trendSize && i.DataSeries4Return == necessaryDataSeries && i.BreakageP2 == breakageP2 && i.ExtInfo == extInfo && i.P2ValidationMethod == validationMethod && i.P2Distance == p2Distance && i.P3Distance == p3Distance && i.P3BreakageDistance == p3BreakageDistance && i.BreakTheTrendByCS == breakTheTrendByCS && i.P123CalculateOn == p123ProCalculateOn && i.BreakOutCalculateOn == breakOutCalculateOn, i => { i.TrendSize = trendSize; i.DataSeries4Return = necessaryDataSeries; i.BreakageP2 = breakageP2; i.ExtInfo = extInfo; i.P2ValidationMethod = validationMethod; i.P2Distance = p2Distance; i.P3Distance = p3Distance; i.P3BreakageDistance = p3BreakageDistance; i.BreakTheTrendByCS = breakTheTrendByCS; i.P123CalculateOn = p123ProCalculateOn; i.BreakOutCalculateOn = breakOutCalculateOn; });
		}

		///<summary>
		///Draws a horozontal line based on a day change
		///</summary>
		///<returns></returns>
		///<example>$SessionBreakLines(includeWeekends, lineColor, lineStyle, lineWidth)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SessionBreakLines SessionBreakLines(bool includeWeekends, Color lineColor, DashStyle lineStyle, int lineWidth)
		{
			return SessionBreakLines(InSeries, includeWeekends, lineColor, lineStyle, lineWidth);
		}

		///<summary>
		///Draws a horozontal line based on a day change
		///</summary>
		///<returns></returns>
		///<example>$SessionBreakLines(Close, includeWeekends, lineColor, lineStyle, lineWidth)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SessionBreakLines SessionBreakLines(IDataSeries input, bool includeWeekends, Color lineColor, DashStyle lineStyle, int lineWidth)
		{
			return CachedCalculationUnits.GetCachedIndicator<SessionBreakLines>(input, i => i.IncludeWeekends == includeWeekends && i.LineColor == lineColor && i.LineStyle == lineStyle && i.LineWidth == lineWidth, i => { i.IncludeWeekends = includeWeekends; i.LineColor = lineColor; i.LineStyle = lineStyle; i.LineWidth = lineWidth; });
		}

		///<summary>
		///Draws a horizontal line for the 50% price of an open volume bar
		///</summary>
		///<returns></returns>
		///<example>$VolumeProfile()</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VolumeProfile VolumeProfile()
		{
			return VolumeProfile(InSeries);
		}

		///<summary>
		///Draws a horizontal line for the 50% price of an open volume bar
		///</summary>
		///<returns></returns>
		///<example>$VolumeProfile(Close)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VolumeProfile VolumeProfile(IDataSeries input)
		{
			return CachedCalculationUnits.GetCachedIndicator<VolumeProfile>(input);
		}

		///<summary>
		///Volume Zones
		///</summary>
		///<returns></returns>
		///<example>$VolumeZones()</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VolumeZones VolumeZones()
		{
			return VolumeZones(InSeries);
		}

		///<summary>
		///Volume Zones
		///</summary>
		///<returns></returns>
		///<example>$VolumeZones(Close)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public VolumeZones VolumeZones(IDataSeries input)
		{
			return CachedCalculationUnits.GetCachedIndicator<VolumeZones>(input);
		}

		///<summary>
		///Reversal Bars
		///</summary>
		///<returns></returns>
		///<example>$ReversalBars()</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ReversalBars ReversalBars()
		{
			return ReversalBars(InSeries);
		}

		///<summary>
		///Reversal Bars
		///</summary>
		///<returns></returns>
		///<example>$ReversalBars(Close)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ReversalBars ReversalBars(IDataSeries input)
		{
			return CachedCalculationUnits.GetCachedIndicator<ReversalBars>(input);
		}

		/// <summary>
		/// This plugin is basically another version of the p1-23 and should serve the exact same purpose, but is based
		/// upon two moving averages instead of cumulative high and low
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MarketPhases MarketPhases(int trendSize)
		{
			return MarketPhases(InSeries, trendSize);
		}

		/// <summary>
		/// This plugin is basically another version of the p1-23 and should serve the exact same purpose, but is based
		/// upon two moving averages instead of cumulative high and low
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MarketPhases MarketPhases(IDataSeries input, int trendSize)
		{
			return CachedCalculationUnits.GetCachedIndicator<MarketPhases>(input, i => i.TrendSize == trendSize, i => i.TrendSize = trendSize);
		}

		/// <summary>
		/// This plugin is basically another version of the p1-23 and should serve the exact same purpose, but is based
		/// upon two moving averages instead of cumulative high and low
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MarketPhasesAdv MarketPhasesAdv(int trendSize)
		{
			return MarketPhasesAdv(InSeries, trendSize);
		}

		/// <summary>
		/// This plugin is basically another version of the p1-23 and should serve the exact same purpose, but is based
		/// upon two moving averages instead of cumulative high and low
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MarketPhasesAdv MarketPhasesAdv(int trendSize, double phase4Level, double phase5Level)
		{
			return MarketPhasesAdv(InSeries, trendSize, phase4Level, phase5Level);
		}

		/// <summary>
		/// This plugin is basically another version of the p1-23 and should serve the exact same purpose, but is based
		/// upon two moving averages instead of cumulative high and low
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MarketPhasesAdv MarketPhasesAdv(IDataSeries input, int trendSize)
		{
			return CachedCalculationUnits.GetCachedIndicator<MarketPhasesAdv>(input, i => i.TrendSize == trendSize, i => i.TrendSize = trendSize);
		}

		/// <summary>
		/// This plugin is basically another version of the p1-23 and should serve the exact same purpose, but is based
		/// upon two moving averages instead of cumulative high and low
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MarketPhasesAdv MarketPhasesAdv(IDataSeries input, int trendSize, double phase4Level, double phase5Level)
		{
			return CachedCalculationUnits.GetCachedIndicator<MarketPhasesAdv>(input, i => i.TrendSize == trendSize && i.Phase4Level == phase4Level && i.Phase5Level == phase5Level, i => { i.TrendSize = trendSize; i.Phase4Level = phase4Level; i.Phase5Level = phase5Level; });
		}

		/// <summary>
		/// This plugin is basically another version of the p1-23 and should serve the exact same purpose, but is based
		/// upon two moving averages instead of cumulative high and low
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MarketPhasesPro MarketPhasesPro(int trendSize, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
		{
			return MarketPhasesPro(InSeries, trendSize, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS);
		}

		/// <summary>
		/// This plugin is basically another version of the p1-23 and should serve the exact same purpose, but is based
		/// upon two moving averages instead of cumulative high and low
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MarketPhasesPro MarketPhasesPro(int trendSize, double phase4Level, double phase5Level, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
		{
			return MarketPhasesPro(InSeries, trendSize, phase4Level, phase5Level, validationMethod, p2Distance, p3Distance, p3BreakageDistance, breakTheTrendByCS);
		}

		/// <summary>
		/// This plugin is basically another version of the p1-23 and should serve the exact same purpose, but is based
		/// upon two moving averages instead of cumulative high and low
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MarketPhasesPro MarketPhasesPro(IDataSeries input, int trendSize, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
		{
			return CachedCalculationUnits.GetCachedIndicator<MarketPhasesPro>(input, i => i.TrendSize == trendSize && i.P2ValidationMethod == validationMethod && i.P2Distance == p2Distance && i.P3Distance == p3Distance && i.P3BreakageDistance == p3BreakageDistance && i.BreakTheTrendByCS == breakTheTrendByCS, i => { i.TrendSize = trendSize; i.P2ValidationMethod = validationMethod; i.P2Distance = p2Distance; i.P3Distance = p3Distance; i.P3BreakageDistance = p3BreakageDistance; i.BreakTheTrendByCS = breakTheTrendByCS; });
		}

		/// <summary>
		/// This plugin is basically another version of the p1-23 and should serve the exact same purpose, but is based
		/// upon two moving averages instead of cumulative high and low
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MarketPhasesPro MarketPhasesPro(IDataSeries input, int trendSize, double phase4Level, double phase5Level, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS)
		{
			return CachedCalculationUnits.GetCachedIndicator<MarketPhasesPro>(input, i => i.TrendSize == trendSize && i.Phase4Level == phase4Level && i.Phase5Level == phase5Level && i.P2ValidationMethod == validationMethod && i.P2Distance == p2Distance && i.P3Distance == p3Distance && i.P3BreakageDistance == p3BreakageDistance && i.BreakTheTrendByCS == breakTheTrendByCS, i => { i.TrendSize = trendSize; i.Phase4Level = phase4Level; i.Phase5Level = phase5Level; i.P2ValidationMethod = validationMethod; i.P2Distance = p2Distance; i.P3Distance = p3Distance; i.P3BreakageDistance = p3BreakageDistance; i.BreakTheTrendByCS = breakTheTrendByCS; });
		}

		/// <summary>
		/// This plugin is basically another version of the p1-23 and should serve the exact same purpose, but is based
		/// upon two moving averages instead of cumulative high and low
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MarketPhasesPro MarketPhasesPro(IDataSeries input, int trendSize, double phase4Level, double phase5Level, P123ProValidationMethod validationMethod, double p2Distance, double p3Distance, double p3BreakageDistance, bool breakTheTrendByCS, P123ProCalculateOn p123CalculateOn)
		{
			return CachedCalculationUnits.GetCachedIndicator<MarketPhasesPro>(input, i => i.TrendSize == trendSize && i.Phase4Level == phase4Level && i.Phase5Level == phase5Level && i.P2ValidationMethod == validationMethod && i.P2Distance == p2Distance && i.P3Distance == p3Distance && i.P3BreakageDistance == p3BreakageDistance && i.BreakTheTrendByCS == breakTheTrendByCS && i.P123CalculateOn == p123CalculateOn, i => { i.TrendSize = trendSize; i.Phase4Level = phase4Level; i.Phase5Level = phase5Level; i.P2ValidationMethod = validationMethod; i.P2Distance = p2Distance; i.P3Distance = p3Distance; i.P3BreakageDistance = p3BreakageDistance; i.BreakTheTrendByCS = breakTheTrendByCS; i.P123CalculateOn = p123CalculateOn; });
		}

		///<summary>
		///Map Percentage Envelopes
		///</summary>
		///<returns></returns>
		///<example>$PercentEnvelopes(percent)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PercentEnvelopes PercentEnvelopes(double percent)
		{
			return PercentEnvelopes(InSeries, percent);
		}

		///<summary>
		///Map Percentage Envelopes
		///</summary>
		///<returns></returns>
		///<example>$PercentEnvelopes(Close, percent)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PercentEnvelopes PercentEnvelopes(IDataSeries input, double percent)
		{
			return CachedCalculationUnits.GetCachedIndicator<PercentEnvelopes>(input, i => i.Percent == percent, i => i.Percent = percent);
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
			return Rainbow(InSeries, mAType, lowMA, highMA, step);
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
			return CachedCalculationUnits.GetCachedIndicator<Rainbow>(input, i => i.MAType == mAType && i.LowMA == lowMA && i.HighMA == highMA && i.Step == step, i => { i.MAType = mAType; i.LowMA = lowMA; i.HighMA = highMA; i.Step = step; });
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
			return BBBreakOutSpeed(InSeries, bandsDeviation, bandsPeriod, signalSize);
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
			return CachedCalculationUnits.GetCachedIndicator<BBBreakOutSpeed>(input, i => i.BandsDeviation == bandsDeviation && i.BandsPeriod == bandsPeriod && i.SignalSize == signalSize, i => { i.BandsDeviation = bandsDeviation; i.BandsPeriod = bandsPeriod; i.SignalSize = signalSize; });
		}

		///<summary>
		///Shows the day high, day low and day close of the days bars
		///</summary>
		///<returns></returns>
		///<example>$DayLines(showYesterdaysHigh, showYesterdaysLow, showYesterdaysClose, showTodaysOpen)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DayLines DayLines(bool showYesterdaysHigh, bool showYesterdaysLow, bool showYesterdaysClose, bool showTodaysOpen)
		{
			return DayLines(InSeries, showYesterdaysHigh, showYesterdaysLow, showYesterdaysClose, showTodaysOpen);
		}

		///<summary>
		///Shows the day high, day low and day close of the days bars
		///</summary>
		///<returns></returns>
		///<example>$DayLines(showYesterdaysHigh, showYesterdaysLow, showYesterdaysClose, showTodaysOpen, daysBack)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DayLines DayLines(bool showYesterdaysHigh, bool showYesterdaysLow, bool showYesterdaysClose, bool showTodaysOpen, int daysBack)
		{
			return DayLines(InSeries, showYesterdaysHigh, showYesterdaysLow, showYesterdaysClose, showTodaysOpen, daysBack);
		}

		///<summary>
		///Shows the day high, day low and day close of the days bars
		///</summary>
		///<returns></returns>
		///<example>$DayLines(Close, showYesterdaysHigh, showYesterdaysLow, showYesterdaysClose, showTodaysOpen)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DayLines DayLines(IDataSeries input, bool showYesterdaysHigh, bool showYesterdaysLow, bool showYesterdaysClose, bool showTodaysOpen)
		{
			return CachedCalculationUnits.GetCachedIndicator<DayLines>(input, i => i.ShowYesterdaysHigh == showYesterdaysHigh && i.ShowYesterdaysLow == showYesterdaysLow && i.ShowYesterdaysClose == showYesterdaysClose && i.ShowTodaysOpen == showTodaysOpen, i => { i.ShowYesterdaysHigh = showYesterdaysHigh; i.ShowYesterdaysLow = showYesterdaysLow; i.ShowYesterdaysClose = showYesterdaysClose; i.ShowTodaysOpen = showTodaysOpen; });
		}

		///<summary>
		///Shows the day high, day low and day close of the days bars
		///</summary>
		///<returns></returns>
		///<example>$DayLines(Close, showYesterdaysHigh, showYesterdaysLow, showYesterdaysClose, showTodaysOpen, daysBack)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public DayLines DayLines(IDataSeries input, bool showYesterdaysHigh, bool showYesterdaysLow, bool showYesterdaysClose, bool showTodaysOpen, int daysBack)
		{
			return CachedCalculationUnits.GetCachedIndicator<DayLines>(input, i => i.ShowYesterdaysHigh == showYesterdaysHigh && i.ShowYesterdaysLow == showYesterdaysLow && i.ShowYesterdaysClose == showYesterdaysClose && i.ShowTodaysOpen == showTodaysOpen && i.DaysBack == daysBack, i => { i.ShowYesterdaysHigh = showYesterdaysHigh; i.ShowYesterdaysLow = showYesterdaysLow; i.ShowYesterdaysClose = showYesterdaysClose; i.ShowTodaysOpen = showTodaysOpen; i.DaysBack = daysBack; });
		}

		///<summary>
		///Displays distance from market climax
		///</summary>
		///<returns></returns>
		///<example>$ClimacticDistance(sMAPeriod, thresholdPercent)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ClimacticDistance ClimacticDistance(int sMAPeriod, int thresholdPercent)
		{
			return ClimacticDistance(InSeries, sMAPeriod, thresholdPercent);
		}

		///<summary>
		///Displays distance from market climax
		///</summary>
		///<returns></returns>
		///<example>$ClimacticDistance(Close, sMAPeriod, thresholdPercent)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ClimacticDistance ClimacticDistance(IDataSeries input, int sMAPeriod, int thresholdPercent)
		{
			return CachedCalculationUnits.GetCachedIndicator<ClimacticDistance>(input, i => i.SMAPeriod == sMAPeriod && i.ThresholdPercent == thresholdPercent, i => { i.SMAPeriod = sMAPeriod; i.ThresholdPercent = thresholdPercent; });
		}

		///<summary>
		///ClimacticDistance
		///</summary>
		///<returns></returns>
		///<example>$ClimacticDistance(period, thresholdPercent, climacticColor)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ClimacticDistance ClimacticDistance(int period, int thresholdPercent, Color climacticColor)
		{
			return ClimacticDistance(InSeries, period, thresholdPercent, climacticColor);
		}

		///<summary>
		///ClimacticDistance
		///</summary>
		///<returns></returns>
		///<example>$ClimacticDistance(Close, period, thresholdPercent, climacticColor)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ClimacticDistance ClimacticDistance(IDataSeries input, int sMAPeriod, int thresholdPercent, Color climacticColor)
		{
			return CachedCalculationUnits.GetCachedIndicator<ClimacticDistance>(input, i => i.SMAPeriod == sMAPeriod && i.ThresholdPercent == thresholdPercent && i.ClimacticColor == climacticColor, i => { i.SMAPeriod = sMAPeriod; i.ThresholdPercent = thresholdPercent; i.ClimacticColor = climacticColor; });
		}

		///<summary>
		///Market Pressure indicator.
		///</summary>
		///<returns></returns>
		///<example>$MarketPressure(period, deviation, rangePercentage, momentumPeriod, lookBackPeriod)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MarketPressure MarketPressure(int period, double deviation, int rangePercentage, int momentumPeriod, int lookBackPeriod)
		{
			return MarketPressure(InSeries, period, deviation, rangePercentage, momentumPeriod, lookBackPeriod);
		}

		///<summary>
		///Market Pressure indicator.
		///</summary>
		///<returns></returns>
		///<example>$MarketPressure(Close, period, deviation, rangePercentage, momentumPeriod, lookBackPeriod)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MarketPressure MarketPressure(IDataSeries input, int period, double deviation, int rangePercentage, int momentumPeriod, int lookBackPeriod)
		{
			return CachedCalculationUnits.GetCachedIndicator<MarketPressure>(input, i => i.Period == period && i.Deviation == deviation && i.RangePercentage == rangePercentage && i.MomentumPeriod == momentumPeriod && i.LookBackPeriod == lookBackPeriod, i => { i.Period = period; i.Deviation = deviation; i.RangePercentage = rangePercentage; i.MomentumPeriod = momentumPeriod; i.LookBackPeriod = lookBackPeriod; });
		}

		///<summary>
		///Divides timeframe into distinct swings / waves and calculates the swing volume per wave & more
		///</summary>
		///<returns></returns>
		///<example>$SwingHandler(sensibility, barsRequired)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SwingHandler SwingHandler(int sensibility, int barsRequired)
		{
			return SwingHandler(InSeries, sensibility, barsRequired);
		}

		///<summary>
		///Divides timeframe into distinct swings / waves and calculates the swing volume per wave & more
		///</summary>
		///<returns></returns>
		///<example>$SwingHandler(Close, sensibility, periods)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SwingHandler SwingHandler(IDataSeries input, int sensibility, int periods)
		{
			return CachedCalculationUnits.GetCachedIndicator<SwingHandler>(input, i => i.Sensibility == sensibility && i.Strength == periods, i => { i.Sensibility = sensibility; i.Strength = periods; });
		}

		///<summary>
		///AcceleratorOscillator
		///</summary>
		///<returns></returns>
		///<example>$AcceleratorOscillator(lowerPeriod, higherPeriod, period)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public AcceleratorOscillator AcceleratorOscillator(int lowerPeriod, int higherPeriod, int period)
		{
			return AcceleratorOscillator(InSeries, lowerPeriod, higherPeriod, period);
		}

		///<summary>
		///AcceleratorOscillator
		///</summary>
		///<returns></returns>
		///<example>$AcceleratorOscillator(Close, lowerPeriod, higherPeriod, period)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public AcceleratorOscillator AcceleratorOscillator(IDataSeries input, int lowerPeriod, int higherPeriod, int period)
		{
			return CachedCalculationUnits.GetCachedIndicator<AcceleratorOscillator>(input, i => i.LowerPeriod == lowerPeriod && i.HigherPeriod == higherPeriod && i.Period == period, i => { i.LowerPeriod = lowerPeriod; i.HigherPeriod = higherPeriod; i.Period = period; });
		}

		///<summary>
		///GapSMA
		///</summary>
		///<returns></returns>
		///<example>$GapSMA(period)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public GapSMA GapSMA(int period)
		{
			return GapSMA(InSeries, period);
		}

		///<summary>
		///GapSMA
		///</summary>
		///<returns></returns>
		///<example>$GapSMA(Close, sMAPeriod)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public GapSMA GapSMA(IDataSeries input, int sMAPeriod)
		{
			return CachedCalculationUnits.GetCachedIndicator<GapSMA>(input, i => i.SMAPeriod == sMAPeriod, i => i.SMAPeriod = sMAPeriod);
		}

		///<summary>
		///FreeRide
		///</summary>
		///<returns></returns>
		///<example>$FreeRide(direction, rangeMultiplier, tfNumber, checkBBWidth, tfsAboveCurrent)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LocationPointFreeRide FreeRide(LocationPointFreeRide.FreeRideDirection direction, double rangeMultiplier, int tfNumber, bool checkBBWidth, int tfsAboveCurrent)
		{
			return FreeRide(InSeries, direction, rangeMultiplier, tfNumber, checkBBWidth, tfsAboveCurrent);
		}

		///<summary>
		///FreeRide
		///</summary>
		///<returns></returns>
		///<example>$FreeRide(Close, direction, rangeMultiplier, tfNumber, checkBBWidth, tfsAboveCurrent)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LocationPointFreeRide FreeRide(IDataSeries input, LocationPointFreeRide.FreeRideDirection direction, double rangeMultiplier, int tfNumber, bool checkBBWidth, int tfsAboveCurrent)
		{
			return CachedCalculationUnits.GetCachedIndicator<LocationPointFreeRide>(input, i => i.Direction == direction && i.RangeMultiplier == rangeMultiplier && i.TimeFrameNumber == tfNumber && i.CheckBBWidth == checkBBWidth && i.TimeFramesAboveCurrent == tfsAboveCurrent, i => { i.Direction = direction; i.RangeMultiplier = rangeMultiplier; i.TimeFrameNumber = tfNumber; i.CheckBBWidth = checkBBWidth; i.TimeFramesAboveCurrent = tfsAboveCurrent; });
		}

		///<summary>
		///Provides visual heatmaps where intensity for both buying and selling pressure is highlighted to show market footprints.
		///</summary>
		///<returns></returns>
		///<example>$LP_HeatMap(barsLookBack, isExponential)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LocationPointHeatmap LP_HeatMap(int barsLookBack, bool isExponential)
		{
			return LP_HeatMap(InSeries, barsLookBack, isExponential);
		}

		///<summary>
		///Provides visual heatmaps where intensity for both buying and selling pressure is highlighted to show market footprints.
		///</summary>
		///<returns></returns>
		///<example>$LP_HeatMap(Close, barsLookBack, isExponential)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public LocationPointHeatmap LP_HeatMap(IDataSeries input, int barsLookBack, bool isExponential)
		{
			return CachedCalculationUnits.GetCachedIndicator<LocationPointHeatmap>(input, i => i.BarsLookBack == barsLookBack && i.IsExponential == isExponential, i => { i.BarsLookBack = barsLookBack; i.IsExponential = isExponential; });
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
			return OptionListener(InSeries, update, optionType, strike, expiry);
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
			return CachedCalculationUnits.GetCachedIndicator<Indicators.OptionListener>(inSeries, i => i.OptionUpdateType == update && i.OptionType == optionType && i.Strike == strike && i.Expiry == expiryStr, i => { i.OptionUpdateType = update; i.OptionType = optionType; i.Strike = strike; i.Expiry = expiryStr; });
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
			return OptionMultilineListener(InSeries, optionType, strike, expiry);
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
			return CachedCalculationUnits.GetCachedIndicator<Indicators.OptionMultilineListener>(inSeries, i => i.OptionType == optionType && i.Strike == strike && i.Expiry == expiryStr, i => { i.OptionType = optionType; i.Strike = strike; i.Expiry = expiryStr; });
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
			return OptionListenerAtm(InSeries, update, optionType);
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
			return CachedCalculationUnits.GetCachedIndicator<Indicators.OptionListenerAtm>(inSeries, i => i.OptionUpdateType == update && i.OptionType == optionType, i => { i.OptionUpdateType = update; i.OptionType = optionType; });
		}

		///<summary>
		///Support & Resistance Areas.
		///</summary>
		///<returns></returns>
		///<example>$SupportResistanceAreas(sensibilityFactor, ATRRangeFactor, levels, colorHigherHigh, colorHigherLow, colorLowerHigh, colorLowerLow, opacity)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ValmeTor.Base.Indicators.SupportResistanceAreas SupportResistanceAreas(int sensibilityFactor, double ATRRangeFactor, int levels, Color colorHigherHigh, Color colorHigherLow, Color colorLowerHigh, Color colorLowerLow, int opacity)
		{
			return SupportResistanceAreas(InSeries, sensibilityFactor, ATRRangeFactor, levels, colorHigherHigh, colorHigherLow, colorLowerHigh, colorLowerLow, opacity);
		}

		///<summary>
		///Support & Resistance Areas.
		///</summary>
		///<returns></returns>
		///<example>$SupportResistanceAreas(Close, sensibilityFactor, ATRRangeFactor, levels, colorHigherHigh, colorHigherLow, colorLowerHigh, colorLowerLow, opacity)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ValmeTor.Base.Indicators.SupportResistanceAreas SupportResistanceAreas(IDataSeries input, int sensibilityFactor, double ATRRangeFactor, int levels, Color colorHigherHigh, Color colorHigherLow, Color colorLowerHigh, Color colorLowerLow, int opacity)
		{
			return CachedCalculationUnits.GetCachedIndicator<ValmeTor.Base.Indicators.SupportResistanceAreas>(input, i => i.SensibilityFactor == sensibilityFactor && i.ATRRangeFactor == ATRRangeFactor && i.Levels == levels && i.ColorHigherHigh == colorHigherHigh && i.ColorHigherLow == colorHigherLow && i.ColorLowerHigh == colorLowerHigh && i.ColorLowerLow == colorLowerLow && i.Opacity == opacity, i => { i.SensibilityFactor = sensibilityFactor; i.ATRRangeFactor = ATRRangeFactor; i.Levels = levels; i.ColorHigherHigh = colorHigherHigh; i.ColorHigherLow = colorHigherLow; i.ColorLowerHigh = colorLowerHigh; i.ColorLowerLow = colorLowerLow; i.Opacity = opacity; });
		}

		///<summary>
		///HNDProbability
		///</summary>
		///<returns></returns>
		///<example>$HNDProbability(period)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public HNDProbability HNDProbability(int period)
		{
			return HNDProbability(InSeries, period);
		}

		///<summary>
		///HNDProbability
		///</summary>
		///<returns></returns>
		///<example>$HNDProbability(Close, period)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public HNDProbability HNDProbability(IDataSeries input, int period)
		{
			return CachedCalculationUnits.GetCachedIndicator<HNDProbability>(input, i => i.Days == period, i => i.Days = period);
		}

		///<summary>
		///HOLD 'N' Days
		///</summary>
		///<returns></returns>
		///<example>$HoldNDays(period, showProbability)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public HoldNDays HoldNDays(int period, bool showProbability)
		{
			return HoldNDays(InSeries, period, showProbability);
		}

		///<summary>
		///HOLD 'N' Days
		///</summary>
		///<returns></returns>
		///<example>$HoldNDays(Close, period, showProbability)</example>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public HoldNDays HoldNDays(IDataSeries input, int period, bool showProbability)
		{
			return CachedCalculationUnits.GetCachedIndicator<HoldNDays>(input, i => i.Days == period && i.ShowProb == showProbability, i => { i.Days = period; i.ShowProb = showProbability; });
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
			return CachedCalculationUnits.GetCachedIndicator<EarningsDate>(input);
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
			return CachedCalculationUnits.GetCachedIndicator<DividendsDate>(input);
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
			return CachedCalculationUnits.GetCachedIndicator<InstrumentsCorrelation>(input, i => i.SecondaryInstrument == secondInstrument && i.Period == period, i => { i.SecondaryInstrument = secondInstrument; i.Period = period; });
		}

		/// <summary>
		/// RangeIndicator over the default input series.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RangeIndicator RangeIndicator(int period)
		{
			return RangeIndicator(InSeries, period);
		}

		#endregion
	}
}
