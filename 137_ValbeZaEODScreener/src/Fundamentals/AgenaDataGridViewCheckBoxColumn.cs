namespace ValbeZa.EODScreener.Fundamentals
{
	#region Using Directives

	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	#endregion
	
	#region Spalte

	/// <summary>
	/// Ein <see cref="DataGridViewCheckBoxColumn"/> für den EOD Screener
	/// </summary>
	internal class AgenaDataGridViewCheckBoxColumn : DataGridViewCheckBoxColumn
	{
		#region Construction

		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="AgenaDataGridViewCheckBoxColumn"/> Klasse.
		/// </summary>
		public AgenaDataGridViewCheckBoxColumn()
		{
		}
		#endregion


		#region static
		/// <summary>
		/// Initialisiert den Typ <see cref="AgenaDataGridViewCheckBoxColumn"/>.
		/// </summary>
		static AgenaDataGridViewCheckBoxColumn()
		{
		}
		#endregion
	}
	#endregion
}
