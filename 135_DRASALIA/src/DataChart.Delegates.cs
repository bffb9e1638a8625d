namespace DRASALIA
{
	public partial class DataChart
	{
		/// <summary>
		/// Calibrates a speed value of a map for the chart's period (GL.Find).
		/// </summary>
		public delegate double PeriodCalibratorDelegate(double value);

		/// <summary>
		/// Calibrates a reference period of a map for the chart's period (GL.Find).
		/// </summary>
		public delegate double ReversalPeriodCalibratorDelegate(double value);
	}
}
