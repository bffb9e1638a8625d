namespace DRASALIA
{
	public partial class ChartEditorTextBox
	{
		/// <summary>
		/// Set while the chart holds the editor as its modal control.
		/// </summary>
		public bool IsModal { get; set; }

		/// <summary>
		/// Hands the edited text back to the object being edited on the panel.
		/// </summary>
		public delegate void ChangeDelegate(ChartPanel pnl, string value);
	}
}
