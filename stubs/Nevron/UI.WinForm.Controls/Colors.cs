// Stand-in for the Nevron UI toolkit (not served by any package registry): colour pickers as
// WinForms panels. A picker shows its colour as its back colour and asks for a new one through the
// WinForms colour dialog when clicked.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nevron.UI.WinForm.Controls
{
	public class NColorPicker : Panel
	{
		public Color Color
		{
			get { return this.BackColor; }
			set { this.BackColor = value; }
		}

		public event EventHandler ColorChanged;

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			using (ColorDialog dialog = new ColorDialog { Color = this.Color })
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					this.Color = dialog.Color;
					EventHandler handler = this.ColorChanged;
					if (handler != null)
						handler(this, EventArgs.Empty);
				}
			}
		}
	}

	public class NColorBar : Panel
	{
	}

	public class NColorPane : Panel
	{
	}

	public class NColorPool : Panel
	{
	}

	/// <summary>A bar choosing luminance; Alpha is the opacity of the colour shown.</summary>
	public class NLuminanceBar : Panel
	{
		public int Alpha { get; set; }
	}

	/// <summary>A solid colour fill that may follow a palette colour.</summary>
	public class NColorFill
	{
		public bool IndicateInheritance { get; set; }
		public object InheritedObject { get; set; }
	}

	/// <summary>The named colours.</summary>
	public static class NColorRegistry
	{
		public static NNamedColor FindName(string name)
		{
			Color color = Color.FromName(name);
			// Names WinForms does not know (such as "Dark") fall back to the dark system colour.
			return new NNamedColor(color.IsKnownColor ? color : SystemColors.ControlDarkDark);
		}
	}

	public class NNamedColor
	{
		private readonly Color _color;

		internal NNamedColor(Color color)
		{
			this._color = color;
		}

		public Color ToColor()
		{
			return this._color;
		}
	}
}
