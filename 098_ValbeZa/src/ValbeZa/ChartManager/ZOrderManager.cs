/*
 * Splits the int range into equal bands, one per level, and hands out increasing z-order values
 * inside a level's band from a per-level counter.
 */
using ValbeZa.Plugins.Utils;

#nullable disable
namespace ValbeZa.ChartManager
{
  public class ZOrderManager
  {
    private readonly int _levelCount;
    private readonly int[] _compressed;
    private readonly int _range;

    public int LevelCount => _levelCount;

    public ZOrderManager(int levelCount)
    {
      _levelCount = levelCount;
      _compressed = new int[levelCount];
      _range = int.MaxValue / levelCount;
    }

    public int GetNextZOrder(int level)
    {
      // Pre-increments the counter, so with levelCount 4 (band 536870911) the first value for
      // level 1 is 536870912. After SetCompressed(level, v), the next value is level * band + v +
      // 1.
      return level * _range + ++_compressed[level];
    }

    public void SetCompressed(int level, int value)
    {
      _compressed[level] = value;
    }

    public IInt32Range GetRange(int level)
    {
      return new Int32Range(level * _range, (level + 1) * _range - 1);
    }
  }
}
