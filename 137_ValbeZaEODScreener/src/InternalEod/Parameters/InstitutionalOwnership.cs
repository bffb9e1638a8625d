/*
 * Defines the choices a screener filter offers for the InstitutionalOwnership indicator. A static
 * constructor fills one shared array of FilterParamValue entries, each with a localized label, a
 * key and an Indicator comparison. CreateValues returns that array to the FilterParameter base,
 * and every instance shares it.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ValbeZa.EODScreener.Properties;
using ValbeZa.Internal.Eod.Parameters;
using ValbeZa.Internal.Eod.ScreenerApi;
using Resources = ValbeZa.EODScreener.Properties.Resources;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
	internal class InstitutionalOwnership : FilterParameter
	{
		/// <summary>
		/// One array per type, filled by the static constructor and shared by all instances.
		/// </summary>
		private static readonly FilterParamValue[] Values;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override IEnumerable<FilterParamValue> CreateValues()
		{
			// Hands back the same array instance on every call, in the order written in the static
			// constructor.
			return Values;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static InstitutionalOwnership()
		{
			// Two presets come first: 'low' uses Less(5) and 'high' uses Greater(90), so 'high'
			// and 'o90' share the same condition. After them, 'u' keys use Less from 90 down to 10
			// in steps of 10, and 'o' keys use Greater from 10 upward. For example, a value of 45
			// matches u50 through u90 as well as o10, o30 and o40, but not o50 or u40. Labels from
			// 40 up join Str_Above to a literal that starts with two spaces.
			Values = new FilterParamValue[]
			{
				new FilterParamValue(Resources.FP_FloatShort_Low___5__, "sh_instown_low", new Indicator("InstitutionalOwnership").Less(5)),
				new FilterParamValue(Resources.FP_InstitutionalOwnership_High___90__, "sh_instown_high", new Indicator("InstitutionalOwnership").Greater(90)),
				new FilterParamValue(Resources.FP_NetProfitMargin_Under_90_, "sh_instown_u90", new Indicator("InstitutionalOwnership").Less(90)),
				new FilterParamValue(Resources.FP_NetProfitMargin_Under_80_, "sh_instown_u80", new Indicator("InstitutionalOwnership").Less(80)),
				new FilterParamValue(Resources.FP_NetProfitMargin_Under_70_, "sh_instown_u70", new Indicator("InstitutionalOwnership").Less(70)),
				new FilterParamValue(Resources.FP_NetProfitMargin_Under_60_, "sh_instown_u60", new Indicator("InstitutionalOwnership").Less(60)),
				new FilterParamValue(Resources.FP_NetProfitMargin_Under_50_, "sh_instown_u50", new Indicator("InstitutionalOwnership").Less(50)),
				new FilterParamValue(Resources.FP_NetProfitMargin_Under_40_, "sh_instown_u40", new Indicator("InstitutionalOwnership").Less(40)),
				new FilterParamValue(Resources.FP_EPSGrowth_Under_30, "sh_instown_u30", new Indicator("InstitutionalOwnership").Less(30)),
				new FilterParamValue(Resources.FP_EPSGrowth_Under_20, "sh_instown_u20", new Indicator("InstitutionalOwnership").Less(20)),
				new FilterParamValue(Resources.FP_EPSGrowth_Under_10, "sh_instown_u10", new Indicator("InstitutionalOwnership").Less(10)),
				new FilterParamValue(Resources.FP_EPSGrowth_Over_10, "sh_instown_o10", new Indicator("InstitutionalOwnership").Greater(10)),
				new FilterParamValue(Resources.FP_EPSGrowth_Over_30, "sh_instown_o30", new Indicator("InstitutionalOwnership").Greater(30)),
				new FilterParamValue(Resources.Str_Above + "  40%", "sh_instown_o40", new Indicator("InstitutionalOwnership").Greater(40)),
				new FilterParamValue(Resources.Str_Above + "  50%", "sh_instown_o50", new Indicator("InstitutionalOwnership").Greater(50)),
				new FilterParamValue(Resources.Str_Above + "  60%", "sh_instown_o60", new Indicator("InstitutionalOwnership").Greater(60)),
				new FilterParamValue(Resources.Str_Above + "  70%", "sh_instown_o70", new Indicator("InstitutionalOwnership").Greater(70)),
				new FilterParamValue(Resources.Str_Above + "  80%", "sh_instown_o80", new Indicator("InstitutionalOwnership").Greater(80)),
				new FilterParamValue(Resources.Str_Above + "  90%", "sh_instown_o90", new Indicator("InstitutionalOwnership").Greater(90))
			};
		}

		/// <summary>
		/// Overridden to return null, so no display name comes from this class.
		/// </summary>
		public override string DisplayName => null;

		/// <summary>
		/// Empty, since all of this parameter's data is the static Values array.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public InstitutionalOwnership()
		{
		}
	}
}
