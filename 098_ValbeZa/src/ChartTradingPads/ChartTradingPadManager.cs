/*
 * Keeps the chart manager's pad templates in one list. RegisterTemplate wraps the registration
 * parameters in a ChartTradingPadTemplate, removes any equal template and adds the new one.
 * GetTemplates hands out a sorted copy of the list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TradingPadTemplates;
using ValbeZa.ChartManager;
using ValbeZa.Plugins;

namespace ChartTradingPads
{
    internal class ChartTradingPadManager
    {
        private readonly ChartManager chartManager;
        private readonly List<IChartTradingPadTemplate> templates;

        public ChartTradingPadManager(ChartManager chartManager)
        {
            this.chartManager = chartManager;
            this.templates = new List<IChartTradingPadTemplate>();
        }

        public void LoadTemplates()
        {
        }

        public IEnumerable<IChartTradingPadTemplate> GetTemplates()
        {
            // OrderBy is a stable sort, so templates with equal Order keep their registration
            // order. For example, if A(2), B(1) and C(2) are registered in that order, the result
            // is B, A, C. ToList makes a copy, so callers cannot change the stored list.
            return this.templates.OrderBy(t => t.Parameters.Order).ToList();
        }

        public IChartTradingPadTemplate RegisterTemplate(ChartTradingPadRegistrationParameters parameters)
        {
            var template = new ChartTradingPadTemplate(parameters);
            // A provider registering the same sub-id again replaces its earlier template.
            this.RemoveTemplate(template);
            this.templates.Add(template);
            return template;
        }

        private void RemoveTemplate(IChartTradingPadTemplate template)
        {
            // List.Remove does nothing and returns false when no equal template is stored.
            this.templates.Remove(template);
        }

        private void OnProviderDisposing(object sender, CancelEventArgs e)
        {
        }
    }
}
