/*
 * Lists the server system names a user can pick from, with each name declared as a public string
 * constant and then gathered at run time through reflection. The listing method reads its own
 * class's constants whose field names begin with SystemType and returns their values. Adding a
 * constant with that prefix therefore adds a choice with no other edit. A constant without the
 * prefix, or a non-constant field, is left out.
 */
using ValbeZa.Plugins;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ValbeZa.Rithmic.RAPIPlus
{
	public static class RithmicTraderConsts
	{
		#region System types
		/// <summary>
		/// The returned list carries values, not field names, so a field can be renamed while the
		/// text users see and the code compares stays the same.
		/// </summary>
		public const string SystemTypeRithmic01AuroraArea = "Rithmic 01 - Aurora Area";
		public const string SystemTypeRithmic01ChicagoArea = "Rithmic 01 - Chicago Area";
		public const string SystemTypeRithmic01Colo75 = "Rithmic 01 - Colo 75";
		public const string SystemTypeRithmic01Europe = "Rithmic 01 - Europe";
		public const string SystemTypeRithmic01Frankfurt = "Rithmic 01 - Frankfurt";
		public const string SystemTypeRithmic01Singapore = "Rithmic 01 - Singapore";
		public const string SystemTypeRithmic01Tokyo = "Rithmic 01 - Tokyo";
		public const string SystemTypeRithmic01UsEast = "Rithmic 01 - US East";
		public const string SystemTypeRithmic01UsWest = "Rithmic 01 - US West";
		public const string SystemTypeRithmic01Mdp3Summary = "Rithmic 01 - MDP3 Summary";
		public const string SystemTypeRithmic01SaoPaolo = "Rithmic 01 - Sao Paolo";

		/// <summary>
		/// The order of entries here is not promised to be the order returned, because reflection
		/// does not guarantee the order of fields.
		/// </summary>
		public const string SystemTypeRithmicPaperTradingChicagoArea = "Rithmic Paper Trading - Chicago Area";
		public const string SystemTypeRithmicPaperTradingEurope = "Rithmic Paper Trading - Europe";
		public const string SystemTypeRithmicPaperTradingFrankfurt = "Rithmic Paper Trading - Frankfurt";
		public const string SystemTypeRithmicPaperTradingSatellitePark = "Rithmic Paper Trading - Satellite Park";
		public const string SystemTypeRithmicPaperTradingColo75 = "Rithmic Paper Trading - Colo 75";
		public const string SystemTypeRithmicPaperTradingSignapore = "Rithmic Paper Trading - Singapore";
		public const string SystemTypeRithmicPaperTradingTokyo = "Rithmic Paper Trading - Tokyo";
		public const string SystemTypeRithmicPaperTradingSaoPaolo = "Rithmic Paper Trading - Sao Paolo";

		public const string SystemTypeRithmic04ColoAurora = "Rithmic 04 Colo - Aurora";
		public const string SystemTypeRithmic04ColoAuroraArea = "Rithmic 04 Colo - Aurora Area";
		public const string SystemTypeRithmic04ColoColo75 = "Rithmic 04 Colo - Colo 75";

		public const string SystemTypeRithmicTestOrangeburg = "Rithmic Test - Orangeburg";

		public const string SystemTypeTopstepTraderChicagoArea = "TopstepTrader - Chicago Area";
		public const string SystemTypeTopstepTraderEurope = "TopstepTrader - Europe";
		public const string SystemTypeTopstepTraderFrankfurt = "TopstepTrader - Frankfurt";
		public const string SystemTypeTopstepTraderSignapore = "TopstepTrader - Singapore";
		public const string SystemTypeTopstepTraderTokyo = "TopstepTrader - Tokyo";
		public const string SystemTypeTopstepTraderSaoPaolo = "TopstepTrader - Sao Paolo";
		public const string SystemTypeMesCapitalChicagoArea = "MES Capital - Chicago Area";
		public const string SystemTypeMesCapitalSignapore = "MES Capital - Singapore";
		public const string SystemTypeMesCapitalTokyo = "MES Capital - Tokyo";

		public const string SystemTypeT3TradingAurora = "T3 Trading - Aurora";
		public const string SystemTypeT3TradingSecaucus = "T3 Trading - Secaucus";

		public const string SystemTypeSpeedUpChicagoArea = "SpeedUp - Chicago Area";
		#endregion

		/// <summary>
		/// This attribute keeps the JIT from inlining the method. The reflection below names its
		/// type directly, so it finds the same fields either way.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static IEnumerable<string> ListOfSystems(IDatafeedManager datafeedManager)
		{
			// GetFields with no flags returns public fields only, both static and instance.
			// IsLiteral then keeps only const fields, so a static readonly field with the prefix
			// would be skipped. The query is lazy and reruns each time the result is enumerated,
			// and GetRawConstantValue yields the compiled-in string that the cast unwraps.
			return typeof(RithmicTraderConsts).GetFields()
				.Where(field => field.IsLiteral && field.Name.StartsWith("SystemType"))
				.Select(field => (string)field.GetRawConstantValue());
		}
	}
}
