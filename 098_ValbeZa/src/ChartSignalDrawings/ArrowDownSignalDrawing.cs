using System;
using System.Drawing;
using DrawingBase;
using DRASALIA;
using ValbeZa.Plugins;

namespace ChartSignalDrawings
{
	/// <summary>
	/// Draws a down arrow signal at the specified date / time and price.
	/// </summary>
	internal class ArrowDownSignalDrawing : DrawObjectBase<ChartSignal>, IArrowDown, IDrawObject
	{
		public override DrawType DrawType
		{
			get { return DrawType.ArrowDown; }
		}

		public int BarsAgo { get; set; }

		public DateTime X { get; set; }

		public double Y { get; set; }

		public Color Color { get; set; }

		public double? Size { get; set; }
	}
}
