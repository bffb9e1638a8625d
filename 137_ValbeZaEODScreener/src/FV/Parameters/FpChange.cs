/*
 * Defines the screener's price-change filter choices as a fixed list of localized labels paired
 * with ta_change_ keys. A static constructor builds the list once. Values, DefaultValue and
 * DisplayName then expose the list, the starting choice and the caption through the
 * FilterParameter overrides. Every instance shares the one array, so there is no per-instance
 * setup to do before Values is read.
 */
using ValbeZa.EODScreener.Properties;

namespace ValbeZa.EODScreener.FV.Parameters
{
    internal class FpChange : FilterParameter
    {
        #region Properties

        /// <summary>
        /// Returns the shared static array itself rather than a copy. readonly guards only the
        /// field, so a caller that changed an element would change it for every FpChange.
        /// </summary>
        public override FilterParameterValue[] Values
        {
            get
            {
                return FpChange.values;
            }
        }

        /// <summary>
        /// This is AnyValue, the entry that also heads values, so a new filter starts on the list's
        /// first choice.
        /// </summary>
        public override FilterParameterValue DefaultValue
        {
            get
            {
                return FilterParameterValue.AnyValue;
            }
        }

        public override string DisplayName
        {
            get
            {
                return Resources.FP_PB_Change;
            }
        }

        #endregion

        /// <summary>
        /// Runs once, before the type is first used. Only the numeric suffix of each label is added
        /// in code and is not localized. For example, Resources.FP_Change_Up + " 2%" pairs with key
        /// "ta_change_u2". Steps run from 1 to 10, then 15 and 20, first for up and then in the
        /// same order for down.
        /// </summary>
        static FpChange()
        {
            values = new FilterParameterValue[]{
											FilterParameterValue.AnyValue,
											new FilterParameterValue(Resources.FP_Change_Up,"ta_change_u"),
											new FilterParameterValue(Resources.FP_Change_Up+" 1%","ta_change_u1"),
											new FilterParameterValue(Resources.FP_Change_Up+" 2%","ta_change_u2"),
											new FilterParameterValue(Resources.FP_Change_Up+" 3%","ta_change_u3"),
											new FilterParameterValue(Resources.FP_Change_Up+" 4%","ta_change_u4"),
											new FilterParameterValue(Resources.FP_Change_Up+" 5%","ta_change_u5"),
											new FilterParameterValue(Resources.FP_Change_Up+" 6%","ta_change_u6"),
											new FilterParameterValue(Resources.FP_Change_Up+" 7%","ta_change_u7"),
											new FilterParameterValue(Resources.FP_Change_Up+" 8%","ta_change_u8"),
											new FilterParameterValue(Resources.FP_Change_Up+" 9%","ta_change_u9"),
											new FilterParameterValue(Resources.FP_Change_Up+" 10%","ta_change_u10"),
											new FilterParameterValue(Resources.FP_Change_Up+" 15%","ta_change_u15"),
											new FilterParameterValue(Resources.FP_Change_Up+" 20%","ta_change_u20"),
											new FilterParameterValue(Resources.FP_Change_Down,"ta_change_d"),
											new FilterParameterValue(Resources.FP_Change_Down+" 1%","ta_change_d1"),
											new FilterParameterValue(Resources.FP_Change_Down+" 2%","ta_change_d2"),
											new FilterParameterValue(Resources.FP_Change_Down+" 3%","ta_change_d3"),
											new FilterParameterValue(Resources.FP_Change_Down+" 4%","ta_change_d4"),
											new FilterParameterValue(Resources.FP_Change_Down+" 5%","ta_change_d5"),
											new FilterParameterValue(Resources.FP_Change_Down+" 6%","ta_change_d6"),
											new FilterParameterValue(Resources.FP_Change_Down+" 7%","ta_change_d7"),
											new FilterParameterValue(Resources.FP_Change_Down+" 8%","ta_change_d8"),
											new FilterParameterValue(Resources.FP_Change_Down+" 9%","ta_change_d9"),
											new FilterParameterValue(Resources.FP_Change_Down+" 10%","ta_change_d10"),
											new FilterParameterValue(Resources.FP_Change_Down+" 15%","ta_change_d15"),
											new FilterParameterValue(Resources.FP_Change_Down+" 20%","ta_change_d20")
										};
        }

        private static readonly FilterParameterValue[] values;
    }
}
