/*
 * Three option line display modes; None is zero and the default.
 */
namespace ValbeZa.ChartManager.Options
{
  public enum OptionLinesDisplayMode
  {
    None = 0,
    Regular = 1,
    Temporary = 2,
  }
}
