namespace DRASALIA
{
	public sealed partial class ProjectionRectangle
	{
		/// <summary>
		/// Bounds in column and price units, for the panel's scaling: Left and Right are columns,
		/// Top and Bottom prices.
		/// </summary>
		public double Left;
		public double Top;
		public double Right;
		public double Bottom;

		public ProjectionRectangle(double left, double top, double right, double bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}
	}
}
