using System.Drawing;
using System.Windows.Forms;

namespace ValbeZa.EODScreener.FV.Columns
{
    /// <summary>
    /// A link column whose link colours are set on its cell template, so they can be set before the
    /// column is in a grid.
    /// </summary>
    internal class DataGridViewUrlColumn : DataGridViewLinkColumn
    {
        private DataGridViewLinkCell Template => (DataGridViewLinkCell)CellTemplate;

        public new Color LinkColor { get => Template.LinkColor; set => Template.LinkColor = value; }

        public new Color ActiveLinkColor { get => Template.ActiveLinkColor; set => Template.ActiveLinkColor = value; }

        public new Color VisitedLinkColor { get => Template.VisitedLinkColor; set => Template.VisitedLinkColor = value; }
    }
}
