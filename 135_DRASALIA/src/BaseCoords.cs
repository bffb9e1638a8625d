namespace DRASALIA
{
	/// <summary>
	/// Base coordinates of a Fibonacci fan or arcs, limited to the tag's number of points.
	/// </summary>
	public class BaseCoords
	{
		public int MaximumPoints;
	}
}
