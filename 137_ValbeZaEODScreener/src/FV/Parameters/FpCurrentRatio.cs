/*
 * Supplies a FilterParameter whose choices are a fixed table of twelve entries. Each entry pairs a
 * localized label from Resources with a literal code string starting "fa_curratio_". The static
 * constructor builds the table once per type, and every instance reads it through Values. The
 * first entry, AnyValue, also serves as the default.
 */
using System.Runtime.CompilerServices;
using ValbeZa.EODScreener.Properties;

namespace ValbeZa.EODScreener.FV.Parameters
{
    internal class FpCurrentRatio : FilterParameter
    {
        /// <summary>
        /// Assigned only in the static constructor. Values returns this array itself, so all
        /// instances share it and a write into it would show in each.
        /// </summary>
        private static readonly FilterParameterValue[] ParameterValues;

        public override FilterParameterValue[] Values => ParameterValues;

        public override FilterParameterValue DefaultValue => this.Values[0];

        public override string DisplayName => Resources.FP_CurrentRatio;

        public FpCurrentRatio()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static FpCurrentRatio()
        {
            // The size 12 must equal the highest index written, 11, plus one; a smaller size makes
            // the static constructor throw.
            FilterParameterValue[] values = new FilterParameterValue[12];
            values[0] = FilterParameterValue.AnyValue;
            values[1] = new FilterParameterValue(Resources.FP_QuickRatio_High___3_, "fa_curratio_high");
            values[2] = new FilterParameterValue(Resources.FP_PB_Low___1_, "fa_curratio_low");
            values[3] = new FilterParameterValue(Resources.FP_PB_Under_1, "fa_curratio_u1");
            values[4] = new FilterParameterValue(Resources.FP_QuickRatio_Under_0_5, "fa_curratio_u0.5");
            values[5] = new FilterParameterValue(Resources.FP_QuickRatio_Over_0_5, "fa_curratio_o0.5");
            values[6] = new FilterParameterValue(Resources.FP_PB_Over_1, "fa_curratio_o1");
            values[7] = new FilterParameterValue(Resources.FP_QuickRatio_Over_1_5, "fa_curratio_o1.5");
            values[8] = new FilterParameterValue(Resources.FP_PB_Over_2, "fa_curratio_o2");
            values[9] = new FilterParameterValue(Resources.FP_PB_Over_3, "fa_curratio_o3");
            values[10] = new FilterParameterValue(Resources.FP_PB_Over_4, "fa_curratio_o4");
            values[11] = new FilterParameterValue(Resources.FP_PB_Over_5, "fa_curratio_o5");
            ParameterValues = values;
        }
    }
}
