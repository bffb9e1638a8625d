namespace DRASALIA
{
	/// <summary>
	/// A panel's vertical view: the price range Min..Max over Height pixels.
	/// </summary>
	public partial class ProjectionY
	{
		public double Min;
		public double Max;
		public double Height;

		/// <summary>
		/// The first visible prices, bottom then top.
		/// </summary>
		public double[] FF = new double[2];

		public static ProjectionY getProjectionY()
		{
			return new ProjectionY();
		}

		public ProjectionRectangle Axes
		{
			get { return new ProjectionRectangle(0, Max, 0, Min); }
		}

		public double GetMax()
		{
			return Max;
		}

		public bool IsPriceVisible(double price)
		{
			return price >= Min && price <= Max;
		}

		public void SetRange(double min, double max, double height)
		{
			Min = min;
			Max = max;
			Height = height;
			FF = new[] { min, max };
		}

		public ProjectionY Clone()
		{
			var clone = (ProjectionY)MemberwiseClone();
			clone.FF = (double[])FF.Clone();
			return clone;
		}

		public bool SameView(ProjectionY other)
		{
			return other != null && other.Min == Min && other.Max == Max && other.Height == Height;
		}
	}
}
