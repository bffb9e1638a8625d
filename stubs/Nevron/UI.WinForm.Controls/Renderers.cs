// Stand-in for the Nevron UI toolkit (not served by any package registry): renderers and UI
// elements, a plain renderer stand-in; they draw nothing beyond the WinForms look.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Nevron.UI.WinForm.Controls
{
	/// <summary>Draws an expander's background and header; the defaults leave the WinForms look.</summary>
	public class NExpanderRenderer
	{
		protected virtual void DrawDefaultBackground(Graphics g, Nevron.GraphicsCore.NRectangle r)
		{
		}

		protected virtual void DrawDefaultHeaderBackground(Graphics g, Nevron.GraphicsCore.NRectangle r)
		{
		}
	}

	/// <summary>What a renderer paints with: the graphics and the rectangles (nothing more is kept).</summary>
	public class NPaintContext
	{
		public Graphics Graphics { get; private set; }
		public Nevron.GraphicsCore.NRectangle Bounds { get; private set; }

		public static NPaintContext Create(Graphics graphics, Nevron.GraphicsCore.NRectangle sourceRect, Nevron.GraphicsCore.NRectangle destinationRect, NColorSchemeInfo colorScheme, NUISchema schema, double scale, object palette, global::System.Drawing.Text.TextRenderingHint textRenderingHint, bool rightToLeft, bool antiAlias, bool drawText, bool drawImage, bool enabled, object tag)
		{
			return new NPaintContext { Graphics = graphics, Bounds = destinationRect };
		}
	}

	public class NTextShape
	{
	}

	public class NThemeStyle
	{
		/// <summary>The task dialog's part of the theme.</summary>
		public NThemeElementStyle TaskDialog { get; } = new NThemeElementStyle();
	}

	public class NThemeElementStyle
	{
		public NColorSchemeInfo ColorScheme { get; } = new NColorSchemeInfo();
	}

	public class NUISchema
	{
		public static readonly NUISchema Blue = new NUISchema();
	}

	/// <summary>Lays its elements out in a row.</summary>
	public class NUIElementContainer : FlowLayoutPanel
	{
	}

	/// <summary>Hosts elements; a panel.</summary>
	public class NPaletteUIElementHost : Panel
	{
	}

	public class NPushButtonElement : Button
	{
	}

	/// <summary>A label (a group's header, say); its Nevron settings are stored only.</summary>
	public class NLabelElement : Label
	{
		public Nevron.UI.ContentAlignment Alignment { get; set; }
		public bool DrawFocusRectangle { get; set; }
		public NLayoutProperties Layout { get; } = new NLayoutProperties();
		public NElementStyle Style { get; } = new NElementStyle();
	}

	public class NElementStyle
	{
		public string Class { get; set; }
	}

	public class NLayoutProperties
	{
		public Nevron.UI.WinForm.Layout.NFocusRectanglePadding FocusRectanglePadding { get; set; }
		public Nevron.UI.NPadding MeasurePadding { get; set; }
	}

	public class NCheckBoxElement : CheckBox
	{
	}

	public class NCaptionElement
	{
	}

	public class NCaptionButtonItem
	{
	}

	public class NButtonItem
	{
	}

	public class NProgressBarElement : ProgressBar
	{
	}

	/// <summary>A control that draws itself through DoPaint.</summary>
	public class NDecorator : Control
	{
		public NDecorator()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
		}

		protected virtual void DoPaint(Graphics g)
		{
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			this.DoPaint(e.Graphics);
		}
	}

	/// <summary>A control that takes over the colours of a palette handed to it.</summary>
	public interface INPaletteProvider
	{
		void ApplyPalette(NPalette palette);
	}

	public interface INTheme
	{
	}

	public interface INThemableElement
	{
	}

	public class NCancelEventArgs : CancelEventArgs
	{
	}

	public class NPropertyChangedEventArgs : EventArgs
	{
	}

	public class NHyperLinkEventArgs : EventArgs
	{
	}
}
