namespace DRASALIA
{
	/// <summary>
	/// Cycle map that GL.From and GL.Find scale values through.
	/// </summary>
	public class Map
	{
		public double Grow;
		public double ReferencePeriod;
		public double ReversalPeriod;
		public double Speed1;
		public double Speed2;
	}
}
