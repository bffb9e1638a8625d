/*
 * Supplies the backtesting datafeed entry, which creates no datafeed and no connect control and
 * reports itself as a broker but not a datafeed provider. BacktestingInfo holds no values of its
 * own. It reads each property through the backtester at access time, so DataStore reflects
 * whatever store the backtester holds then.
 */
using System;
using ValbeZa.API;
using ValbeZa.Plugins;

namespace ValbeZa.API.Backtesting
{
	internal sealed class BacktestingDatafeedManager : DatafeedManagerBase, IBacktestDatafeedManager
	{
		public override Guid Id
		{
			get { return Guid.Empty; }
		}

		public override string Name
		{
			get { return "Backtesting"; }
		}

		public override string Description
		{
			get { return "Backtesting"; }
		}

		/// <summary>
		/// Always null, so any caller creating a datafeed from this manager has to cope with
		/// getting none.
		/// </summary>
		public override IDatafeed CreateDatafeed(AccountConnection accountConnection)
		{
			return null;
		}

		public override IDatafeedConnectParamsControl CreateConnectParamsControl()
		{
			return null;
		}

		public override bool IsBroker
		{
			get { return true; }
		}

		public override bool IsDatafeedProvider
		{
			get { return false; }
		}
	}
	
	internal sealed class BacktestingInfo : IBacktestingInfo
	{
		private readonly Plugins.Backtesting.IBacktester _backtester;

		/// <summary>
		/// Null is not checked here, so a null backtester only fails when a property is first read.
		/// </summary>
		public BacktestingInfo(Plugins.Backtesting.IBacktester backtester)
		{
			_backtester = backtester;
		}

		public Plugins.Backtesting.IBacktestingSettings Settings
		{
			get { return _backtester.Settings; }
		}

		public Plugins.Backtesting.ITradingProcessor TradingProcessor
		{
			get { return _backtester.TradingProcessor; }
		}

		public Plugins.Backtesting.IDataStore DataStore
		{
			get { return _backtester.DataStore; }
		}
	}
}
