/*
 * Three byte-backed splitter states; Hidden is zero, so it is the default.
 */
namespace ValbeZa.ChartManager
{
  public enum OptionsSplitterState : byte
  {
    Hidden = 0,
    OptionChain = 1,
    OptiofenneTia = 2,
  }
}
