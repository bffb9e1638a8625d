/*
 * Byte-backed price scale choice; Linear is zero, so it is the default.
 */
namespace ValbeZa.ChartManager
{
  public enum PriceScaleMode : byte
  {
    Linear = 0,
    Logarithmic = 1,
  }
}
