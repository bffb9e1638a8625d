// Stand-in for the Nevron UI toolkit (not served by any package registry): the layout values of
// the Layout namespace, as their WinForms counterparts.
using Nevron.UI;

namespace Nevron.UI.WinForm.Layout
{
	/// <summary>The dock styles, as their WinForms values.</summary>
	public static class DockStyle
	{
		public const global::System.Windows.Forms.DockStyle None = global::System.Windows.Forms.DockStyle.None;
		public const global::System.Windows.Forms.DockStyle Top = global::System.Windows.Forms.DockStyle.Top;
		public const global::System.Windows.Forms.DockStyle Bottom = global::System.Windows.Forms.DockStyle.Bottom;
		public const global::System.Windows.Forms.DockStyle Left = global::System.Windows.Forms.DockStyle.Left;
		public const global::System.Windows.Forms.DockStyle Right = global::System.Windows.Forms.DockStyle.Right;
		public const global::System.Windows.Forms.DockStyle Fill = global::System.Windows.Forms.DockStyle.Fill;
	}

	/// <summary>The space around a focus rectangle; stored only.</summary>
	public class NFocusRectanglePadding
	{
		public NFocusRectanglePadding(string name, double left, double top, double right, double bottom, ELayoutUnit unit)
		{
			this.Padding = new NPadding(name, left, top, right, bottom, unit);
		}

		public NPadding Padding { get; }
	}
}
