/*
 * Supplies the country and region choices of the screener's location filter as one static list of
 * localized labels paired with fixed geo_ keys. The static constructor fills the list once.
 * Values, DefaultValue and DisplayName then expose it, the starting choice and the caption through
 * the FilterParameter overrides. All instances read the same array, so adding a location means
 * adding one entry here plus its label in Resources.
 */
using ValbeZa.EODScreener.Properties;

namespace ValbeZa.EODScreener.FV.Parameters
{
    /// <summary>
    /// Holds no per-instance state. Every member reads or returns static data, so instances differ
    /// only in identity.
    /// </summary>
    internal class FpCountry : FilterParameter
    {
        #region Properties

        /// <summary>
        /// Hands out the shared array itself, so the order built below is exactly the order callers
        /// see. readonly fixes only the reference, not the elements.
        /// </summary>
        public override FilterParameterValue[] Values
        {
            get
            {
                return values;
            }
        }

        /// <summary>
        /// This is AnyValue, which also stands first in values, so an untouched filter starts on
        /// the list's first entry.
        /// </summary>
        public override FilterParameterValue DefaultValue
        {
            get { return FilterParameterValue.AnyValue; }
        }

        /// <summary>
        /// The caption comes from the generated Resources class, so it follows that class's culture
        /// lookup like the entry labels do.
        /// </summary>
        public override string DisplayName
        {
            get
            {
                return Resources.FP_PB_Country;
            }
        }

        #endregion

