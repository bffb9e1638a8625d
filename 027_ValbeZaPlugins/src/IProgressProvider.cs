using System;

namespace ValbeZa.Plugins
{
	/// <summary>
	/// defines a class to be dedoicated to Indicators and/or Signals that can raise progressive feedback to the GUI
	/// </summary>
	public interface IProgressProvider
	{
		/// <summary>
		/// Started, Progress and Finished all carry ProgressProviderStatusEventArgs, so one handler
		/// can serve all three.
		/// </summary>
		event EventHandler<ProgressProviderStatusEventArgs> Started;
		event EventHandler<ProgressProviderStatusEventArgs> Progress;
		event EventHandler<ProgressProviderStatusEventArgs> Finished;
	}
}
