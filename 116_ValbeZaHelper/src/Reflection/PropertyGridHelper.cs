using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;

namespace ValbeZa.Helper.Reflection
{
    public static class PropertyGridHelper
    {
        public static void SelectDefaultProperty(PropertyGrid propGrid)
        {
            // Without a current selection there is no way up to the root, so nothing is selected.
            GridItem root = propGrid.SelectedGridItem;
            if (root == null)
                return;

            while (root.Parent != null)
                root = root.Parent;

            // Searches the whole tree depth-first and picks the first item whose descriptor is
            // marked as default.
            var defaultProperty = root.GridItems.GridItem2Enumerable(a => a.GridItems).FirstOrDefault(tItem => tItem.PropertyDescriptor.IsDefaultProperty());

            if (defaultProperty != null)
                propGrid.SelectedGridItem = defaultProperty;
        }
    }
}
