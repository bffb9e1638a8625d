using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DRASALIA
{
	/// <summary>
	/// The junction objects (order labels) that meet at one row of the price axis; when more than
	/// one stands there they collide and are stacked.
	/// </summary>
	public partial class ChartJunctionPlace : IEnumerable<IChartJunctionObject>
	{
		public double Price = double.NaN;
		public float OffsetY;
		public float Y;

		public bool CollisionExist => Objects != null && Objects.Count > 1;

		/// <summary>
		/// A place that is not tied to a price (ANSI labels stand first on the axis).
		/// </summary>
		public bool IsANSI()
		{
			return double.IsNaN(Price) && IsBound();
		}

		public bool IsBound()
		{
			return Objects != null && Objects.Count > 0;
		}

		public IEnumerator<IChartJunctionObject> GetEnumerator()
		{
			return (Objects ?? new List<IChartJunctionObject>()).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	/// <summary>
	/// How a junction object draws its label at its place on the axis.
	/// </summary>
	public class ChartJunctionObjectData
	{
		readonly IChartJunctionObject owner;
		RectangleF rectangle;

		public ChartJunctionObjectData(IChartJunctionObject owner, RectangleF rectangle)
		{
			this.owner = owner;
			this.rectangle = rectangle;
		}

		public RectangleF GetRectangleF()
		{
			return rectangle;
		}

		public void SetY(float y)
		{
			owner.Pixel = (int)y;
		}

		public void PaintObject(PaintEventArgs e, ProjectionY projection, Rectangle place)
		{
			if (owner is IChartPanelObject o && owner is ChartJunctionObject j && j.Panel != null)
				o.Paint(j.Panel, e);
		}
	}

	public static class ChartJunctionObjectExtensions
	{
		public static ChartJunctionObjectData FetchJunctionObjectData(this IChartJunctionObject o, PaintEventArgs e)
		{
			return new ChartJunctionObjectData(o, new RectangleF(0, 0, o.CancelButtonWidth, Fonts.ChartLabelsFont.Height));
		}
	}
}
