using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Helper.TradingManager;

namespace ValbeZa.Controls.EditTradingData
{
    /// <summary>
    /// Shows one trade state's fields for editing; the edits go straight into the state it is given.
    /// </summary>
    public class CtlTradeStateView : UserControl
    {
        private readonly PropertyGrid grid;
        private TradeState tradeState;

        public CtlTradeStateView()
        {
            grid = new PropertyGrid { Dock = DockStyle.Fill, Name = "grid", ToolbarVisible = false, HelpVisible = false };
            Controls.Add(grid);
            Size = new System.Drawing.Size(640, 320);
        }

        /// <summary>The edited trade state.</summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TradeState TradeState
        {
            get { return tradeState; }
            set
            {
                tradeState = value;
                grid.SelectedObject = value;
            }
        }

        /// <summary>True while a trade state is shown.</summary>
        [Browsable(false)]
        public bool IsValid => tradeState != null;

        /// <summary>Whether the trade is entered as one fast stock transaction.</summary>
        [DefaultValue(false)]
        public bool FastStockTransactionSelected { get; set; }

        /// <summary>What may be edited; with no edit flag the fields are read only.</summary>
        public EditTradingDataMode Mode
        {
            get { return mode; }
            set
            {
                mode = value;
                grid.Enabled = value != 0;
            }
        }
        private EditTradingDataMode mode = EditTradingDataMode.EditAll;
    }
}
