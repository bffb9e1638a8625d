using ValbeZa.Plugins.Utils;

#nullable disable
namespace ValbeZa.ChartManager
{
  /// <summary>
  /// Hands out z-order values per layer level; the level count is fixed at construction.
  /// </summary>
  public class ZOrderManager
  {
    private readonly int _levelCount;
    private readonly int[] _compressed;
    private readonly int _range;

    public int LevelCount => 0;

    public ZOrderManager(int levelCount)
    {
    }

    public int GetNextZOrder(int level)
    {
      return 0;
    }

    public void SetCompressed(int level, int value)
    {
    }

    public IInt32Range GetRange(int level)
    {
      return (IInt32Range) null;
    }
  }
}
