/*
 * Moves a property grid's selection to the default property of the shown object.
 * SelectDefaultProperty climbs from the current selection to the root item and walks every item
 * depth-first in pre-order through GridItem2Enumerable. It selects the first item whose descriptor
 * is the default property named by its component type. With no selection or no match, the grid is
 * left unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;

namespace ValbeZa.Helper.Reflection
{
    public static class PropertyGridHelper
    {
        public static void SelectDefaultProperty(PropertyGrid propGrid)
        {
            GridItem root = propGrid.SelectedGridItem;
            if (root == null)
                return;

            while (root.Parent != null)
                root = root.Parent;

            var defaultProperty = root.GridItems.GridItem2Enumerable(a => a.GridItems).FirstOrDefault(tItem => tItem.PropertyDescriptor.IsDefaultProperty());

            if (defaultProperty != null)
                propGrid.SelectedGridItem = defaultProperty;
        }

        /// <summary>
        /// True for the property its component type names as default property.
        /// </summary>
        private static bool IsDefaultProperty(this PropertyDescriptor descriptor)
        {
            // Items without a descriptor, such as category rows, never match, and the default
            // property is taken from the component type rather than an instance.
            return descriptor != null
                && descriptor.ComponentType != null
                && TypeDescriptor.GetDefaultProperty(descriptor.ComponentType)?.Name == descriptor.Name;
        }

        /// <summary>
        /// The items and, depth-first after each, the items below it.
        /// </summary>
        private static IEnumerable<GridItem> GridItem2Enumerable(this GridItemCollection items, Func<GridItem, GridItemCollection> children)
        {
            foreach (GridItem item in items)
            {
                yield return item;

                foreach (var child in children(item).GridItem2Enumerable(children))
                    yield return child;
            }
        }
    }
}
