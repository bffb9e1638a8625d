using System;
using System.Globalization;
using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.ChartManager.OrderParameters
{
    /// <summary>
    /// The order's type (market, limit, stop, stop limit) with its limit price's text and its stop
    /// price; the price boxes are open for the types that have them. Choosing another type takes its
    /// prices from the <see cref="PriceProvider"/>.
    /// </summary>
    public class CtlOrderTypeParameters : UserControl
    {
        internal readonly RadioButton rbtnMarket = new RadioButton { Text = "Market", Left = 8, Top = 4, Width = 90 };
        internal readonly RadioButton rbtnLimit = new RadioButton { Text = "Limit", Left = 8, Top = 28, Width = 90 };
        internal readonly RadioButton rbtnStop = new RadioButton { Text = "Stop", Left = 8, Top = 52, Width = 90 };
        internal readonly RadioButton rbtnStopLimit = new RadioButton { Text = "Stop limit", Left = 8, Top = 76, Width = 90 };
        private readonly TextBox _tbLimitPrice = new TextBox { Left = 180, Top = 26, Width = 90 };
        private readonly TextBox _tbStopPrice = new TextBox { Left = 180, Top = 50, Width = 90 };

        public CtlOrderTypeParameters()
        {
            Height = 102;
            Width = 280;
            Controls.AddRange(new Control[]
            {
                rbtnMarket, rbtnLimit, rbtnStop, rbtnStopLimit,
                new Label { Text = "Limit price", Left = 100, Top = 30, Width = 78 }, _tbLimitPrice,
                new Label { Text = "Stop price", Left = 100, Top = 54, Width = 78 }, _tbStopPrice
            });
            foreach (var button in new[] { rbtnMarket, rbtnLimit, rbtnStop, rbtnStopLimit })
                button.CheckedChanged += OnTypeChanged;
            rbtnMarket.Checked = true;
        }

        public OrderPricesProvider PriceProvider { get; set; }

        public OrderType OrderType
        {
            get
            {
                return rbtnLimit.Checked ? OrderType.Limit
                    : rbtnStop.Checked ? OrderType.StopMarket
                    : rbtnStopLimit.Checked ? OrderType.StopLimit
                    : OrderType.Market;
            }
            set
            {
                (value == OrderType.Limit ? rbtnLimit
                    : value == OrderType.StopMarket ? rbtnStop
                    : value == OrderType.StopLimit ? rbtnStopLimit
                    : rbtnMarket).Checked = true;
            }
        }

        public string LimitPrice
        {
            get { return _tbLimitPrice.Text; }
            set { _tbLimitPrice.Text = value; }
        }

        public double StopPrice
        {
            get
            {
                double price;
                return double.TryParse(_tbStopPrice.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out price) ? price : 0;
            }
            set { _tbStopPrice.Text = value.ToString(CultureInfo.CurrentCulture); }
        }

        /// <summary>
        /// The type of an order that isn't a real one can't be changed.
        /// </summary>
        public void UpdateFromOrder(bool isOrderReadOnly)
        {
            foreach (var button in new[] { rbtnMarket, rbtnLimit, rbtnStop, rbtnStopLimit })
                button.Enabled = !isOrderReadOnly;
        }

        private void OnTypeChanged(object sender, EventArgs e)
        {
            if (!((RadioButton)sender).Checked)
                return;
            var type = OrderType;
            _tbLimitPrice.Enabled = type == OrderType.Limit || type == OrderType.StopLimit;
            _tbStopPrice.Enabled = type == OrderType.StopMarket || type == OrderType.StopLimit;
            if (PriceProvider == null)
                return;
            double stopPrice;
            string limitPrice;
            PriceProvider(out stopPrice, out limitPrice);
            StopPrice = stopPrice;
            LimitPrice = limitPrice;
        }
    }
}
