/*
 * Recognises which connection a datafeed or datafeed manager belongs to by comparing the manager's
 * Guid Id with fixed ids. It also looks up the manager for a given id among a core's
 * DatafeedManagers. The Is* checks come in pairs: the IDatafeed form reaches the Id through
 * DatafeedManager with a null-conditional read, and the IDatafeedManager form reads Id directly;
 * both return false for a null argument. Each Get*Manager resolves a null core to the process
 * core, takes the first manager whose Id matches and keeps it in a private static field. Later
 * calls return that cached instance whatever core they pass.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using ValbeZa.Plugins;

namespace ValbeZa.Helper
{
	/// <summary>
	/// The only state is the private static manager caches, and they are written without locking,
	/// so two threads making a first Get* call at once may both search and both assign.
	/// </summary>
	public static class DatafeedsHelper
	{
		#region static properties

		/// <summary>
		/// These identifiers are compared with the ids of the datafeeds' managers. Changing a
		/// value breaks recognition of that connection.
		/// </summary>
		public static readonly Guid InteractiveBrokersId = new Guid("BFA63C14-64D9-4b18-85DF-7921270398B3");
		public static readonly Guid FxcmId = new Guid("993FBEB8-1D34-4195-A78A-7EA5265634A4");
		public static readonly Guid RithmicId = new Guid("EBB045B6-0C5A-49e0-8F48-1292C3834971");
		internal static readonly Guid XtbId = new Guid("1757BA7B-FFEB-4732-9782-50BA5D3821E0");
		internal static readonly Guid DukascopyId = new Guid("18C22AE2-2B2C-405a-8126-D79A66FFC18D");
		public static readonly Guid ObdeVioId = new Guid("3E2713CF-A793-4910-9086-955A6CFCF05B");
		public static readonly Guid ObdeVioNetId = new Guid("8CD8BFE3-D37C-4AA1-8449-4F7789EF881F");
		internal static readonly Guid LmaxId = new Guid("5b47ba79-1919-40b0-83e6-a80544ddaa02");
		public static readonly Guid QUAREVIAId = new Guid("5F32F80B-BB24-4168-9DC3-FCB305C59FA7");
		public static readonly Guid IQFeedId = new Guid("8E619B98-0963-464d-AEF6-690113C4F7E6");
		public static readonly Guid TeleTraderId = new Guid("5324A43A-7AA8-4b96-9F71-D623E36E3F2E");
		/// <summary>
		/// The Guid constructor accepts the braced and lowercase forms used here and gives the same
		/// value as the plain uppercase strings, so the string style does not affect comparisons.
		/// </summary>
		internal static readonly Guid TradierId = new Guid("{B8ED273E-249D-4419-97C2-19144C608558}");
		public static readonly Guid xTickId = new Guid("5B0CBBDF-657F-4839-8C4A-B3B316683214");
		internal static readonly Guid MetnorneTixId = new Guid("DEF4A0DA-18F3-4505-97EA-5A70577C90AF");
		public static readonly Guid BarchartId = new Guid("B096BAB3-B7A4-490B-A8A9-1F07EEE14971");
		public static readonly Guid SimAccountId = new Guid("037BEE7B-B47B-4f28-99D2-29DB1EEB8810");
		public static readonly Guid ReplayEscortId = new Guid("4219140B-03F1-4364-AE75-841CA28716F7");
		internal static readonly Guid TordeLinId = new Guid("6F129D71-E24D-475b-9D52-FE4C31D62241");
		public static readonly Guid BloombergId = new Guid("6706108C-62AB-4940-899A-C9CAF462BCC4");

		/// <summary>
		/// Per-connection caches, each filled by its Get*Manager on the first search that finds a
		/// match; nothing here resets them, so each holds one manager for the life of the process.
		/// </summary>
		private static IDatafeedManager _InteractiveBrokersDF;
		private static IDatafeedManager _rithmicDF;
		private static IDatafeedManager _xtbDF;
		private static IDatafeedManager _dukascopyDF;
		private static IDatafeedManager _ObdeVioComDF;
		private static IDatafeedManager _ObdeVioNetDF;
		private static IDatafeedManager _lmaxDF;
		/// <summary>
		/// Cache used by GetQUAREVIAManager.
		/// </summary>
		private static IDatafeedManager _CQGDF;
		private static IDatafeedManager _TeleTraderDF;
		private static IDatafeedManager _xTickDF;
		private static IDatafeedManager _FxcmDF;
		private static IDatafeedManager _metnorneTixDF;

		#endregion static properties



		/// <summary>
		/// A null core falls back to the process's core (CoreInstanse.Current).
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		private static ICore ResolveOrDefault(ICore core = null)
		{
			// If both core and CoreInstanse.Current are null, the Get* callers throw when they
			// read core.DatafeedManagers.
			return core ?? CoreInstanse.Current;
		}

		#region InteractiveBrokers

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsInteractiveBrokers(IDatafeed datafeed)
		{
			// DatafeedManager?.Id is a nullable Guid; when the manager is null it compares unequal
			// to the id, so a datafeed without a manager yields false instead of throwing.
			return datafeed != null && datafeed.DatafeedManager?.Id == InteractiveBrokersId;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsInteractiveBrokers(IDatafeedManager dfManager)
		{
			// Manager form: Id is read directly, so only a null manager short-circuits to false.
			return dfManager != null && dfManager.Id == InteractiveBrokersId;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static IDatafeedManager GetInteractiveBrokersManager(ICore core)
		{
			core = ResolveOrDefault(core);

			// Returns the cached manager when it is set; otherwise searches and stores the result.
			// A failed search stores null, so the next call searches again, and a core passed
			// after the first success is ignored.
			return _InteractiveBrokersDF
				   ?? (_InteractiveBrokersDF = core.DatafeedManagers.FirstOrDefault(d => IsInteractiveBrokers(d)));
		}

		#endregion InteractiveBrokers

		#region Fxcm

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsFxcm(IDatafeed datafeed)
		{
			return datafeed != null && datafeed.DatafeedManager?.Id == FxcmId;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsFxcm(IDatafeedManager dfManager)
		{
			return dfManager != null && dfManager.Id == FxcmId;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static IDatafeedManager GetFxcmManager(ICore core)
		{
			core = ResolveOrDefault(core);

			// Same cache-or-search pattern as GetInteractiveBrokersManager, keyed on FxcmId.
			return _FxcmDF
				   ?? (_FxcmDF = core.DatafeedManagers.FirstOrDefault(d => IsFxcm(d)));
		}

		#endregion Fxcm

		#region Rithmic

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsRithmic(IDatafeed datafeed)
		{
			return datafeed != null && datafeed.DatafeedManager?.Id == RithmicId;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsRithmic(IDatafeedManager dfManager)
		{
			return dfManager != null && dfManager.Id == RithmicId;
		}

		/// <summary>
		/// Only a manager overload exists, so callers holding a datafeed pass its DatafeedManager.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsMetnorneTix(IDatafeedManager dfManager)
		{
			return dfManager != null && dfManager.Id == MetnorneTixId;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static IDatafeedManager GetMetnorneTixManager(ICore core)
		{
			core = ResolveOrDefault(core);

			// Cached in _metnorneTixDF; the Rithmic cache below is a separate field even though
			// both sit in this region.
			return _metnorneTixDF ??
				   (_metnorneTixDF = core.DatafeedManagers.FirstOrDefault(df => IsMetnorneTix(df)));
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static IDatafeedManager GetRithmicManager(ICore core)
		{
			core = ResolveOrDefault(core);

			return _rithmicDF ??
				   (_rithmicDF = core.DatafeedManagers.FirstOrDefault(df => IsRithmic(df)));
		}

		#endregion Rithmic

		#region xTB

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsXtb(IDatafeed datafeed)
		{
			return datafeed != null && datafeed.DatafeedManager?.Id == XtbId;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsXtb(IDatafeedManager dfManager)
		{
			return dfManager != null && dfManager.Id == XtbId;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsEod(IDatafeed datafeed)
		{
			// Decided by capability, not by Id: a datafeed counts only if it implements
			// IEODDatafeed and reports SupportsHistoricalData; a null datafeed fails the type
			// pattern and gives false.
			return datafeed is IEODDatafeed eodDatafeed && eodDatafeed.SupportsHistoricalData;
		}

		#endregion xTB

		#region xTick

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsxTick(IDatafeed datafeed)
		{
			return datafeed != null && datafeed.DatafeedManager?.Id == xTickId;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsxTick(IDatafeedManager dfManager)
		{
			return dfManager != null && dfManager.Id == xTickId;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static IDatafeedManager GetxTickManager(ICore core)
		{
			core = ResolveOrDefault(core);

			return _xTickDF
				   ?? (_xTickDF = core.DatafeedManagers.FirstOrDefault(d => IsxTick(d)));
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static IDatafeedManager GetXtbManager(ICore core)
		{
			core = ResolveOrDefault(core);

			// Cached in _xtbDF, not in the xTick cache filled just above.
			return _xtbDF
				   ?? (_xtbDF = core.DatafeedManagers.FirstOrDefault(d => IsXtb(d)));
		}

		#endregion xTick

		#region Dukascopy

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsDukascopy(IDatafeed datafeed)
		{
			return datafeed != null && datafeed.DatafeedManager?.Id == DukascopyId;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsDukascopy(IDatafeedManager dfManager)
		{
			return dfManager != null && dfManager.Id == DukascopyId;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static IDatafeedManager GetDukascopyManager(ICore core)
		{
			core = ResolveOrDefault(core);

			return _dukascopyDF
				   ?? (_dukascopyDF = core.DatafeedManagers.FirstOrDefault(d => IsDukascopy(d)));
		}

		#endregion Dukascopy

		#region ObdeVio

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsObdeVioAny(IDatafeed datafeed)
		{
			// True for either of the two ObdeVio ids; IsObdevioCom and IsObdevioNet tell them
			// apart.
			return datafeed != null && (datafeed.DatafeedManager?.Id == ObdeVioId || datafeed.DatafeedManager?.Id == ObdeVioNetId);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsObdeVioAny(IDatafeedManager dfManager)
		{
			return dfManager != null && (dfManager.Id == ObdeVioId || dfManager.Id == ObdeVioNetId);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsObdevioNet(IDatafeed datafeed)
		{
			return datafeed != null && datafeed.DatafeedManager?.Id == ObdeVioNetId;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsObdevioNet(IDatafeedManager dfManager)
		{
			return dfManager != null && dfManager.Id == ObdeVioNetId;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsObdevioCom(IDatafeed datafeed)
		{
			// Only a datafeed form exists for the Com id; for a manager, IsObdeVioAny combined
			// with !IsObdevioNet gives the same test.
			return datafeed != null && datafeed.DatafeedManager?.Id == ObdeVioId;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static IDatafeedManager GetObdevioComManager(ICore core)
		{
			core = ResolveOrDefault(core);

			// d is a manager, so the manager overloads of IsObdeVioAny and IsObdevioNet decide.
			// ObdeVioId is the only Id this can match.
			return _ObdeVioComDF
				   ?? (_ObdeVioComDF = core.DatafeedManagers.FirstOrDefault(d => IsObdeVioAny(d) && !IsObdevioNet(d)));
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static IDatafeedManager GetObdevioNetManager(ICore core)
		{
			core = ResolveOrDefault(core);

			// Cached separately from _ObdeVioComDF, so each ObdeVio variant is searched for and
			// kept on its own.
			return _ObdeVioNetDF
				   ?? (_ObdeVioNetDF = core.DatafeedManagers.FirstOrDefault(d => IsObdevioNet(d)));
		}

		#endregion ObdeVio

		#region LMax

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsLmax(IDatafeed datafeed)
		{
			return datafeed != null && datafeed.DatafeedManager?.Id == LmaxId;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsLmax(IDatafeedManager dfManager)
		{
			return dfManager != null && dfManager.Id == LmaxId;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static IDatafeedManager GetLmaxManager(ICore core)
		{
			core = ResolveOrDefault(core);

			// Same cache-or-search pattern, keyed on LmaxId.
			return _lmaxDF
				   ?? (_lmaxDF = core.DatafeedManagers.FirstOrDefault(d => IsLmax(d)));
		}

		#endregion LMax

		#region quareVia

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsQUAREVIA(IDatafeed datafeed)
		{
			return datafeed != null && datafeed.DatafeedManager?.Id == QUAREVIAId;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsQUAREVIA(IDatafeedManager dfManager)
		{
			return dfManager != null && dfManager.Id == QUAREVIAId;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static IDatafeedManager GetQUAREVIAManager(ICore core)
		{
			core = ResolveOrDefault(core);

			return _CQGDF
				   ?? (_CQGDF = core.DatafeedManagers.FirstOrDefault(d => IsQUAREVIA(d)));
		}

		#endregion quareVia

		#region TeleTrader

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsTeleTrader(IDatafeed datafeed)
		{
			return datafeed != null && datafeed.DatafeedManager?.Id == TeleTraderId;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsTeleTrader(IDatafeedManager dfManager)
		{
			return dfManager != null && dfManager.Id == TeleTraderId;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static IDatafeedManager GetIsTeleTraderManager(ICore core)
		{
			core = ResolveOrDefault(core);

			// Same cache-or-search pattern, keyed on TeleTraderId and stored in _TeleTraderDF.
			return _TeleTraderDF
				   ?? (_TeleTraderDF = core.DatafeedManagers.FirstOrDefault(d => IsTeleTrader(d)));
		}

		#endregion TeleTrader

		#region Simulation (can work with any live connection)

		/// <summary>
		/// Throws if connection.DatafeedManager is null. Only the connection itself is null-checked.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsFakeDatafeed(AccountConnection connection)
		{
			// Sim accounts are recognised by the manager Id alone; IsSimulationDatafeed and
			// IsBacktestDatafeed make the same comparison with SimAccountId.
			return connection != null && SimAccountId == connection.DatafeedManager.Id;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsFakeDatafeedManager(Guid datafeedManagerId)
		{
			// Id-only form that both extension methods below use, for callers that hold just the
			// Guid.
			return datafeedManagerId == SimAccountId;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsFakeDatafeedManager(this IDatafeedManager dfManager)
		{
			// As an extension on IDatafeedManager it can be called on a null reference; the null
			// check then returns false rather than throwing.
			return dfManager != null && IsFakeDatafeedManager(dfManager.Id);
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsRealDatafeedManager(this IDatafeedManager dfManager)
		{
			// Not the negation of IsFakeDatafeedManager: a null manager is neither real nor fake,
			// and both methods return false for it.
			return dfManager != null && !IsFakeDatafeedManager(dfManager.Id);
		}

		#endregion Simulation (can work with any live connection)

		#region Http based Datafeeds

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsHttpBasedDatafeed(IDatafeed df)
		{
			// The datafeed itself is not null-checked, so a null df throws NullReferenceException,
			// while a null DatafeedManager makes every comparison false. Four ids count as HTTP
			// based: Tradier, Barchart, ReplayEscort and TordeLin.
			return df.DatafeedManager?.Id == TradierId ||
				   df.DatafeedManager?.Id == BarchartId ||
				   df.DatafeedManager?.Id == ReplayEscortId ||
				   df.DatafeedManager?.Id == TordeLinId;
		}

		#endregion Http based Datafeeds

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsSimulationDatafeed(IDatafeed datafeed)
		{
			// A sim datafeed satisfies this, IsBacktestDatafeed and, through its manager,
			// IsFakeDatafeedManager, since all of them compare with SimAccountId.
			return datafeed != null && datafeed.DatafeedManager?.Id == SimAccountId;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsSimulationDatafeed(IDatafeedManager manager)
		{
			return manager != null && manager.Id == SimAccountId;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsReplayDatafeed(IDatafeedManager datafeedManager)
		{
			// ReplayEscortId is also one of the HTTP-based ids, so the datafeeds of a replay
			// manager pass IsHttpBasedDatafeed too.
			return datafeedManager != null && datafeedManager.Id == ReplayEscortId;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsReplayDatafeed(IDatafeed datafeed)
		{
			return datafeed != null && datafeed.DatafeedManager?.Id == ReplayEscortId;
		}

		/// <summary>
		/// True only when the instrument has a mapping of this feed. Both arguments must be
		/// non-null.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsKnownInstrument4Datafeed(IDatafeed datafeed, IInstrument instrument)
		{
			// A null datafeed or instrument gives false. The datafeed's DatafeedManager is
			// dereferenced without a check, and the lookup key is the manager's MappingsId, not
			// its Id.
			return datafeed != null
					&& instrument != null
					&& instrument.GetMapItem(datafeed.DatafeedManager.MappingsId) != null;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsBacktestDatafeed(IDatafeed datafeed)
		{
			// Same comparison with SimAccountId as IsSimulationDatafeed, so the two return the
			// same value for any datafeed.
			return datafeed != null &&
				   SimAccountId == datafeed.DatafeedManager?.Id;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public static bool IsBacktestDatafeed(IDatafeedManager datafeed)
		{
			// Manager form of the same SimAccountId test; the parameter is a manager despite its
			// name.
			return datafeed != null &&
				   SimAccountId == datafeed.Id;
		}
	}
}
