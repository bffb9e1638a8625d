/*
 * Registers the IQ feed with the plugin host. It creates one IQDatafeed per account connection and
 * a CtlIQParams panel for its settings, and reports itself as a data provider rather than a
 * broker. Its identity and default instrument filter are fixed static values built once in the
 * static constructor. They are shared by every instance and returned unchanged on each call.
 */
using System.Runtime.CompilerServices;
using System;
using System.Collections.Generic;
using System.Collections;
using ValbeZa.Plugins;

namespace ValbeZa.IQ
{
    public class IQDatafeedManager : DatafeedManagerBase, IContractOptionsProvider
    {
        private static readonly Guid ManagerId;

        private static readonly InstrumentsFilter DefaultFilter;

        [MethodImpl(MethodImplOptions.NoInlining)]
		public override IDatafeed CreateDatafeed(AccountConnection accountConnection)
		{
			return new IQDatafeed(this, accountConnection);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override IDatafeedConnectParamsControl CreateConnectParamsControl()
		{
			return new CtlIQParams();
		}

		public override bool IsBroker
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return false;
			}
		}

		public override bool IsDatafeedProvider
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}

		public override Guid Id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return IQDatafeedManager.ManagerId;
			}
		}

		public override string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return "IQFeed";
			}
		}

		public override string Description
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return "Level 1 and Level 2 quotes and history from the local IQ client";
			}
		}

		public override IInstrumentsFilter DefaultInstrumentFilter
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return DefaultFilter;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IEnumerable<ContractOption> GetContractOptions(IInstrument instrument)
		{
			// An empty sequence, so callers get no contract options for any instrument.
			yield break;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static IQDatafeedManager()
		{
			// The same Guid is returned by Id on every call and from every instance.
			ManagerId = new Guid("8E619B98-0963-464d-AEF6-690113C4F7E6");
			// Covers six instrument types: currency, future, stock, option, index and commodity.
			// The single filter object is shared by every caller of DefaultInstrumentFilter.
			DefaultFilter = new InstrumentsFilter(InstrumentTypes.Currency | InstrumentTypes.Future | InstrumentTypes.Stock | InstrumentTypes.Option | InstrumentTypes.Index | InstrumentTypes.Commodity);
        }
    }
}
