/*
 * Specializes the description appearance tag: it is built from an existing tag plus a SolidBrush,
 * and overrides the Font property and GetBrush, which picks a brush for a given chart panel and
 * point.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using DRASALIA;
using DRASALIA.Tags;
namespace ChartPanelStyles
{
  internal sealed class ChartPanelDescriptionStyle : ChartPanelDescriptionAppearanceTag
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
public ChartPanelDescriptionStyle(ChartPanelDescriptionAppearanceTag a, SolidBrush b) { }
    public override Font Font
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return default(Font);
      }

      [MethodImpl(MethodImplOptions.NoInlining)]
      set { }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
public override SolidBrush GetBrush(ChartPanel a, Point b) {
      return default(SolidBrush);
    }
  }
}
