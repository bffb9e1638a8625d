using System;
using System.Windows.Forms;

namespace ValbeZa.Plugins
{
	/// <summary>
	/// Disposable: call Close or Dispose when the work ends, and check IsDisposed before touching
	/// the instance from late callbacks.
	/// </summary>
	public interface IProgressService : IDisposable
	{
		/// <summary>
		/// The name of the progress window
		/// </summary>
		string Name { get; set; }

		/// <summary>
		/// Determines, whether the progress window can be stopped by a user or not
		/// </summary>
		bool AllowUserStop { get; set; }

		/// <summary>
		/// the style of the progress bar
		/// </summary>
		ProgressStyle ProgressStyle { get; set; }

		/// <summary>
		/// Maximum Progress value. Must be greater then zero.
		/// </summary>
		int Maximum { get; set; }

		/// <summary>
		/// Minimum Progress value. Must be zero or greater.
		/// </summary>
		int Minimum { get; set; }


		/// <summary>
		/// Current Progress value
		/// </summary>
		int Current { get; set; }

		/// <summary>
		/// Specifies whether the instance is disposed already
		/// </summary>
		bool IsDisposed { get; }

		/// <summary>
		/// Returns the Windows Forms control so the window can be hosted or positioned by the
		/// caller.
		/// </summary>
		Control GetProgressWindow();

		/// <summary>
		/// starts the action by displaying the progress window
		/// </summary>
		void Show();

		/// <summary>
		/// The delay lets short tasks finish before any window appears.
		/// </summary>
		void Show(TimeSpan showDelay);

		/// <summary>
		/// shows the progress as blocking/modal dialog
		/// </summary>
		void ShowModal();

		/// <summary>
		/// Blocks like ShowModal, but only shows the window after the delay.
		/// </summary>
		void ShowModal(TimeSpan showDelay);

		/// <summary>
		/// Closes the Progress Window
		/// </summary>
		void Close();

		/// <summary>
		/// User has requested to stop the action
		/// </summary>
		event EventHandler UserStopRequest;

	}
}
