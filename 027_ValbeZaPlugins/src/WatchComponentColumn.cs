using System.Windows.Forms;

namespace ValbeZa.Plugins;

/// <summary>
/// Represents a watch component column
/// </summary>
public struct WatchComponentColumn
{
  /// <summary>
  /// A struct, so default(WatchComponentColumn) leaves both references null.
  /// </summary>
  private readonly IColumn column;
  private readonly DataGridViewColumn gridColumn;

  /// <summary>
  /// Provides access to the underlying IColumn
  /// </summary>
  public readonly IColumn Column
  {
    get
    {
      return this.column;
    }
  }

  /// <summary>
  /// Provides access to the DataGridViewColumn
  /// </summary>
  public readonly DataGridViewColumn GridColumn
  {
    get
    {
      return this.gridColumn;
    }
  }

  /// <summary>
  /// Links the plugin column to its grid column; neither one is checked for null.
  /// </summary>
  public WatchComponentColumn(IColumn column, DataGridViewColumn gridColumn)
  {
    this.column = column;
    this.gridColumn = gridColumn;
  }
}
