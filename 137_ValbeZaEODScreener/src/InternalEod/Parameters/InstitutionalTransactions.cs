/*
 * Defines the InstitutionalTransactions screener filter as twenty-four preset choices, each
 * combining a resource label, a string id and a condition on the "InstitutionalTransactions"
 * indicator built with Less or Greater from ApiHelper. Four broad choices come first. Two of them
 * use 0 as the threshold for negative and positive, and two use -20 and 20 for the very negative
 * and very positive cases. Ten "u" choices follow with Less and negative thresholds from -50 to -5
 * in steps of 5, then ten "o" choices with Greater and positive thresholds from 5 to 50. The
 * static array is built once, and CreateValues passes it to the FilterParameter base.
 */
using System.Collections.Generic;
using ValbeZa.EODScreener.Properties;
using ValbeZa.Internal.Eod.Parameters;
using ValbeZa.Internal.Eod.ScreenerApi;
using static ValbeZa.Internal.Eod.ScreenerApi.ApiHelper;
using static ValbeZa.EODScreener.Properties.Resources;
using Resources = ValbeZa.Internal.Eod.Parameters.Resources;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
    /// <summary>
    /// Institutional Transactions Parameter
    /// </summary>
    /// <seealso cref="ValbeZa.Internal.Eod.Parameters.FilterParameter" />
    internal class InstitutionalTransactions : FilterParameter
    {
		/// <summary>
		/// The filter values.
		/// </summary>
        private static readonly FilterParamValue[] _values = new[]
                   {
                       new FilterParamValue(FP_InstitutionalTransactions_Very_Negative___20__, "sh_insttrans_veryneg",
                                            Less(new Indicator("InstitutionalTransactions"), -20)),
                       new FilterParamValue(FP_EPSGrowth_Negative, "sh_insttrans_neg",
                                            Less(new Indicator("InstitutionalTransactions"), 0)),
                       new FilterParamValue(FP_EPSGrowthPast5Years_Positive, "sh_insttrans_pos",
                                            Greater(new Indicator("InstitutionalTransactions"), 0)),
                       new FilterParamValue(FP_InstitutionalTransactions_Very_Positiv___20__, "sh_insttrans_verypos",
                                            Greater(new Indicator("InstitutionalTransactions"), 20)),
                       new FilterParamValue(FP_InstitutionalTransactions_Under__50_, "sh_insttrans_u-50",
                                            Less(new Indicator("InstitutionalTransactions"), -50)),
                       new FilterParamValue(FP_InstitutionalTransactions_Under__45_, "sh_insttrans_u-45",
                                            Less(new Indicator("InstitutionalTransactions"), -45)),
                       new FilterParamValue(FP_InstitutionalTransactions_Under__40_, "sh_insttrans_u-40",
                                            Less(new Indicator("InstitutionalTransactions"), -40)),
                       new FilterParamValue(FP_InstitutionalTransactions_Under__35_, "sh_insttrans_u-35",
                                            Less(new Indicator("InstitutionalTransactions"), -35)),
                       new FilterParamValue(FP_InstitutionalTransactions_Under__30_, "sh_insttrans_u-30",
                                            Less(new Indicator("InstitutionalTransactions"), -30)),
                       new FilterParamValue(FP_InstitutionalTransactions_Under__25_, "sh_insttrans_u-25",
                                            Less(new Indicator("InstitutionalTransactions"), -25)),
                       new FilterParamValue(FP_InstitutionalTransactions_Under__20_, "sh_insttrans_u-20",
                                            Less(new Indicator("InstitutionalTransactions"), -20)),
                       new FilterParamValue(FP_InstitutionalTransactions_Under__15_, "sh_insttrans_u-15",
                                            Less(new Indicator("InstitutionalTransactions"), -15)),
                       new FilterParamValue(FP_InstitutionalTransactions_Under__10_, "sh_insttrans_u-10",
                                            Less(new Indicator("InstitutionalTransactions"), -10)),
                       new FilterParamValue(FP_InstitutionalTransactions_Under__5_, "sh_insttrans_u-5",
                                            Less(new Indicator("InstitutionalTransactions"), -5)),
                       new FilterParamValue(FP_InstitutionalTransactions_Over__5_, "sh_insttrans_o5",
                                            Greater(new Indicator("InstitutionalTransactions"), 5)),
                       new FilterParamValue(FP_InstitutionalTransactions_Over__10_, "sh_insttrans_o10",
                                            Greater(new Indicator("InstitutionalTransactions"), 10)),
                       new FilterParamValue(FP_InstitutionalTransactions_Over__15_, "sh_insttrans_o15",
                                            Greater(new Indicator("InstitutionalTransactions"), 15)),
                       new FilterParamValue(FP_InstitutionalTransactions_Over__20_, "sh_insttrans_o20",
                                            Greater(new Indicator("InstitutionalTransactions"), 20)),
                       new FilterParamValue(FP_InstitutionalTransactions_Over__25_, "sh_insttrans_o25",
                                            Greater(new Indicator("InstitutionalTransactions"), 25)),
                       new FilterParamValue(FP_InstitutionalTransactions_Over__30_, "sh_insttrans_o30",
                                            Greater(new Indicator("InstitutionalTransactions"), 30)),
                       new FilterParamValue(FP_InstitutionalTransactions_Over__35_, "sh_insttrans_o35",
                                            Greater(new Indicator("InstitutionalTransactions"), 35)),
                       new FilterParamValue(FP_InstitutionalTransactions_Over__40_, "sh_insttrans_o40",
                                            Greater(new Indicator("InstitutionalTransactions"), 40)),
                       new FilterParamValue(FP_InstitutionalTransactions_Over__45_, "sh_insttrans_o45",
                                            Greater(new Indicator("InstitutionalTransactions"), 45)),
                       new FilterParamValue(FP_InstitutionalTransactions_Over__50_, "sh_insttrans_o50",
                                            Greater(new Indicator("InstitutionalTransactions"), 50))

                   };

		/// <summary>
		/// Creates the values.
		/// </summary>
		/// <returns></returns>
        protected override IEnumerable<FilterParamValue> CreateValues()
         {
            // Hands back the shared static array, so each call and each InstitutionalTransactions
            // instance sees the same FilterParamValue objects in the same order as the
            // initializer. In the "u" ids the minus sign is part of the id text and matches the
            // negative threshold. For example, "sh_insttrans_u-30" maps to Less(new
            // Indicator("InstitutionalTransactions"), -30), while "sh_insttrans_o30" maps to
            // Greater with 30. Anyone adding a choice has to keep the id, the operator and the
            // sign of the threshold consistent with each other by hand, because nothing here
            // checks them.
            return _values;
         }

		/// <summary>
		/// Gets the display name.
		/// </summary>
		/// <value>
		/// The display name.
		/// </value>
        public override string DisplayName => Resources.InstitutionalTransactions;
    }
}
