/*
 * Turns registration parameters into a pad template. CreatePad passes the template's SubId, the
 * chart and a saved state to the provider. Equality uses the provider and the SubId, which lets
 * the pad manager replace a template that is registered again.
 */
using System;
using ValbeZa.Plugins;

namespace TradingPadTemplates
{
    internal class ChartTradingPadTemplate : IChartTradingPadTemplate
    {
        private readonly ChartTradingPadRegistrationParameters registrationParameters;

        public ChartTradingPadTemplate(ChartTradingPadRegistrationParameters parameters)
        {
            this.registrationParameters = parameters;
            this.Parameters = parameters;
            this.Provider = parameters.Provider;
            this.SubId = parameters.SubId;
        }

        public IChartTradingPadProvider Provider { get; }
        public Guid SubId { get; }
        public ChartTradingPadRegistrationParameters Parameters { get; }

        public IChartTradingPad CreatePad(IChart chart, BaseWorkspaceItemState state)
        {
            // The provider comes from the parameters and is not checked, so a null provider throws
            // here.
            return this.Provider.CreateTradingPad(this.SubId, chart, state);
        }

        public override bool Equals(object obj)
        {
            var other = obj as ChartTradingPadTemplate;
            // The provider is compared by ==. Only another ChartTradingPadTemplate can be equal,
            // and it must have the same provider and the same SubId.
            return other != null && other.Provider == this.Provider && other.SubId == this.SubId;
        }

        public override int GetHashCode()
        {
            // Uses the same fields as Equals, so equal templates always share a hash. A null
            // provider adds 0 to the hash.
            return (this.Provider?.GetHashCode() ?? 0) ^ this.SubId.GetHashCode();
        }
    }
}
