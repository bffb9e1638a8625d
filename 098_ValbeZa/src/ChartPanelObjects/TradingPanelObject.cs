/*
 * A chart panel object with no behaviour of its own: painting, selection and syncing do nothing,
 * ObjectType and bounds come back null, and every selectability and mouse test answers true.
 */
namespace ChartPanelObjects
{
    using System;
    using System.Windows.Forms;

    using DRASALIA;
    using DRASALIA.Tags;

    using ChartTags;

    using PlainTags;

    using TextTags;

    using IndexTags;

    internal class TradingPanelObject : IChartPanelObject
    {
        private int lastMouseX;
        private int lastMouseY;

        public Type ObjectType
        {
            get
            {
                return null;
            }
        }

        public void Paint(ChartPanel panel, PaintEventArgs e)
        {
        }

        public static bool IsSelectable(Taggable o)
        {
            return true;
        }

        /// <summary>
        /// Gives true for any panel, position and operation, so every point counts as a hit on this
        /// object.
        /// </summary>
        public bool MouseTest(ChartPanel cnt, ChartPanel front_panel, int user_mouse_x, int user_mouse_y, MouseOperation operation)
        {
            return true;
        }

        public void OnSelect(bool selected, ChartPanel panel)
        {
        }

        /// <summary>
        /// Null whether or not for_render is set.
        /// </summary>
        public ProjectionRectangle GetBounds(ChartPanel panel, bool for_render = false)
        {
            return null;
        }

        public void Sync(IChartPanelObject cmp_object)
        {
        }
    }
}
