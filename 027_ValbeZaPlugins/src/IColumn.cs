using System;
using System.Drawing;
using System.Windows.Forms;

namespace ValbeZa.Plugins
{
	#region Namespaces

    #endregion

    /// <summary>
    /// Defines which data a column should analyse
    /// </summary>
	public interface IColumn : IApiDataCombine, ICloneable, IDisposable
    {
		/// <summary>
		/// Returns the analyser which is currently used
		/// </summary>
		IWatchComponent Analyser { get; }

		/// <summary>
		/// Returns the type the analyser will return
		/// </summary>
		Type DataType { get; }

		/// <summary>
		/// Gets / sets the text of the column
		/// </summary>
		string Text { get; set; }

		/// <summary>
		/// Gets / sets the value of the column;
		/// </summary>
		double Value { get; set; }

		/// <summary>
		/// Untyped counterpart of Value for columns whose DataType is not numeric.
		/// </summary>
		object ObjectValue { get; set; }

		/// <summary>
		/// Gets / sets the number of decimals which should be shown
		/// </summary>
		int Decimals { get; set; }

		/// <summary>
		/// Gets / sets the font of the column
		/// </summary>
		Font Font { get; set; }

        /// <summary>
        /// Returns true, when the value of the column has changed since the last paint. 
        /// </summary>
        bool HasChanged { get; }

        /// <summary>
        /// Tells the grid whether users may edit the cell. HandleValuePushed receives the edits.
        /// </summary>
        bool IsDataGridViewColumnEditable { get; }

        /// <summary>
        /// Resets the columns changed state
        /// </summary>
        void ResetChanged();

        /// <summary>
        /// Called when the value of the column has changed
        /// </summary>
        event EventHandler ValueChanged;
		/// <summary>
		/// Font and back colour have separate change events from ValueChanged, so a repaint can be
		/// limited to the change that happened.
		/// </summary>
		event EventHandler FontChanged;
		event EventHandler BackColorChanged;

        /// <summary>
        /// Called when the mouse enters the grids cell
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="e"></param>
        /// <returns>Returns true if the event has been handled by the column and
        /// the grid should't do anything more with it</returns>
		bool HandleMouseEnter(DataGridView grid, DataGridViewCellEventArgs e);
        
        /// <summary>
        /// Called when the mouse leaves the grids cell
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="e"></param>
        /// <returns>Returns true if the event has been handled by the column and
        /// the grid should't do anything more with it</returns>
		bool HandleMouseLeave(DataGridView grid, DataGridViewCellEventArgs e);

        /// <summary>
        /// Called when the mouse button is released over the grids cell
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="e"></param>
        /// <returns>Returns true if the event has been handled by the column and
        /// the grid should't do anything more with it</returns>
        bool HandleMouseUp(DataGridView grid, DataGridViewCellMouseEventArgs e);

        /// <summary>
        /// Called when the mouse button is down over the grids cell
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="e"></param>
        /// <returns>Returns true if the event has been handled by the column and
        /// the grid should't do anything more with it</returns>
		bool HandleMouseDown(DataGridView grid, DataGridViewCellMouseEventArgs e);
        
        /// <summary>
        /// Called when the mouse has moved over the grids cell
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="e"></param>
        /// <returns>Returns true if the event has been handled by the column and
        /// the grid should't do anything more with it</returns>
		bool HandleMouseMove(DataGridView grid, DataGridViewCellMouseEventArgs e);

        /// <summary>
        /// Called when the mouse clicked in the grids cell
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="e"></param>
        /// <returns>Returns true if the event has been handled by the column and
        /// the grid should't do anything more with it</returns>
		bool HandleMouseClick(DataGridView grid, DataGridViewCellMouseEventArgs e);

        /// <summary>
        /// Called when the mouse double clicked in the grids cell
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="e"></param>
        /// <returns>Returns true if the event has been handled by the column and
        /// the grid should't do anything more with it</returns>
		bool HandleMouseDoubleClick(DataGridView grid, DataGridViewCellMouseEventArgs e);

        /// <summary>
        /// Called when grid pushes the value from a cell
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="e"></param>
        /// <returns>Returns true if the event has been handled by the column and
        /// the grid should't do anything more with it</returns>
		bool HandleValuePushed(DataGridView grid, DataGridViewCellValueEventArgs e);


        /// <summary>
        /// Creates a DataGridViewColumn which will be used to display the column
        /// </summary>
        /// <returns></returns>
		DataGridViewColumn CreateDataGridViewColumn();

        /// <summary>
        /// Formats the passed value
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
		string FormatValue(object value);

        /// <summary>
        /// Formats the passed value
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
		string FormatValue(double value);
    }
}
