/*
 * Converts the program's Align values to the Nevron UI TabAlign enum used by tab controls, one
 * case per side.
 */
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Plugins
{
    public static class AlignExtensions
    {
        public static TabAlign ToTabAlign (this Align align)
        {
            switch (align)
            {
                case Align.Bottom:
                    return TabAlign.Bottom;
                case Align.Top:
                    return TabAlign.Top;
                case Align.Left:
                    return TabAlign.Left;
                case Align.Right:
                    return TabAlign.Right;
                // Any other Align value, including one outside the four named sides, falls back to
                // Top.
                default:
                    return TabAlign.Top;
            }
        }
    }
}
