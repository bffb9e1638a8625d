namespace DRASALIA
{
	/// <summary>
	/// Maps a value from one axis space to the next (record to column, column to pixel, price to
	/// row, row to pixel); invert maps back.
	/// </summary>
	public delegate double ProjectionCallback(double n, bool invert);
}
