/*
 * Overrides Paint with an empty body, so ticks using this appearance draw nothing.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DRASALIA.Tags;

public sealed class TagTickHide : TagTickAppearance
{
    public override void Paint(Graphics g, bool up, bool isPartial, int x1, int y1, int x2, int y2, int zero)
    {
    }
}
