/*
 * Gives the share-price filter its choices: AnyValue, dollar thresholds below and above a set of
 * prices, and closed dollar ranges. Threshold labels join Str_Below or Str_Above with two spaces
 * and a dollar amount, while range labels are plain English literals that are not localized. Every
 * code starts "sh_price_" rather than the "fa_" prefix of the fundamental filters.
 */
using ValbeZa.Internal.Eod;

namespace ValbeZa.EODScreener.FV.Parameters
{
    /// <summary>
    /// Holds only overrides and no per-instance data.
    /// </summary>
    class FpPrice : FilterParameter
    {
        /// <summary>
        /// Below thresholds are $1, 2, 3, 4, 5, 7, 10, 15, 20, 30, 40 and 50 (twelve in all). Above
        /// thresholds use the same steps and add 60, 70, 80, 90 and 100, giving seventeen. There is
        /// no $6 step, and nothing below $50 jumps straight from 50 upward. Ranges follow as
        /// "&lt;low&gt;to&lt;high&gt;". For example, "$5 to $20" pairs with "sh_price_5to20". The
        /// code's digits always match the dollar figures in the label, so a new entry should keep
        /// both in step. Including AnyValue, the table holds forty entries.
        /// </summary>
        private static readonly FilterParameterValue[] AllValues = new FilterParameterValue[]
        {
            FilterParameterValue.AnyValue,
            new FilterParameterValue(Properties.Resources.Str_Below + "  $1", "sh_price_u1"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  $2", "sh_price_u2"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  $3", "sh_price_u3"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  $4", "sh_price_u4"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  $5", "sh_price_u5"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  $7", "sh_price_u7"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  $10", "sh_price_u10"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  $15", "sh_price_u15"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  $20", "sh_price_u20"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  $30", "sh_price_u30"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  $40", "sh_price_u40"),
            new FilterParameterValue(Properties.Resources.Str_Below + "  $50", "sh_price_u50"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  $1", "sh_price_o1"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  $2", "sh_price_o2"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  $3", "sh_price_o3"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  $4", "sh_price_o4"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  $5", "sh_price_o5"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  $7", "sh_price_o7"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  $10", "sh_price_o10"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  $15", "sh_price_o15"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  $20", "sh_price_o20"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  $30", "sh_price_o30"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  $40", "sh_price_o40"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  $50", "sh_price_o50"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  $60", "sh_price_o60"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  $70", "sh_price_o70"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  $80", "sh_price_o80"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  $90", "sh_price_o90"),
            new FilterParameterValue(Properties.Resources.Str_Above + "  $100", "sh_price_o100"),
            new FilterParameterValue("$1 to $5", "sh_price_1to5"),
            new FilterParameterValue("$1 to $10", "sh_price_1to10"),
            new FilterParameterValue("$1 to $20", "sh_price_1to20"),
            new FilterParameterValue("$5 to $10", "sh_price_5to10"),
            new FilterParameterValue("$5 to $20", "sh_price_5to20"),
            new FilterParameterValue("$5 to $50", "sh_price_5to50"),
            new FilterParameterValue("$10 to $20", "sh_price_10to20"),
            new FilterParameterValue("$10 to $50", "sh_price_10to50"),
            new FilterParameterValue("$20 to $50", "sh_price_20to50"),
            new FilterParameterValue("$50 to $100", "sh_price_50to100")
        };

        public override FilterParameterValue[] Values
        {
            get
            {
                // Returns the static array itself; callers share one instance.
                return AllValues;
            }
        }

        public override FilterParameterValue DefaultValue
        {
            get
            {
                // AnyValue, identical to the first entry of the table.
                return FilterParameterValue.AnyValue;
            }
        }

        public override string DisplayName
        {
            get
            {
                // Heading from the Str_Price resource.
                return Properties.Resources.Str_Price;
            }
        }
    }
}
