namespace DRASALIA
{
	public partial class ChartGannFan
	{
		/// <summary>
		/// Quadrant the fan opens into from its first point.
		/// </summary>
		private enum DrawingPosition
		{
			UpRight,
			UpLeft,
			DownRight,
			DownLeft,
		}
	}
}
