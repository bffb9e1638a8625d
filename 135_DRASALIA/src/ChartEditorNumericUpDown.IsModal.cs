namespace DRASALIA
{
	public partial class ChartEditorNumericUpDown
	{
		/// <summary>
		/// Set while the chart holds the editor as its modal control.
		/// </summary>
		public bool IsModal { get; set; }
	}
}
