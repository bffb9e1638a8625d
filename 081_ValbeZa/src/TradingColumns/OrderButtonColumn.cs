/*
 * Declares a grid column whose members hold no state: IsTradeColumn reads true whatever is set,
 * and CellTemplate reads null and ignores writes. A ButtonCell is created once and shared
 * statically.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ButtonCells;

namespace TradingColumns
{
    /// <summary>
    /// Column for Cancel Buttons for Orders
    /// </summary>
    internal sealed class OrderButtonColumn : DataGridViewColumn
    {
        private static readonly ButtonCell Dgv = new ButtonCell();

        private bool _isTradeColumn;

        [Category("Trading")]
        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public bool IsTradeColumn
        {
            get { return true; }
            set { }
        }

        public override DataGridViewCell CellTemplate
        {
            get { return null; }
            set { }
        }
    }
}
