using System.Windows.Forms;

namespace ValbeZa.Plugins
{
	/// <summary>
	/// Represents a multiple chart group showing a single instrument.
	/// </summary>
	public interface IMultipleChartGroup : IChartGroup
	{
		/// <summary>
		/// Every chart in the group shows this one instrument.
		/// </summary>
		IInstrument Instrument { get; }
		/// <summary>
		/// The initiator is the control that made the change, so it can be told apart from the
		/// other listeners.
		/// </summary>
		void SetInstrument(IInstrument instrument, IControl initiator);
	}
}
