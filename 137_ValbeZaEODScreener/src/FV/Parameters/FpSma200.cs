/*
 * Supplies the fixed choices for a 200-day simple-moving-average filter, each pairing a localized
 * label with a "ta_sma200_…" code. Values returns the shared static array. DisplayName takes its
 * text from DefaultResources.Indicator instead of the project Resources. The choices form groups:
 * price below or above SMA200 by a percentage, price crossing SMA200, SMA200 crossing SMA20 or
 * SMA50, and SMA200 lying above or below SMA20 or SMA50.
 */
using ValbeZa.API;
using ValbeZa.EODScreener.Properties;

namespace ValbeZa.EODScreener.FV.Parameters
{
	/// <summary>
	/// After AnyValue there are 34 choices: 10 below, 11 above, 3 price crossings, 6 average
	/// crossings and 4 average-position entries.
	/// </summary>
	internal class FpSma200 : FilterParameter
	{
		/// <summary>
		/// Returns the same array reference on each call; the array is never copied.
		/// </summary>
		public override FilterParameterValue[] Values => values;

		/// <summary>
		/// Among the classes here, only this one overrides DisplayName. Its value comes from
		/// DefaultResources in ValbeZa.API, while every choice label comes from the project's
		/// Resources.
		/// </summary>
		public override string DisplayName => DefaultResources.Indicator;

		/// <summary>
		/// Codes follow a suffix pattern. "pb" or "pa" takes an optional percentage: 10 to 90
		/// below, and 10 to 100 above, as in "pa100". "pc" takes "a" or "b" for direction.
		/// "cross20" and "cross50" take an optional "a" or "b". "sa" or "sb" is followed by 20 or
		/// 50. The trailing comma after the last entry is legal in a C# array initializer and adds
		/// no element.
		/// </summary>
		private static readonly FilterParameterValue[] values =
		{
			FilterParameterValue.AnyValue,
			new FilterParameterValue(
				Resources.FP_200DaySimpleMovingAverage_Price_below_SMA200, "ta_sma200_pb"),
			new FilterParameterValue(
				Resources.FP_200DaySimpleMovingAverage_Price_10__below_SMA200, "ta_sma200_pb10"),
			new FilterParameterValue(
				Resources.FP_200DaySimpleMovingAverage_Price_20__below_SMA200, "ta_sma200_pb20"),
			new FilterParameterValue(
				Resources.FP_200DaySimpleMovingAverage_Price_30__below_SMA200, "ta_sma200_pb30"),
			new FilterParameterValue(
				Resources.FP_200DaySimpleMovingAverage_Price_40__below_SMA200, "ta_sma200_pb40"),
			new FilterParameterValue(
				Resources.FP_200DaySimpleMovingAverage_Price_50__below_SMA200, "ta_sma200_pb50"),
			new FilterParameterValue(
				Resources.FP_200DaySimpleMovingAverage_Price_60__below_SMA200, "ta_sma200_pb60"),
			new FilterParameterValue(
				Resources.FP_200DaySimpleMovingAverage_Price_70__below_SMA200, "ta_sma200_pb70"),
			new FilterParameterValue(
				Resources.FP_200DaySimpleMovingAverage_Price_80__below_SMA200, "ta_sma200_pb80"),
			new FilterParameterValue(
				Resources.FP_200DaySimpleMovingAverage_Price_90__below_SMA200, "ta_sma200_pb90"),
			new FilterParameterValue(
				Resources.FP_200DaySimpleMovingAverage_Price_above_SMA200, "ta_sma200_pa"),
			new FilterParameterValue(
				Resources.FP_200DaySimpleMovingAverage_Price_10__above_SMA200, "ta_sma200_pa10"),
			new FilterParameterValue(
				Resources.FP_200DaySimpleMovingAverage_Price_20__above_SMA200, "ta_sma200_pa20"),
			new FilterParameterValue(
				Resources.FP_200DaySimpleMovingAverage_Price_30__above_SMA200, "ta_sma200_pa30"),
			new FilterParameterValue(
				Resources.FP_200DaySimpleMovingAverage_Price_40__above_SMA200, "ta_sma200_pa40"),
			new FilterParameterValue(
				Resources.FP_200DaySimpleMovingAverage_Price_50__above_SMA200, "ta_sma200_pa50"),
			new FilterParameterValue(
				Resources.FP_200DaySimpleMovingAverage_Price_60__above_SMA200, "ta_sma200_pa60"),
			new FilterParameterValue(
				Resources.FP_200DaySimpleMovingAverage_Price_70__above_SMA200, "ta_sma200_pa70"),
			new FilterParameterValue(
				Resources.FP_200DaySimpleMovingAverage_Price_80__above_SMA200, "ta_sma200_pa80"),
			new FilterParameterValue(
				Resources.FP_200DaySimpleMovingAverage_Price_90__above_SMA200, "ta_sma200_pa90"),
			new FilterParameterValue(
				Resources.FP_200DaySimpleMovingAverage_Price100__above_SMA200, "ta_sma200_pa100"),
			new FilterParameterValue(
				Resources.FP_200DaySimpleMovingAverage_Price_crossed_SMA200, "ta_sma200_pc"),
			new FilterParameterValue(
				Resources.FP_200DaySimpleMovingAverage_Price_crossed_SMA200_above, "ta_sma200_pca"),
			new FilterParameterValue(
				Resources.FP_200DaySimpleMovingAverage_Price_crossed_SMA200_below, "ta_sma200_pcb"),
			new FilterParameterValue(
				Resources.FP_200DaySimpleMovingAverage_SMA200_crossed_SMA20, "ta_sma200_cross20"),
			new FilterParameterValue(
				Resources.FP_200DaySimpleMovingAverage_SMA200_crossed_SMA20_above, "ta_sma200_cross20a"),
			new FilterParameterValue(
				Resources.FP_200DaySimpleMovingAverage_SMA200_crossed_SMA20_below, "ta_sma200_cross20b"),
			new FilterParameterValue(
				Resources.FP_200DaySimpleMovingAverage_SMA200_crossed_SMA50, "ta_sma200_cross50"),
			new FilterParameterValue(
				Resources.FP_200DaySimpleMovingAverage_SMA200_crossed_SMA50_above, "ta_sma200_cross50a"),
			new FilterParameterValue(
				Resources.FP_200DaySimpleMovingAverage_SMA200_crossed_SMA50_below, "ta_sma200_cross50b"),
			new FilterParameterValue(
				Resources.FP_200DaySimpleMovingAverage_SMA200_above_SMA20, "ta_sma200_sa20"),
			new FilterParameterValue(
				Resources.FP_200DaySimpleMovingAverage_SMA200_below_SMA20, "ta_sma200_sb20"),
			new FilterParameterValue(
				Resources.FP_200DaySimpleMovingAverage_SMA200_above_SMA50, "ta_sma200_sa50"),
			new FilterParameterValue(
				Resources.FP_200DaySimpleMovingAverage_SMA200_below_SMA50, "ta_sma200_sb50"),
		};
	}
}
