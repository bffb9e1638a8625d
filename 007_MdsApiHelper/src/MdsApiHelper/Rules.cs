using MdsApi;

namespace MdsApiHelper
{
    /// <summary>The constant id of a request, which its responses carry back.</summary>
    public class ConstIDRule : Rule
    {
        public ConstIDRule(int value) : base(RuleID.ConstID, value) { }
    }

    public class ItemTypeRule : Rule
    {
        public ItemTypeRule(DatafeedInstrumentType type) : base(RuleID.ItemType, (int)type) { }
    }

    public class SymbolRule : Rule
    {
        public SymbolRule(string symbol) : base(RuleID.Symbol, symbol) { }
    }

    /// <summary>The periodicity of requested bars, as the datafeed's periodicity value.</summary>
    public class PeriodTypeRule : Rule
    {
        public PeriodTypeRule(int periodType) : base(RuleID.PeriodType, periodType) { }
    }

    public class PeriodIntervalRule : Rule
    {
        public PeriodIntervalRule(int interval) : base(RuleID.PeriodInterval, interval) { }
    }

    public class FromRule : Rule
    {
        public FromRule(ParameterType type, DateTimeStruct from) : base(RuleID.From, from) { }
    }

    public class AttributeRule : Rule
    {
        public AttributeRule(ObjectAttribute attribute, int value) : base(RuleID.Attribute, ((long)attribute << 32) | (uint)value) { }
    }

    public class MaximumHistoricalDepthRule : Rule
    {
        public MaximumHistoricalDepthRule(ParameterType type, uint depth) : base(RuleID.MaximumHistoricalDepth, (long)depth) { }
    }
}
