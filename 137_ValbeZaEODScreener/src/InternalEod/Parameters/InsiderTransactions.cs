/*
 * Defines the fixed set of choices a screener filter offers for the InsiderTransactions indicator.
 * A static constructor builds one array of FilterParamValue entries. Each entry pairs a localized
 * label, a key string and an Indicator comparison. CreateValues hands that same array back
 * whenever the FilterParameter base asks for values. The entries start with coarse presets and
 * continue with a ladder of thresholds below and above zero, all tested against the one indicator
 * name.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ValbeZa.EODScreener.Properties;
using ValbeZa.Internal.Eod.Parameters;
using ValbeZa.Internal.Eod.ScreenerApi;
using Resources = ValbeZa.EODScreener.Properties.Resources;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
	internal class InsiderTransactions : FilterParameter
	{
		/// <summary>
		/// Built once by the static constructor and shared by every instance, so all
		/// InsiderTransactions objects offer the very same FilterParamValue objects.
		/// </summary>
		private static readonly FilterParamValue[] Values;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override IEnumerable<FilterParamValue> CreateValues()
		{
			// Returns the cached array rather than building a new one, so repeated calls from the
			// base class yield the same entries in the same order as written below.
			return Values;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static InsiderTransactions()
		{
			// Key suffixes follow the comparison: 'u' keys pair with Less and 'o' keys with
			// Greater, so 'sh_insidertrans_u-30' keeps values below -30. Steps are 5 between -50
			// and +50 and 10 further out. The first four presets overlap the ladder. 'veryneg' and
			// 'u-20' both use Less(-20), and 'verypos' and 'o20' both use Greater(20), so each
			// pair differs only in key and label. For example, a value of -27 satisfies veryneg,
			// neg and u-5 through u-25, but not u-30. Outer-step labels join Str_Below or
			// Str_Above to a literal that starts with two spaces.
			Values = new FilterParamValue[]
			{
				new FilterParamValue(Resources.FP_InstitutionalTransactions_Very_Negative___20__, "sh_insidertrans_veryneg", new Indicator("InsiderTransactions").Less(-20)),
				new FilterParamValue(Resources.FP_EPSGrowth_Negative, "sh_insidertrans_neg", new Indicator("InsiderTransactions").Less(0)),
				new FilterParamValue(Resources.FP_EPSGrowthPast5Years_Positive, "sh_insidertrans_pos", new Indicator("InsiderTransactions").Greater(0)),
				new FilterParamValue(Resources.FP_InsiderTransactions_Very_Positive___20__, "sh_insidertrans_verypos", new Indicator("InsiderTransactions").Greater(20)),
				new FilterParamValue(Resources.Str_Below + "  -90%", "sh_insidertrans_u-90", new Indicator("InsiderTransactions").Less(-90)),
				new FilterParamValue(Resources.Str_Below + "  -80%", "sh_insidertrans_u-80", new Indicator("InsiderTransactions").Less(-80)),
				new FilterParamValue(Resources.Str_Below + "  -70%", "sh_insidertrans_u-70", new Indicator("InsiderTransactions").Less(-70)),
				new FilterParamValue(Resources.Str_Below + "  -60%", "sh_insidertrans_u-60", new Indicator("InsiderTransactions").Less(-60)),
				new FilterParamValue(Resources.FP_InstitutionalTransactions_Under__50_, "sh_insidertrans_u-50", new Indicator("InsiderTransactions").Less(-50)),
				new FilterParamValue(Resources.FP_InstitutionalTransactions_Under__45_, "sh_insidertrans_u-45", new Indicator("InsiderTransactions").Less(-45)),
				new FilterParamValue(Resources.FP_InstitutionalTransactions_Under__40_, "sh_insidertrans_u-40", new Indicator("InsiderTransactions").Less(-40)),
				new FilterParamValue(Resources.FP_InstitutionalTransactions_Under__35_, "sh_insidertrans_u-35", new Indicator("InsiderTransactions").Less(-35)),
				new FilterParamValue(Resources.FP_InstitutionalTransactions_Under__30_, "sh_insidertrans_u-30", new Indicator("InsiderTransactions").Less(-30)),
				new FilterParamValue(Resources.FP_InstitutionalTransactions_Under__25_, "sh_insidertrans_u-25", new Indicator("InsiderTransactions").Less(-25)),
				new FilterParamValue(Resources.FP_InstitutionalTransactions_Under__20_, "sh_insidertrans_u-20", new Indicator("InsiderTransactions").Less(-20)),
				new FilterParamValue(Resources.FP_InstitutionalTransactions_Under__15_, "sh_insidertrans_u-15", new Indicator("InsiderTransactions").Less(-15)),
				new FilterParamValue(Resources.FP_InstitutionalTransactions_Under__10_, "sh_insidertrans_u-10", new Indicator("InsiderTransactions").Less(-10)),
				new FilterParamValue(Resources.FP_InstitutionalTransactions_Under__5_, "sh_insidertrans_u-5", new Indicator("InsiderTransactions").Less(-5)),
				new FilterParamValue(Resources.FP_InstitutionalTransactions_Over__5_, "sh_insidertrans_o5", new Indicator("InsiderTransactions").Greater(5)),
				new FilterParamValue(Resources.FP_InstitutionalTransactions_Over__10_, "sh_insidertrans_o10", new Indicator("InsiderTransactions").Greater(10)),
				new FilterParamValue(Resources.FP_InstitutionalTransactions_Over__15_, "sh_insidertrans_o15", new Indicator("InsiderTransactions").Greater(15)),
				new FilterParamValue(Resources.FP_InstitutionalTransactions_Over__20_, "sh_insidertrans_o20", new Indicator("InsiderTransactions").Greater(20)),
				new FilterParamValue(Resources.FP_InstitutionalTransactions_Over__25_, "sh_insidertrans_o25", new Indicator("InsiderTransactions").Greater(25)),
				new FilterParamValue(Resources.FP_InstitutionalTransactions_Over__30_, "sh_insidertrans_o30", new Indicator("InsiderTransactions").Greater(30)),
				new FilterParamValue(Resources.FP_InstitutionalTransactions_Over__35_, "sh_insidertrans_o35", new Indicator("InsiderTransactions").Greater(35)),
				new FilterParamValue(Resources.FP_InstitutionalTransactions_Over__40_, "sh_insidertrans_o40", new Indicator("InsiderTransactions").Greater(40)),
				new FilterParamValue(Resources.FP_InstitutionalTransactions_Over__45_, "sh_insidertrans_o45", new Indicator("InsiderTransactions").Greater(45)),
				new FilterParamValue(Resources.FP_InstitutionalTransactions_Over__50_, "sh_insidertrans_o50", new Indicator("InsiderTransactions").Greater(50)),
				new FilterParamValue(Resources.Str_Above + "  +60%", "sh_insidertrans_o60", new Indicator("InsiderTransactions").Greater(60)),
				new FilterParamValue(Resources.Str_Above + "  +70%", "sh_insidertrans_o70", new Indicator("InsiderTransactions").Greater(70)),
				new FilterParamValue(Resources.Str_Above + "  +80%", "sh_insidertrans_o80", new Indicator("InsiderTransactions").Greater(80)),
				new FilterParamValue(Resources.Str_Above + "  +90%", "sh_insidertrans_o90", new Indicator("InsiderTransactions").Greater(90))
			};
		}

		/// <summary>
		/// Overridden to return null, so this parameter supplies no display name of its own.
		/// </summary>
		public override string DisplayName => null;

		/// <summary>
		/// Nothing to set up per instance, since the selectable values live in the static array.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public InsiderTransactions()
		{
		}
	}
}
