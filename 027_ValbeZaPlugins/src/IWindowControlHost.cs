/*
 * Host window contract shared by modal and non-modal windows, mirroring Windows Forms window
 * members for size, limits, placement, borders and accept or cancel buttons, plus show, hide,
 * highlight and a Closed event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValbeZa.Plugins
{
	/// <summary>
	/// Общий интерфейс для модальных и не модальных окон
	/// </summary>
	public interface IWindowControlHost : IControlHost, IDisposable
	{
		bool IsModal { get; }
		/// <summary>
		/// True where the window floats apart from the main window's docking.
		/// </summary>
		bool IsHostedInFloatingWindow { get; }
		IntPtr Handle { get; }
		/// <summary>
		/// Nullable, so a window can leave its result unset as well as report true or false.
		/// </summary>
		bool? DialogResult { get; set; }
		int Width { get; set; }
		int Height { get; set; }
		/// <summary>
		/// The size limits are doubles while Width and Height are ints, so values need converting
		/// between the two.
		/// </summary>
		double MinWidth { get; set; }
		double MinHeight { get; set; }
		double MaxWidth { get; set; }
		double MaxHeight { get; set; }
		WindowState WindowState { get; set; }
		IWindowControlHost Parent { get; set; }
		IButtonControl AcceptButton { get; set; }
		IButtonControl CancelButton { get; set; }
		bool ShowInTaskbar { get; set; }
		bool MaximizeBox { get; set; }
		AutoSizeMode AutoSizeMode { get; set; }
		bool Sizable { get; set; }
		bool TopMost { get; set; }
		bool AutoSize { get; set; }
		FormBorderStyle FormBorderStyle { get; set; }
		FormStartPosition StartPosition { get; set; }
		Point Location { get; set; }
		Size Size { get; set; }
		bool Visible { get; set; }
		bool Enabled { get; set; }

		/// <summary>
		/// Returns the same nullable result type as DialogResult; the second overload takes an
		/// owner window.
		/// </summary>
		bool? ShowModal();
		bool? ShowModal(IWin32Window owner);
		void Show(Control control);
		void Show();
		void Hide();
		void BringToFront();
		void HighlightInTaskBar();

		event EventHandler Closed;
	}
}
