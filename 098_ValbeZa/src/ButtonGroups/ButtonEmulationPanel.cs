/*
 * Describes a panel of emulated buttons with a location and foreground and background colours. All
 * instances share one fixed button size of 18 by 18 pixels, set once when the type is first used.
 */
namespace ButtonGroups
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Drawing;
	using ValbeZa.Controls.Emulation;

	internal sealed class ButtonEmulationPanel : IDisposable
	{
		private readonly List<ButtonEmulation> buttons;
		private Point location;

		#region Members

		public Point Location
		{
			get
			{
				return location;
			}
			set
			{
			}
		}
		/// <summary>The panel's colours (the trading-pad presenter's enabled state).</summary>
		public Color BackColor { get; set; }

		public Color ForeColor { get; set; }

		public Int32 ButtonCount()
		{
			return 0;
		}

		#endregion

		#region Interface

		public void Add(ButtonEmulation item)
		{
		}

		public void Insert(ButtonEmulation item, Int32 index)
		{
		}

		public void Remove(ButtonEmulation item)
		{
		}

		public IEnumerable<ButtonEmulation> GetButtons()
		{
			return null;
		}

		public void Clear()
		{
		}

		public Int32 GetLayoutHeight()
		{
			return 0;
		}

		#endregion

		/// <summary>
		/// The runtime runs this once, before the type is first used, so ButtonSize is set before
		/// any instance or caller reads it.
		/// </summary>
		static ButtonEmulationPanel()
		{
			ButtonSize = new Size(18, 18);
		}

		#region IDisposable Members

		public void Dispose()
		{
		}

		#endregion

		/// <summary>
		/// Static and read-only: one value for every panel, assignable only in the static
		/// constructor.
		/// </summary>
		internal static readonly Size ButtonSize;
	}
}
