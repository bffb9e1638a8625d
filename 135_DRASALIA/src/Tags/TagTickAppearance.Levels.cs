using System.Collections.Generic;
using System.Drawing;

namespace DRASALIA.Tags
{
	/// <summary>
	/// One end of a level's line: its pixel position.
	/// </summary>
	public class Level
	{
		public int X;
		public int Y;

		public Level(int x, int y)
		{
			X = x;
			Y = y;
		}
	}

	public partial class TagTickAppearance
	{
		/// <summary>
		/// The key of the level the next tick stands at.
		/// </summary>
		public string Level;

		/// <summary>
		/// The ends of each level's line, by level key: the upper (Up_Up, Down_Up) and lower (Up_Down, Down_Down) ends
		/// for rising and falling ticks.
		/// </summary>
		public readonly Dictionary<string, Level> Up_Up = new Dictionary<string, Level>();
		public readonly Dictionary<string, Level> Up_Down = new Dictionary<string, Level>();
		public readonly Dictionary<string, Level> Down_Up = new Dictionary<string, Level>();
		public readonly Dictionary<string, Level> Down_Down = new Dictionary<string, Level>();

		/// <summary>
		/// The pen of the level lines; the tick's line pen, black without one.
		/// </summary>
		public Pen Price_Pen
		{
			get { return Line ?? Pens.Black; }
		}

		/// <summary>
		/// The points a style works its shape out on.
		/// </summary>
		public readonly List<Point> Points = new List<Point>();
	}
}
