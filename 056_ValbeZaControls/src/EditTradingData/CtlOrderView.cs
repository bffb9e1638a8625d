using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Helper.TradingManager;

namespace ValbeZa.UserControls
{
    /// <summary>
    /// Shows one order's fields for editing; the edits go straight into the order it is given.
    /// </summary>
    public class CtlOrderView : UserControl
    {
        private readonly PropertyGrid grid;
        private Order order;

        public CtlOrderView()
        {
            grid = new PropertyGrid { Dock = DockStyle.Fill, Name = "grid", ToolbarVisible = false, HelpVisible = false };
            Controls.Add(grid);
        }

        /// <summary>The edited order.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Order Order
        {
            get { return order; }
            set
            {
                order = value;
                grid.SelectedObject = value;
            }
        }
    }
}
