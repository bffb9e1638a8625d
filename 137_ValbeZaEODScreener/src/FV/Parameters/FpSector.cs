/*
 * Provides the fixed sector choices, each with a sec_ code, as a FilterParameter subclass. The
 * overrides return one static array, AnyValue as the default and a resource display name.
 */
namespace ValbeZa.EODScreener.FV.Parameters
{
    class FpSector : FilterParameter
    {
        /// <summary>
        /// AnyValue is followed by eleven sectors. Six of the labels are literal English strings
        /// rather than resources, so they stay the same whichever resource culture is active, while
        /// the other five follow the resources.
        /// </summary>
        private static readonly FilterParameterValue[] ValuesSector =
        {
            FilterParameterValue.AnyValue,
            new FilterParameterValue(Properties.Resources.FP_Sector_Basic_Materials, "sec_basicmaterials"),
            new FilterParameterValue("Communication Services", "sec_communicationservices"),
            new FilterParameterValue("Consumer Cyclical", "sec_consumercyclical"),
            new FilterParameterValue("Consumer Defensive", "sec_consumerdefensive"),
            new FilterParameterValue("Energy", "sec_energy"),
            new FilterParameterValue(Properties.Resources.FP_Sector_Financial, "sec_financial"),
            new FilterParameterValue(Properties.Resources.FP_Sector_Healthcare, "sec_healthcare"),
            new FilterParameterValue("Industrials", "sec_industrials"),
            new FilterParameterValue("Real Estate", "sec_realestate"),
            new FilterParameterValue(Properties.Resources.FP_Sector_Technology, "sec_technology"),
            new FilterParameterValue(Properties.Resources.FP_Sector_Utilities, "sec_utilities"),
        };

        /// <summary>
        /// Hands out the single shared array, not a copy.
        /// </summary>
        public override FilterParameterValue[] Values => ValuesSector;
        public override FilterParameterValue DefaultValue => FilterParameterValue.AnyValue;
        public override string DisplayName => Properties.Resources.FpSector_DisplayName_;
    }
}
