/*
 * A tick appearance whose only behaviour here is choosing its wrapped candle appearance,
 * defaulting to a standard bar.
 */
using System.Windows.Forms;

namespace DRASALIA.Tags;

public class TagTickAppearanceKagi : TagTickAppearance
{
    public TagTickAppearanceKagi()
    {
        m_apperance = new TagCandleAppearanceBarStandard();
    }

    public TagTickAppearanceKagi(TagCandleAppearance appearance)
    {
        m_apperance = appearance;
    }
}
