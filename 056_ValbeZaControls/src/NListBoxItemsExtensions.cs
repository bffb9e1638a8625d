/*
 * Declares an Add extension for Nevron list-box item collections that takes an item and a check
 * state.
 */
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    public static class NListBoxItemsExtensions
    {
        public static int Add(this NListBoxItemCollection collection, object item, bool checkState)
        {
            return 0;
        }
    }
}
