/*
 * Two strike range modes; Percent is zero, so it is the default.
 */
namespace ValbeZa.ChartManager.Options.Args
{
  public enum StrikeRangeMode
  {
    Percent = 0,
    Absolute = 1,
  }
}
