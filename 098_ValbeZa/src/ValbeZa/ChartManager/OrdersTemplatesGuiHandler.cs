using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Controls;
using ValbeZa.Plugins;

namespace ValbeZa.ChartManager
{
    /// <summary>
    /// The orders templates (IChartManager.OrdersTemplatesGuiHandler): a chart's working orders and price alerts kept
    /// as distances from the chart's last price, by name in the template manager's "OrdersTemplates" category; a
    /// template applied on a chart places its orders and alerts again at those distances from the chart's last price.
    /// </summary>
    internal sealed class OrdersTemplatesGuiHandler : IOrdersTemplatesGuiHandler
    {
        internal const string Category = "OrdersTemplates";

        private readonly ICore _core;

        /// <summary>
        /// A template was saved or deleted (the charts' action bars list them).
        /// </summary>
        internal event EventHandler TemplatesChanged;

        public OrdersTemplatesGuiHandler(ICore core)
        {
            _core = core;
        }

        public IEnumerable<string> GetTemplates()
        {
            return _core.TemplateManager?.GetTemplates(Category) ?? Enumerable.Empty<string>();
        }

        public void Init()
        {
            _core.TemplateManager?.RegisterTemplateCategory(Category);
        }

        /// <summary>
        /// The templates carry no hot keys, so no key is theirs.
        /// </summary>
        public bool ProcessHotkey(IChart chart, Keys key)
        {
            return false;
        }

        /// <summary>
        /// Asks which template to delete and deletes it.
        /// </summary>
        public void ProcessDelete(IChart chart)
        {
            using (var form = new Form { Text = "Delete orders template", Size = new Size(320, 320), StartPosition = FormStartPosition.CenterParent })
            {
                var select = new CtrSelectString(GetTemplates()) { Dock = DockStyle.Fill };
                var ok = new Button { Text = "Delete", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                form.Controls.Add(select);
                form.Controls.Add(ok);
                form.AcceptButton = ok;
                if (form.ShowDialog(chart as Control) == DialogResult.OK && !string.IsNullOrEmpty(select.SelectedString))
                {
                    _core.TemplateManager.DeleteTemplate(Category, select.SelectedString);
                    TemplatesChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Places the template's orders and price alerts on the chart's instrument at their distances from its last
        /// price: orders through the trading manager, alerts of the chart through the alert manager.
        /// </summary>
        public void ProcessApply(IChart chart, string setupName)
        {
            var template = _core.TemplateManager?.LoadTemplate(Category, setupName) as OrdersTemplateItem;
            var instrument = chart.Instrument;
            double last = LastPrice(chart);
            if (template == null || instrument == null || double.IsNaN(last))
                return;
            foreach (var order in template.Orders)
                _core.TradingManager?.SubmitOrder(new Order4Place
                {
                    Instrument = instrument,
                    OrderDirection = order.Direction,
                    Type = order.Type,
                    Quantity = order.Quantity,
                    Price = double.IsNaN(order.PriceOffset) ? 0 : last + order.PriceOffset,
                    StopPrice = double.IsNaN(order.StopPriceOffset) ? 0 : last + order.StopPriceOffset,
                    Mode = OrderMode.Direct,
                    Tif = TimeInForce.Day
                }, true);
            foreach (var offset in template.PriceAlertOffsets)
                _core.AlertManager?.AddPriceAlert(new PriceAlertParams
                {
                    Instrument = instrument,
                    Price = last + offset,
                    TriggerOn = TriggerOnPriceType.Last,
                    IsGlobal = false,
                    ChartId = (chart as CtlChart)?.Id,
                    IsActive = true,
                    Is2ShowMessageBox = true,
                    DefLastPrice = last
                });
        }

        /// <summary>
        /// Asks for a name and keeps the orders and alerts as a template of that name.
        /// </summary>
        public void ProcessCreate(IChart chart, IEnumerable<ITradingOrder> ordersValues, IEnumerable<IPriceAlert> priceAlerts)
        {
            double last = LastPrice(chart);
            if (double.IsNaN(last))
                return;
            var template = new OrdersTemplateItem
            {
                Orders = ordersValues.Select(o => new OrdersTemplateOrder
                {
                    Direction = o.OrderDirection,
                    Type = o.Type,
                    Quantity = o.Quantity,
                    PriceOffset = o.Price > 0 ? o.Price - last : double.NaN,
                    StopPriceOffset = o.StopPrice > 0 ? o.StopPrice - last : double.NaN
                }).ToList(),
                PriceAlertOffsets = priceAlerts.Select(a => a.Price - last).ToList()
            };
            NInputDialog.ShowInputDialog("Please enter orders template name:", "Create orders template", string.Empty, "OK", "Cancel");
            var dialog = NInputDialog.LastInputDialog;
            dialog.Closed += (s, e) =>
            {
                if (dialog.DialogResult != ResultButton.OK)
                    return;
                string name = dialog.CommandItem.Text.Trim();
                e.CancelClosing = !_core.TemplateManager.IsValidName(name);
                if (!e.CancelClosing)
                    Save(name, template);
            };
        }

        internal void Save(string name, OrdersTemplateItem template)
        {
            template.Name = name;
            _core.TemplateManager.SaveTemplate(Category, name, template);
            TemplatesChanged?.Invoke(this, EventArgs.Empty);
        }

        private static double LastPrice(IChart chart)
        {
            var bars = chart.Bars;
            return bars == null || bars.Count == 0 ? double.NaN : bars[bars.Count - 1].Close;
        }
    }

    /// <summary>
    /// An orders template: its orders and the prices of its alerts as distances from the last price.
    /// </summary>
    [Serializable]
    public class OrdersTemplateItem : TemplateItem
    {
        public List<OrdersTemplateOrder> Orders { get; set; } = new List<OrdersTemplateOrder>();

        public List<double> PriceAlertOffsets { get; set; } = new List<double>();
    }

    /// <summary>
    /// An order of an orders template; a price it has not is NaN.
    /// </summary>
    [Serializable]
    public class OrdersTemplateOrder
    {
        public OrderDirection Direction { get; set; }
        public OrderType Type { get; set; }
        public int Quantity { get; set; }
        public double PriceOffset { get; set; }
        public double StopPriceOffset { get; set; }
    }
}
