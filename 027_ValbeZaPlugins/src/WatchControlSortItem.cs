using System.Windows.Forms;

namespace ValbeZa.Plugins;

/// <summary>
/// Represents an item in the sequence of columns by
/// which the watch component control is sorted
/// </summary>
public sealed class WatchControlSortItem
{
  /// <summary>
  /// Not range-checked here, so it can point outside the current columns.
  /// </summary>
  private int index;
  /// <summary>
  /// Defaults to SortOrder.None until it is set.
  /// </summary>
  private SortOrder sortOrder;

  /// <summary>
  /// Gets or sets the index of the column.
  /// </summary>
  /// <value>
  /// The index of the column.
  /// </value>
  public int Index
  {
    get
    {
      return this.index;
    }

    set
    {
      this.index = value;
    }
  }

  /// <summary>
  /// Gets or sets the sort order.
  /// </summary>
  /// <value>
  /// The sort order.
  /// </value>
  public SortOrder SortOrder
  {
    get
    {
      return this.sortOrder;
    }

    set
    {
      this.sortOrder = value;
    }
  }

  public WatchControlSortItem()
  {
  }
}
