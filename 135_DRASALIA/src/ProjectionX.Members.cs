using System;

namespace DRASALIA
{
	/// <summary>
	/// The chart's horizontal view: which columns (bars) show, and where. A column c is centred at
	/// Left + (c - StartViewCol + 0.5) * ColWidth pixels.
	/// </summary>
	public partial class ProjectionX
	{
		public DataChart Data;
		public int Left;
		public double ColWidth = 1;
		public double ShowCols = 100;
		public double StartViewCol;
		public double MinXVal;
		public double MaxXVal;
		public double DownCol;
		public int RightSpace;
		public int RightSpacePercent;

		public float CoordForValue(float col)
		{
			return (float)(Left + (col - StartViewCol + 0.5) * ColWidth);
		}

		public double ValueForCoord(double x)
		{
			return (x - Left) / ColWidth - 0.5 + StartViewCol;
		}

		/// <summary>
		/// Column of the bar at or before the date; NaN when the chart has no bar there.
		/// </summary>
		public double BarForDate(DateTime date)
		{
			return Data == null ? double.NaN : Data.FindRecByDate(date);
		}

		public ProjectionX Clone()
		{
			return (ProjectionX)MemberwiseClone();
		}

		public bool SameView(ProjectionX other)
		{
			return other != null && other.Left == Left && other.ColWidth == ColWidth && other.StartViewCol == StartViewCol && other.ShowCols == ShowCols && other.Data == Data;
		}
	}
}
