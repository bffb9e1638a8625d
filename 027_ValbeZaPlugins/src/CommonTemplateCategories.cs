namespace ValbeZa.Plugins;

/// <summary>
/// Common template category strings
/// </summary>
public static class CommonTemplateCategories
{
  /// <summary>
  /// Chart Category string
  /// </summary>
  public const string Chart = "Charts";
  /// <summary>
  /// List Chart Group Category string
  /// </summary>
  public const string ListChartGroup = "ListChartGroup";
  /// <summary>
  /// Tabs Chart Group Category string
  /// </summary>
  public const string TabChartGroup = "TabChartGroup";
  /// <summary>
  /// Gallery Chart Group Category string
  /// </summary>
  public const string GalleryChartGroup = "GalleryChartGroup";
  /// <summary>
  /// Gallery List Chart Group Category string
  /// </summary>
  public const string GalleryListChartGroup = "GalleryListChartGroup";
  /// <summary>
  /// Gallery Tabs Chart Group Category string
  /// </summary>
  public const string GalleryTabChartGroup = "GalleryTabChartGroup";
  /// <summary>
  /// Analyser Category string
  /// </summary>
  public const string Watch = "Analyser";
}
