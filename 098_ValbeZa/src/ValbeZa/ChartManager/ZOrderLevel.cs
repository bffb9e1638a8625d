/*
 * Three byte-backed z-order levels, numbered upward from Standart at zero.
 */
namespace ValbeZa.ChartManager
{
  public enum ZOrderLevel : byte
  {
    Standart = 0,
    DrawingObjects = 1,
    Vip = 2,
  }
}
