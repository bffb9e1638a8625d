namespace ValbeZa.Custom.Indicators
{
	/// <summary>
	/// plot the option chart data to the left or write side of the chart
	/// </summary>
	public enum OptionChartDataDirectionEnum : byte
	{
		/// <summary>
		/// left side
		/// </summary>
		Left,

		/// <summary>
		/// right side
		/// </summary>
		Right
	};
}
