using System;

namespace ValbeZa.Plugins;

/// <summary>
/// Provides data for cell edit events.
/// </summary>
public class CellEditedEventArgs : EventArgs
{
  /// <summary>
  /// Row index
  /// </summary>
  public readonly int RowIndex;
  /// <summary>
  /// Row instance
  /// </summary>
  public readonly IRow Row;
  /// <summary>
  /// Column index
  /// </summary>
  public readonly int ColumnIndex;
  /// <summary>
  /// Column instance
  /// </summary>
  public readonly IColumn Column;
  /// <summary>
  /// Old value before edit
  /// </summary>
  public readonly object OldValue;
  /// <summary>
  /// New value after edit
  /// </summary>
  public readonly object NewValue;

  /// <summary>
  /// Creates an instance of CellEditedEventArgs.
  /// </summary>
  /// <param name="rowIndex">Row index</param>
  /// <param name="row">Row instance</param>
  /// <param name="columnIndex">Column index</param>
  /// <param name="column">Column instance</param>
  /// <param name="oldValue">Old value before edit</param>
  /// <param name="newValue">New value after edit</param>
  public CellEditedEventArgs(int rowIndex, IRow row, int columnIndex, IColumn column, object oldValue, object newValue)
  {
    // Indexes are stored unchecked; values are kept beside the row and column objects so handlers
    // need no lookup.
    this.RowIndex = rowIndex;
    this.Row = row;
    this.ColumnIndex = columnIndex;
    this.Column = column;
    // The old and new values are kept as object and may be null.
    this.OldValue = oldValue;
    this.NewValue = newValue;
  }
}
