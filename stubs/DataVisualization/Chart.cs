// Stand-in for the WinForms chart control (System.Windows.Forms.DataVisualization.Charting): Mono ships it
// only as members that throw NotImplementedException, and no package registry serves it for .NET Framework.
// Only the members the program calls: a chart holds series of points (bound from lists or, by member
// names, from its data source) and draws them as columns or bars with its titles and a legend.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
	public enum SeriesChartType { Column, Bar }

	public enum Docking { Top, Right, Bottom, Left }

	public class NamedCollection<T> : Collection<T>
	{
		private readonly Func<T, string> _name;

		internal NamedCollection(Func<T, string> name)
		{
			_name = name;
		}

		public T this[string name] => this.First(x => _name(x) == name);
	}

	public class DataPoint
	{
		public DataPoint(object xValue, double yValue)
		{
			AxisLabel = Convert.ToString(xValue);
			YValues = new[] { yValue };
		}

		public string AxisLabel { get; set; }
		public double[] YValues { get; set; }
		public Color Color { get; set; }
	}

	public class DataPointCollection : Collection<DataPoint>
	{
		public void DataBindXY(IEnumerable xValues, params IEnumerable[] yValues)
		{
			Clear();
			var xs = xValues.Cast<object>().ToList();
			var ys = yValues[0].Cast<object>().ToList();
			for (var i = 0; i < xs.Count; i++)
				Add(new DataPoint(xs[i], Convert.ToDouble(ys[i])));
		}

		public void DataBind(IEnumerable dataSource, string xField, string yFields, string otherFields)
		{
			Clear();
			foreach (var item in dataSource)
				Add(new DataPoint(Member(item, xField), Convert.ToDouble(Member(item, yFields))));
		}

		internal static object Member(object item, string name)
		{
			return TypeDescriptor.GetProperties(item)[name]?.GetValue(item);
		}
	}

	public class Series
	{
		public Series()
		{
		}

		public Series(string name)
		{
			Name = name;
		}

		public string Name { get; set; }
		public string ChartArea { get; set; }
		public string Legend { get; set; }
		public string LegendText { get; set; }
		public string ToolTip { get; set; }
		public SeriesChartType ChartType { get; set; }
		public bool IsValueShownAsLabel { get; set; }
		public Color Color { get; set; } = Color.SteelBlue;
		public string XValueMember { get; set; }
		public string YValueMembers { get; set; }
		public DataPointCollection Points { get; } = new DataPointCollection();
	}

	public class LabelStyle
	{
		public bool IsEndLabelVisible { get; set; }
	}

	public class Axis
	{
		public double Interval { get; set; }
		public LabelStyle LabelStyle { get; } = new LabelStyle();
	}

	public class ChartArea
	{
		public string Name { get; set; }
		public Axis AxisX { get; } = new Axis();
		public Axis AxisY { get; } = new Axis();
	}

	public class Legend
	{
		public string Name { get; set; }
		public Docking Docking { get; set; }
	}

	public class Title
	{
		public Title()
		{
		}

		public Title(string text)
		{
			Text = text;
		}

		public string Name { get; set; }
		public string Text { get; set; }
	}

	public class Chart : Control, ISupportInitialize
	{
		public Chart()
		{
			DoubleBuffered = true;
			BackColor = Color.White;
			ResizeRedraw = true;
		}

		public NamedCollection<ChartArea> ChartAreas { get; } = new NamedCollection<ChartArea>(a => a.Name);
		public NamedCollection<Legend> Legends { get; } = new NamedCollection<Legend>(l => l.Name);
		public NamedCollection<Series> Series { get; } = new NamedCollection<Series>(s => s.Name);
		public NamedCollection<Title> Titles { get; } = new NamedCollection<Title>(t => t.Name);

		/// <summary>
		/// The items that series with member names are bound to, when the chart binds or draws.
		/// </summary>
		public object DataSource { get; set; }

		public void DataBind()
		{
			if (DataSource is IEnumerable items)
				foreach (var series in Series.Where(s => !string.IsNullOrEmpty(s.YValueMembers)))
					series.Points.DataBind(items, series.XValueMember, series.YValueMembers, "");
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>
		/// Titles on top, a legend of the series' names at the bottom, and the points of all series as
		/// columns (or bars) from a zero line.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			DataBind();
			var g = e.Graphics;
			var area = ClientRectangle;
			area.Inflate(-6, -6);
			foreach (var title in Titles)
			{
				g.DrawString(title.Text, Font, Brushes.Black, area.Left, area.Top);
				area = Rectangle.FromLTRB(area.Left, area.Top + Font.Height + 2, area.Right, area.Bottom);
			}
			if (Legends.Count > 0)
			{
				var x = area.Left;
				foreach (var series in Series)
				{
					using (var brush = new SolidBrush(series.Color))
						g.FillRectangle(brush, x, area.Bottom - Font.Height + 2, 10, 10);
					var text = series.LegendText ?? series.Name ?? "";
					g.DrawString(text, Font, Brushes.Black, x + 12, area.Bottom - Font.Height);
					x += 20 + (int)g.MeasureString(text, Font).Width;
				}
				area = Rectangle.FromLTRB(area.Left, area.Top, area.Right, area.Bottom - Font.Height - 4);
			}

			var points = Series.SelectMany(s => s.Points.Select(p => new { Series = s, Point = p })).ToList();
			if (points.Count == 0 || area.Width <= 0 || area.Height <= 0)
				return;
			var max = Math.Max(0, points.Max(p => p.Point.YValues[0]));
			var min = Math.Min(0, points.Min(p => p.Point.YValues[0]));
			var span = max - min == 0 ? 1 : max - min;
			var bars = points[0].Series.ChartType == SeriesChartType.Bar;
			var length = bars ? area.Width : area.Height;
			var step = (float)(bars ? area.Height : area.Width) / points.Count;
			var zero = (float)((0 - min) / span * length);
			for (var i = 0; i < points.Count; i++)
			{
				var p = points[i].Point;
				var value = (float)(p.YValues[0] / span * length);
				var from = Math.Min(zero, zero + value);
				var rect = bars
					? new RectangleF(area.Left + from, area.Top + i * step + 1, Math.Abs(value), step - 2)
					: new RectangleF(area.Left + i * step + 1, area.Bottom - from - Math.Abs(value), step - 2, Math.Abs(value));
				using (var brush = new SolidBrush(p.Color.IsEmpty ? points[i].Series.Color : p.Color))
					g.FillRectangle(brush, rect);
				var label = p.AxisLabel + (points[i].Series.IsValueShownAsLabel ? " " + p.YValues[0] : "");
				g.DrawString(label, Font, Brushes.Black, rect.Left, bars ? rect.Top : Math.Max(area.Top, rect.Top - Font.Height));
			}
		}
	}
}
