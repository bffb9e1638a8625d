/*
 * Chart order template handler: lists template names and, on a chart, handles hotkeys, deletion,
 * applying a named setup, and creation.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ValbeZa.Plugins
{
    public interface IOrdersTemplatesGuiHandler
    {
        IEnumerable<string> GetTemplates();
        void Init();
        /// <summary>
        /// The only Process call returning bool.
        /// </summary>
        bool ProcessHotkey(IChart chart, Keys key);
        void ProcessDelete(IChart chart);
        void ProcessApply(IChart chart, string setupName);
        /// <summary>
        /// Builds a template from trading orders and price alerts.
        /// </summary>
        void ProcessCreate(
            IChart chart,
            IEnumerable<ITradingOrder> ordersValues,
            IEnumerable<IPriceAlert> priceAlerts);
    }
}
