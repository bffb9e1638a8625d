using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using DRASALIA.Tags;

namespace DRASALIA
{
	public partial class Taggable
	{
		readonly Dictionary<string, object> values = new Dictionary<string, object>();

		/// <summary>
		/// Default colours of the element's background and text.
		/// </summary>
		public ChartColors Background = new ChartColors();

		/// <summary>
		/// Whether the element is selected on its chart, as its OnSelect was last told.
		/// </summary>
		public bool IsSelected { get; set; }

		/// <summary>
		/// A named value kept on the element, or def when it has none.
		/// </summary>
		public T Get<T>(string key, T def)
		{
			object v;
			return values.TryGetValue(key, out v) && v is T ? (T)v : def;
		}

		public void Set(string key, object value)
		{
			var drawing = this as IChartDrawing;
			var properties = key == DefaultTags.PenColor || key == DefaultTags.PenWidth || key == DefaultTags.PenStyle
				|| key == DefaultTags.BackColor || key == DefaultTags.Font ? Properties(true) : null;
			switch (key)
			{
				case DefaultTags.Id when drawing != null:
					drawing.Id = (string)value;
					return;
				case DefaultTags.Visible when drawing != null:
					drawing.IsVisible = (bool)value;
					return;
				case DefaultTags.PenColor:
					properties.Pen = new Pen((Color)value, properties.Pen.Width) { DashStyle = properties.Pen.DashStyle };
					return;
				case DefaultTags.PenWidth:
					properties.Pen = new Pen(properties.Pen.Color, Convert.ToSingle(value)) { DashStyle = properties.Pen.DashStyle };
					return;
				case DefaultTags.PenStyle:
					properties.Pen = new Pen(properties.Pen.Color, properties.Pen.Width) { DashStyle = (DashStyle)value };
					return;
				case DefaultTags.BackColor:
					// An empty (or fully transparent) colour is no fill.
					properties.BackColor = ((Color)value).A == 0 ? null : new SolidBrush((Color)value);
					return;
				case DefaultTags.Font:
					properties.Font = (Font)value;
					return;
			}
			values[key] = value;
		}

		/// <summary>
		/// The value kept under one of the DefaultTags keys: the drawing's id and visibility, the pen, fill and
		/// font of its properties tag (the default blue pen when it has none), or a value set under the key.
		/// </summary>
		public object Get(string key)
		{
			var drawing = this as IChartDrawing;
			var properties = Properties(false);
			var pen = properties?.Pen ?? TagDrawingProperties.DefaultDrawingBluePen;
			switch (key)
			{
				case DefaultTags.Id when drawing != null:
					return drawing.Id;
				case DefaultTags.Visible:
					return drawing?.IsVisible ?? true;
				case DefaultTags.PenColor:
					return pen.Color;
				case DefaultTags.PenWidth:
					return pen.Width;
				case DefaultTags.PenStyle:
					return pen.DashStyle;
				case DefaultTags.BackColor:
					return (properties?.BackColor as SolidBrush)?.Color ?? Color.Empty;
				case DefaultTags.Font:
					return properties?.Font ?? SystemFonts.DefaultFont;
			}
			object v;
			return values.TryGetValue(key, out v) ? v : null;
		}

		/// <summary>
		/// The pen the drawing is drawn with, kept in its properties tag.
		/// </summary>
		public Pen Pen
		{
			get { return Properties(false)?.Pen ?? TagDrawingProperties.DefaultDrawingBluePen; }
			set { Properties(true).Pen = value; }
		}

		/// <summary>
		/// The drawing's fill (null: none), kept in its properties tag.
		/// </summary>
		public Brush Fill
		{
			get { return Properties(false)?.BackColor; }
			set { Properties(true).BackColor = value; }
		}

		/// <summary>
		/// Shown on the chart: a drawing's own IsVisible.
		/// </summary>
		public bool IsVisible
		{
			get { return this is IChartDrawing d ? d.IsVisible : visible; }
			set
			{
				if (this is IChartDrawing d)
					d.IsVisible = value;
				else
					visible = value;
			}
		}
		bool visible = true;

		/// <summary>
		/// Whether the drawing stays when the chart loads its bars again, and whether the user may delete it.
		/// </summary>
		public bool AllowWhenReloading { get; set; } = true;
		public bool AllowDelete { get; set; } = true;

		/// <summary>
		/// A named value kept on the element (see Get).
		/// </summary>
		public void SetTag(string key, object value)
		{
			Set(key, value);
		}

		/// <summary>
		/// Locked by the user: the drawing can't be moved or changed with the mouse.
		/// </summary>
		public bool IsLocked { get; set; }

		/// <summary>
		/// The panels the drawing stands on.
		/// </summary>
		public DrawingSurfaceType DrawingSurface { get; set; }

		/// <summary>
		/// Whether the chart leaves the drawing out when it scales the panel to its content.
		/// </summary>
		public bool ShouldIgnoreAutoScale { get; set; } = true;

		/// <summary>
		/// How the drawing's points snap to the bars, kept in its properties tag.
		/// </summary>
		public MagnetizeType Magnetize
		{
			get { return Properties(false)?.Magnetize ?? MagnetizeType.None; }
			set { Properties(true).Magnetize = value; }
		}

		public DrawingExtensionMovement ExtensionMovement
		{
			get { return Properties(false)?.ExtensionMovement ?? default(DrawingExtensionMovement); }
			set { Properties(true).ExtensionMovement = value; }
		}

		public int Flag
		{
			get { return Properties(false)?.Flag ?? 0; }
			set { Properties(true).Flag = value; }
		}

		/// <summary>
		/// The element's own drawing properties tag; with create, one with the default blue pen is added when it
		/// has none.
		/// </summary>
		private TagDrawingProperties Properties(bool create)
		{
			var properties = GetTagByType<TagDrawingProperties>();
			if (properties == null && create)
				AddTag(properties = new TagDrawingProperties(new Pen(TagDrawingProperties.DefaultDrawingBluePen.Color, TagDrawingProperties.DefaultDrawingBluePen.Width)));
			if (properties != null && properties.Pen == null)
				properties.Pen = new Pen(TagDrawingProperties.DefaultDrawingBluePen.Color, TagDrawingProperties.DefaultDrawingBluePen.Width);
			return properties;
		}

		/// <summary>
		/// The first tag of the type or of a type derived from it.
		/// </summary>
		public TTag GetTagByType<TTag>() where TTag : Tag
		{
			foreach (Tag t in (IList)Tags)
				if (t is TTag)
					return (TTag)t;
			return null;
		}
	}

	/// <summary>
	/// Where a drawing stands: on its own panel, or on all panels of its chart.
	/// </summary>
	public enum DrawingSurfaceType
	{
		Panel,
		AllPanels
	}

	/// <summary>
	/// A point of a drawing: a date, a value and the index of the panel it stands on.
	/// </summary>
	public sealed class DateValueAnchor
	{
		public DateTime Date { get; }
		public double Value { get; }
		public int PanelIndex { get; }

		public DateValueAnchor(DateTime date, double value, int panelIndex)
		{
			Date = date;
			Value = value;
			PanelIndex = panelIndex;
		}
	}

	public class ChartColors
	{
		public Color ForeColor = Color.Gainsboro;
		public Color BackColor = Color.White;
	}
}