        /// <summary>
        /// Builds the list when the type is first used. Each key is "geo_" plus the lower-case name
        /// with spaces and punctuation dropped, so FP_Country_British_Virgin_Islands pairs with
        /// "geo_britishvirginislands" and FP_Country_China___Hong_Kong with "geo_chinahongkong".
        /// The grouping keys geo_usa, geo_notusa, geo_asia, geo_europe, geo_latinamerica and
        /// geo_bric come straight after AnyValue. The single-country keys after them run in
        /// alphabetical key order, and a new entry should keep that order.
        /// </summary>
        static FpCountry()
        {
            values = new FilterParameterValue[]{
									   FilterParameterValue.AnyValue,
									   new FilterParameterValue(Resources.FP_Country_USA,"geo_usa"),
									   new FilterParameterValue(Resources.FP_Country_Foreign__ex_USA_,"geo_notusa"),
									   new FilterParameterValue(Resources.FP_Country_Asia,"geo_asia"),
									   new FilterParameterValue(Resources.FP_Country_Europe,"geo_europe"),
									   new FilterParameterValue(Resources.FP_Country_Latin_America,"geo_latinamerica"),
									   new FilterParameterValue(Resources.FP_Country_BRIC,"geo_bric"),
									   new FilterParameterValue(Resources.FP_Country_Argentina,"geo_argentina"),
									   new FilterParameterValue(Resources.FP_Country_Australia,"geo_australia"),
									   new FilterParameterValue(Resources.FP_Country_Bahamas,"geo_bahamas"),
									   new FilterParameterValue(Resources.FP_Country_Belgium,"geo_belgium"),
									   new FilterParameterValue(Resources.FP_Country_BeNeLux,"geo_benelux"),
									   new FilterParameterValue(Resources.FP_Country_Bermuda,"geo_bermuda"),
									   new FilterParameterValue(Resources.FP_Country_Brazil,"geo_brazil"),
									   new FilterParameterValue(Resources.FP_Country_British_Virgin_Islands,"geo_britishvirginislands"),
									   new FilterParameterValue(Resources.FP_Country_Canada,"geo_canada"),
									   new FilterParameterValue(Resources.FP_Country_Cayman_Islands,"geo_caymanislands"),
									   new FilterParameterValue(Resources.FP_Country_Channel_Islands,"geo_channelislands"),
									   new FilterParameterValue(Resources.FP_Country_Chile,"geo_chile"),
									   new FilterParameterValue(Resources.FP_Country_China,"geo_china"),
									   new FilterParameterValue(Resources.FP_Country_China___Hong_Kong,"geo_chinahongkong"),
									   new FilterParameterValue(Resources.FP_Country_Colombia,"geo_colombia"),
									   new FilterParameterValue(Resources.FP_Country_Denmark,"geo_denmark"),
								       new FilterParameterValue(Resources.FP_Country_Finland,"geo_finland"),
								       new FilterParameterValue(Resources.FP_Country_France,"geo_france"),
									   new FilterParameterValue(Resources.FP_Country_Germany,"geo_germany"),
									   new FilterParameterValue(Resources.FP_Country_Greece,"geo_greece"),
									   new FilterParameterValue(Resources.FP_Country_Hong_Kong,"geo_hongkong"),
									   new FilterParameterValue(Resources.FP_Country_Hungary,"geo_hungary"),
									   new FilterParameterValue(Resources.FP_Country_Iceland,"geo_iceland"),
									   new FilterParameterValue(Resources.FP_Country_Iceland,"geo_iceland"),
									   new FilterParameterValue(Resources.FP_Country_Indonesia,"geo_indonesia"),
									   new FilterParameterValue(Resources.FP_Country_Ireland,"geo_ireland"),
									   new FilterParameterValue(Resources.FP_Country_Israel,"geo_israel"),
									   new FilterParameterValue(Resources.FP_Country_Italy,"geo_italy"),
									   new FilterParameterValue(Resources.FP_Country_Japan,"geo_japan"),
									   new FilterParameterValue(Resources.FP_Country_Kazakhstan,"geo_kazakhstan"),
									   new FilterParameterValue(Resources.FP_Country_Luxembourg,"geo_luxembourg"),
									   new FilterParameterValue(Resources.FP_Country_Malaysia,"geo_malaysia"),
									   new FilterParameterValue(Resources.FP_Country_Marshall_Islands,"geo_marshallislands"),
									   new FilterParameterValue(Resources.FP_Country_Mexico,"geo_mexico"),
									   new FilterParameterValue(Resources.FP_Country_Netherlands,"geo_netherlands"),
									   new FilterParameterValue(Resources.FP_Country_Netherlands_Antilles,"geo_netherlandsantilles"),
									   new FilterParameterValue(Resources.FP_Country_Newzealand,"geo_newzealand"),
									   new FilterParameterValue(Resources.FP_Country_Norway,"geo_norway"),
									   new FilterParameterValue(Resources.FP_Country_Panama,"geo_panama"),
									   new FilterParameterValue(Resources.FP_Country_Papua_New_Guinea,"geo_papuanewguinea"),
									   new FilterParameterValue(Resources.FP_Country_Peru,"geo_peru"),
									   new FilterParameterValue(Resources.FP_Country_Philippines,"geo_philippines"),
									   new FilterParameterValue(Resources.FP_Country_Portugal,"geo_portugal"),
									   new FilterParameterValue(Resources.FP_Country_Russia,"geo_russia"),
									   new FilterParameterValue(Resources.FP_Country_Singapore,"geo_singapore"),
									   new FilterParameterValue(Resources.FP_Country_Southafrica,"geo_southafrica"),
									   new FilterParameterValue(Resources.FP_Country_South_Korea,"geo_southkorea"),
									   new FilterParameterValue(Resources.FP_Country_Spain,"geo_spain"),
									   new FilterParameterValue(Resources.FP_Country_Sweden,"geo_sweden"),
									   new FilterParameterValue(Resources.FP_Country_Switzerland,"geo_switzerland"),
									   new FilterParameterValue(Resources.FP_Country_Taiwan,"geo_taiwan"),
									   new FilterParameterValue(Resources.FP_Country_Turkey,"geo_turkey"),
									   new FilterParameterValue(Resources.FP_Country_United_Kingdom,"geo_unitedkingdom")
								   };
        }

        /// <summary>
        /// Assigned only in the static constructor. readonly stops the field from being reassigned
        /// later, but not the array's slots from being written.
        /// </summary>
        private static readonly FilterParameterValue[] values;
    }
}
