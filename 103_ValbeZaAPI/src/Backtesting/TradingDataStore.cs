/*
 * Keeps backtest orders, executions, positions, trades and trade setups in memory and answers the
 * account, time-range and id queries made against them. Orders, executions and trade setups take
 * ids from one shared counter, so their ids never collide with each other. Positions and trades
 * are stored under the ids their callers already set, each wrapped with its own list of
 * executions. AddPosition or AddTrade must run before the matching Edit, AddExecution2 or Get
 * call, because those index the dictionary directly and throw KeyNotFoundException for an unknown
 * id. Most queries are deferred LINQ, so they read the store as it is when enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;

namespace ValbeZa.API.Backtesting
{
    internal class TradingDataStore
    {
        private readonly Dictionary<int, ITradingOrder> _orders;
        private readonly List<ITradingExecution> _executions;
        private readonly Dictionary<int, DbPosition> _positions;
        private readonly Dictionary<int, DbTrade> _trades;
        private readonly List<ITradeSetup> _tradeSetups;
        /// <summary>
        /// Starts at 0 and is shared by orders, executions and trade setups, so the first id handed
        /// out is 0.
        /// </summary>
        private int _nextId;

        public TradingDataStore()
        {
            _orders = new Dictionary<int, ITradingOrder>();
            _executions = new List<ITradingExecution>();
            _positions = new Dictionary<int, DbPosition>();
            _trades = new Dictionary<int, DbTrade>();
            _tradeSetups = new List<ITradeSetup>();
        }

        public int GetNextId()
        {
            // Post-increment returns the current value and then advances it: two calls on a new
            // store give 0, then 1.
            return _nextId++;
        }

        //
        // Orders
        //

        public int AddOrder(ValbeZa.Helper.TradingManager.Order order)
        {
            order.Id = GetNextId();
            // The order number is the id in decimal, such as "7" for id 7. GetOrders by number and
            // GetOrderInstrument rely on this.
            order.OrderNumber = order.Id.ToString();
            // The id is fresh from the counter, so Add cannot meet a key already taken by another
            // AddOrder.
            _orders.Add(order.Id, order);

            return order.Id;
        }

        public void EditOrder(ITradingOrder order)
        {
            // The indexer setter replaces the stored order, or adds it if the id is new, instead
            // of throwing like Add.
            _orders[order.Id] = order;
        }

        //
        // Executions
        //

        public void AddExecution(ValbeZa.Helper.TradingManager.Execution execution)
        {
            execution.Id = GetNextId();
            // The server execution id mirrors the local id, the same way AddOrder sets the order
            // number.
            execution.ServerExecutionId = execution.Id.ToString();
            _executions.Add(execution);
        }

        //
        // Positions 
        //

        public void AddPosition(ValbeZa.Helper.TradingManager.Position position)
        {
            _positions.Add(position.Id, new DbPosition(position));
        }
        
        public void EditPosition(ITradingPosition position)
        {
            var item = _positions[position.Id];
            // Only the position reference is replaced; the executions already attached to the
            // wrapper stay.
            item.Position = position;
        }

        public void AddExecution2Position(ITradingPosition position, ITradingExecution execution)
        {
            var item = _positions[position.Id];
            item.Executions.Add(execution);
        }

        //
        // Trade
        //

        public void AddTrade(ValbeZa.Helper.TradingManager.Trade trade)
        {
            _trades.Add(trade.Id, new DbTrade(trade));
        }

        public void EditTrade(ITradingTrade trade)
        {
            var item = _trades[trade.Id];
            // Swaps in the new trade object but keeps its execution and state lists.
            item.Trade = trade;
        }

        public void AddExecution2Trade(ITradingTrade trade, ITradingExecution execution)
        {
            var item = _trades[trade.Id];
            item.Executions.Add(execution);
        }

        //
        // Order
        //
        
        public IEnumerable<ITradingOrder> GetOrders(IAccount account, DateTime startDt, DateTime endDt)
        {
            // Both time bounds are inclusive. The query is not materialized, so orders added later
            // still show up when the result is enumerated.
            return _orders.Values.Where(order => order.Account == account
                                                 && order.Time >= startDt
                                                 && order.Time <= endDt);
        }

        public IEnumerable<ITradingOrder> GetOrders(IAccount account, IEnumerable<string> orderNumbers)
        {
            // orderNumbers is searched once for each stored order, so a lazy sequence passed in is
            // enumerated again for each one.
            return _orders.Values.Where(order => order.Account == account
                                                 && orderNumbers.Contains(order.OrderNumber));
        }

        public ITradingOrder GetOrder(int orderId)
        {
            return _orders[orderId];
        }
        
        public string GetOrderNumberByServerOrderId(string serverOrderId, IAccount account)
        {
            var items = _orders.Values.Where(order => order.Account == account
                                                 && order.ServerOrderId == serverOrderId);

            // Returns null when nothing matches. With several matches, the first in dictionary
            // enumeration order wins.
            return items.Any() ? items.First().OrderNumber : null;
        }

        public IInstrument GetOrderInstrument(IAccount account, string orderNumber)
        {
            var items = _orders.Values.Where(order => order.Account == account
                                                 && order.OrderNumber == orderNumber);

            return items.Any() ? items.First().Instrument : null;
        }

        //
        // Executions
        //

        public IEnumerable<ExecutionHistory> GetExecutions(IAccount account, DateTime startDt, DateTime endDt)
        {
            return _executions.Where(execution => execution.Account == account
                                            && execution.Time >= startDt
                                            && execution.Time <= endDt)
                                            .Select(execution => new ExecutionHistory(execution));
        }

        public IEnumerable<ExecutionHistory> GetExecutions(IAccount account, IInstrument instrument, DateTime startDt, DateTime endDt)
        {
            return _executions.Where(execution => execution.Account == account
                                             && execution.Instrument == instrument
                                             && execution.Time >= startDt
                                             && execution.Time <= endDt)
                                             .Select(execution => new ExecutionHistory(execution));
        }

        public IEnumerable<ExecutionHistory> GetExecutions(int orderId)
        {
            // Reads execution.Order.Id, so each stored execution needs a non-null Order here.
            return _executions.Where(execution => execution.Order.Id == orderId).Select(execution => new ExecutionHistory(execution));
        }

        //
        // TradeOrder
        //

        public IEnumerable<ITradingOrder> GetTradeOrders(ITradingTrade trade)
        {
            // Filters by the trade's account alone, so orders of every trade on that account are
            // returned.
            return _orders.Values.Where(order => order.Account == trade.Account);
        }

        public IEnumerable<ITradingTradeState> GetTradeStatesByTrade(int tradeId)
        {
            // Returns the stored list itself, not a copy, so the caller sees its later changes.
            return _trades[tradeId].States;
        }

        //
        // Position
        //

        public IEnumerable<ITradingPosition> GetClosedPositions(IAccount account, DateTime startDt, DateTime endDt)
        {
            // Counts a position only if it both entered and exited inside the range and its state
            // is Closed.
            return _positions.Values.Where(item => item.Position.Account == account
                                                   && item.Position.EntryTime >= startDt
                                                   && item.Position.ExitTime <= endDt
                                                   && item.Position.State == PositionState.Closed)
                                                   .Select(item => item.Position);
        }


        public IEnumerable<ExecutionHistory> GetPositionExecutions(ITradingPosition position)
        {
            // Each raw execution is wrapped in a new ExecutionHistory whenever the result is
            // enumerated.
            return _positions[position.Id].Executions
                                          .Select(execution => new ExecutionHistory(execution));
        }

        //
        // Trade executions
        //

        public ICollection<ExecutionHistory> GetTradeExecutions(int tradeId)
        {
            var item = _trades[tradeId];
            // Replaces the stored list with a copy sorted by time. OrderBy is stable, so
            // executions with equal times keep their insertion order. Executions added later are
            // appended after the sorted ones.
            item.Executions = item.Executions.OrderBy(execution => execution.Time).ToList();
            // Materialized with ToList, so the caller gets a snapshot that later additions do not
            // change.
            return item.Executions.Select(execution => new ExecutionHistory(execution)).ToList();
        }
        //
        // TradeStates
        //

        public ITradingTrade GetTrade(int id)
        {
            return _trades[id].Trade;
        }

        public int GetTradeIdByExecutionId(int executionId)
        {
            // Returns 0 when no trade holds the execution, which cannot be told apart from a trade
            // whose id is 0.
            return _trades.Values.Where(data => data.Executions.Any(execution => execution.Id == executionId))
                                     .Select(data => data.Trade.Id).FirstOrDefault();
        }

        public IEnumerable<ITradingTrade> GetTrades(IAccount account, DateTime startDt, DateTime endDt)
        {
            // Uses the trade's position entry and exit times, both inclusive, so trades still open
            // past endDt are left out.
            return _trades.Values.Where(item => item.Trade.Account == account
                                                && item.Trade.PositionEntryTime >= startDt
                                                && item.Trade.PositionExitTime <= endDt).Select(item => item.Trade);
        }

        public IEnumerable<ITradingTradeState> GetOpenedTradeStates(IAccount account)
        {
            // Flattens the states of all trades, then keeps the Opened ones that belong to the
            // account.
            return _trades.Values.SelectMany(data => data.States
                                                         .Where(state => state.Trade.Account == account
                                                                && state.TradeStateType == TradeStateType.Opened));
        }

        public IEnumerable<ITradingTradeState> GetTradeStates(IAccount account, DateTime startDt, DateTime endDt)
        {
            return _trades.Values.SelectMany(data => data.States
                                                         .Where(state => state.Trade.Account == account
                                                         && state.StateTime >= startDt
                                                         && state.StateTime <= endDt));
        }

        public IEnumerable<TradeWithStates> GetTradeStatesWithTrade(IAccount account, DateTime startDt, DateTime endDt)
        {
            // The filter matches GetTrades, and each trade is paired with its live state list.
            return _trades.Values.Where(data => data.Trade.Account == account
                                                && data.Trade.PositionEntryTime >= startDt
                                                && data.Trade.PositionExitTime <= endDt)
                                 
                                 .Select(data => new TradeWithStates(data.Trade, data.States));
        }

        /// <summary>
        /// Each state of the trade owns the account's executions in a half-open window that ends at
        /// that state's time and starts after the previous state's time. The first state's window
        /// starts at DateTime.MinValue. With states at 10:00 and 12:00, the first gets executions
        /// at or before 10:00, and the second gets those after 10:00 up to and including 12:00.
        /// </summary>
        public IEnumerable<ExecutionHistory> GetTradeStateExecutions(ITradingTradeState tradeState)
        {
            var states = _trades[tradeState.Trade.Id].States;
            var dict = new Dictionary<int, List<ITradingExecution>>();
            for (int i = 0; i < states.Count; i++)
            {
                var close = states[i];
                var open = i > 0 ? states[i - 1] : null;
                var startTime = open == null ? DateTime.MinValue : open.StateTime;

                // Matches by account and time only, so executions from other trades of the same
                // account inside the window are included.
                var executions = _executions.Where(execution => execution.Account == close.Trade.Account
                                            && execution.Time > startTime
                                            && execution.Time <= close.StateTime);

                // Every window is built, even though only one is returned. Indexer assignment
                // means a repeated state id keeps the last window.
                dict[close.Id] = executions.ToList();
            }

            // A state that is not in this trade's list yields an empty sequence rather than an
            // exception.
            if (!dict.ContainsKey(tradeState.Id))
            {
                return Enumerable.Empty<ExecutionHistory>();
            }

            return dict[tradeState.Id].Select(execution => new ExecutionHistory(execution));
        }

        //
        // TradeSetup
        //
        public void AddChangeTradeSetup(TradeSetupParams tradeSetupParams)
        {
            // Matches on account id, trade id, order id and exact time. A match is updated in
            // place, and otherwise a new setup is added with a counter id.
            var item = _tradeSetups.Find(setup => setup.Account.Id == tradeSetupParams.Account.Id
                                                  && setup.TradeId == tradeSetupParams.TradeId
                                                  && setup.OrderId == tradeSetupParams.OrderId
                                                  && setup.Time == tradeSetupParams.Time);

            if (item == null)
            {
                var tradeSetup = tradeSetupParams.ToTradeSetup();
                tradeSetup.Id = GetNextId();
                _tradeSetups.Add(tradeSetup);
            }
            else
            {
                tradeSetupParams.UpdateTradeSetup(item);
            }
        }

        public List<ITradeSetup> GetTradeSetupsByTrade(int tradeId, int orderId)
        {
            return _tradeSetups.Where(setup => setup.TradeId == tradeId
                                               && setup.OrderId == orderId)
                               .ToList();
        }

        public ITradeSetup GetTradeSetupByTradeAndTime(int tradeId, int orderId, DateTime time)
        {
            // Find returns the first match in insertion order, not the setup closest in time to
            // the argument.
            var item = _tradeSetups.Find(setup => setup.TradeId == tradeId
                                                  && setup.OrderId == orderId
                                                  && setup.Time < time);

            // Time.Date drops the time of day, so this checks whether the found setup falls on the
            // same calendar day as the argument.
            if (item != null && item.Time.Date == time.Date)
            {
                return _tradeSetups.Find(setup => setup.TradeId == tradeId
                                                  && setup.OrderId == orderId
                                                  && setup.Time < time
                                                  && setup.Time.Date == time.Date);
            }

            return item;
        }
        
        public List<ITradeSetup> GetTradeSetups(IAccount account, IInstrument instrument, DateTime startDt, DateTime endDt)
        {
            // Account and instrument are matched by Id, not by reference, and both time bounds are
            // inclusive.
            return _tradeSetups.Where(setup => setup.Account.Id == account.Id
                                               && setup.Instrument.Id == instrument.Id
                                               && setup.Time >= startDt
                                               && setup.Time <= endDt).ToList();
        }

        private ITradingOrder GetOrderById(int orderId)
        {
            return _orders[orderId];
        }

        //
        // Inner data classes
        //

        private class DbPosition
        {
            /// <summary>
            /// Mutable so that EditPosition can swap in a new position without losing the attached
            /// executions.
            /// </summary>
            public ITradingPosition Position;
            public readonly List<ITradingExecution> Executions;

            public DbPosition(ITradingPosition position)
            {
                Position = position;
                Executions = new List<ITradingExecution>();
            }
        }

        private class DbTrade
        {
            public ITradingTrade Trade;
            /// <summary>
            /// Not readonly, because GetTradeExecutions replaces it with a sorted copy.
            /// </summary>
            public List<ITradingExecution> Executions;
            public readonly List<ITradingTradeState> States;

            public DbTrade(ITradingTrade trade)
            {
                Trade = trade;
                Executions = new List<ITradingExecution>();
                States = new List<ITradingTradeState>();
            }
        }
    }
}
