namespace ValbeZa.EODScreener.FV.Parameters.SpecificFilterParameters
{
    /// <summary>
    /// The screen's signal, kept beside the filter groups; no query code of a signal stands in
    /// the code, so it offers only "any".
    /// </summary>
    internal sealed class FpSignal : FilterParameter
    {
        private static readonly FilterParameterValue[] values = { FilterParameterValue.AnyValue };

        public override FilterParameterValue[] Values => values;

        public override FilterParameterValue DefaultValue => values[0];

        public override string DisplayName => nameof(FpSignal);
    }
}
