namespace ValbeZa.EODScreener.Fundamentals
{
	#region Using Directives
	using System;
	using System.Windows.Forms;
	using System.Drawing;

	#endregion
	
	#region Zelle

	/// <summary>
	/// Repräsentiert einen <see cref="DataGridViewCheckBoxCell"/>, für die Doko im EOD Screener
	/// </summary>
	internal class AgenaDataGridViewCheckBoxCell : DataGridViewCheckBoxCell
	{
		#region Fields
		
		/// <summary>
		/// Always true, because the setter ignores what it is given.
		/// </summary>
		private	bool	_CanShowCheckBox = true;
			
		#endregion


		#region Properties
		#region CanShowCheckBox
		/// <summary>
		/// Ruft die Sichtbarkeit der CheckBox ab oder legt diese fest.
		/// </summary>
		/// <value><c>true</c>, falls es sichtbar ist; <c>false</c> falls nicht</value>
		public bool CanShowCheckBox
		{
			get{return this._CanShowCheckBox;}
			// Assignments are silently dropped, so the check box visibility cannot be changed
			// through this property.
			set{} // disabled!
		}
		#endregion

		#endregion


		#region Methods
		#region Paint

		/// <summary>
		/// hat neuen Style!
		/// </summary>
		/// <param name="graphics">The graphics.</param>
		/// <param name="clipBounds">The clip bounds.</param>
		/// <param name="cellBounds">The cell bounds.</param>
		/// <param name="rowIndex">Index of the row.</param>
		/// <param name="elementState">State of the cell.</param>
		/// <param name="value">The value.</param>
		/// <param name="formattedValue">The formatted value.</param>
		/// <param name="errorText">The error text.</param>
		/// <param name="cellStyle">The cell style.</param>
		/// <param name="advancedBorderStyle">The advanced border style.</param>
		/// <param name="paintParts">The paint parts.</param>
		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates elementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
		}

		#endregion

		#region DataGridViewCheckBoxCell

		/// <summary>
		/// Initialisiert eine neue Instanz der <see cref="AgenaDataGridViewCheckBoxCell"/> Klasse.
		/// </summary>
		public AgenaDataGridViewCheckBoxCell()
		{
		}
		#endregion

		#endregion


		#region static
		#region DataGridViewCheckBoxCell

		/// <summary>
		/// Initialisiert den Typ <see cref="AgenaDataGridViewCheckBoxCell"/>.
		/// </summary>
		static AgenaDataGridViewCheckBoxCell()
		{
		}
		#endregion
		#endregion
	}
	#endregion
}
