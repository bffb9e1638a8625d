using System;

namespace ValbeZa.Plugins;

/// <summary>
/// Simple object to hold IColumn in event args
/// </summary>
public class ColumnEventArgs : EventArgs
{
  /// <summary>
  /// Fixed at construction, with null accepted unchecked.
  /// </summary>
  private readonly IColumn column;

  /// <summary>
  /// Gets the column.
  /// </summary>
  /// <value>
  /// The column.
  /// </value>
  public IColumn Column
  {
    get
    {
      return this.column;
    }
  }

  /// <summary>
  /// Initializes a new instance of the <see cref="T:ValbeZa.Plugins.ColumnEventArgs" /> class.
  /// </summary>
  /// <param name="column">The column.</param>
  public ColumnEventArgs(IColumn column)
  {
    // The column is stored as the caller passed it.
    this.column = column;
  }
}
