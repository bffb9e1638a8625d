/*
 * Bridges MT5 terminal orders and the platform's trading manager in both directions. Incoming MT5
 * order updates go through OnOrderChanged. It finds the matching platform order, raises NewOrder
 * once per order number, and builds an OrderChangedEventArgs with quantities, prices, fees and
 * state. It then raises OrderChanged and, for fills, re-publishes the symbol's position. Outgoing
 * submit, replace and cancel calls become MqlTradeRequest objects sent asynchronously, after
 * checking the cached MT5 order for closed or not yet acknowledged orders. In this file, the
 * shared collections _processedNewOrders, _activeOrders, _resubmittedOrders,
 * _pendingResubmitOrders and _positions are only touched inside a lock on that collection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

using ValbeZa.Controls;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using ValbeZa.Helper.Datafeed;
using ValbeZa.Helper.TradingManager;
using ValbeZa.MetnorneTix5.Controls;
using ValbeZa.MetnorneTix5.Helper;
using ValbeZa.MetnorneTix5.Properties;
using MtApi5;

namespace ValbeZa.MetnorneTix5
{
	public sealed partial class MetnorneTix5DataFeed:
		IDatafeedLevel1, IDatafeedTicks, IDatafeedAskBidHistory, IDatafeedOrders, IDatafeedTimeSales
	{
		#region Event Handlers

		#region IDatafeedLevel1Members Members

		public event EventHandler<DatafeedOrderEventArgs> NewOrder;

		public event EventHandler<DatafeedAccountChangedEventArgs> AccountChanged;

		public event EventHandler<OrderChangedEventArgs> OrderChanged;

		/// <summary>
		/// Translates one MT5 order update into platform events. NewOrder is raised before
		/// OrderChanged so listeners know the order before its first change. A filled or partial
		/// update without executions returns early and raises nothing further.
		/// </summary>
		void OnOrderChanged(MqlOrder order, ulong orderTicket, bool currentVolumeChanged,
			bool initialVolumeChanged, bool swapChanged, bool commissionChanged,
			bool isBrokerOrder, Instrument instrument, string orderNumber)
		{
			// Besides finding the platform order, this call may write the found platform Id back
			// into order.LocalOrderId.
			var agOrder = GetAgenaOrder(order, orderNumber);
			var isOpenedOrder = agOrder != null;

			// NewOrder is considered for broker orders, and for known platform orders the server
			// rejected, so that the rejection has a created order to attach to.
			if (isBrokerOrder ||
				isOpenedOrder && order.OrderState == ENUM_ORDER_STATE.ORDER_STATE_REJECTED)
			{
				// fire NewOrder event
				bool isFirstNotification;
				lock (_processedNewOrders)
				{
					// Add returning false for a number already recorded makes this the gate that
					// lets NewOrder fire at most once per order number.
					isFirstNotification = _processedNewOrders.Add(orderNumber);
				}

				if (isFirstNotification)
				{
					// Known platform orders that have already moved past Created are not announced
					// again.
					if (!isOpenedOrder || agOrder.State == OrderState.Created)
					{
						OnNewOrder(order, instrument, orderNumber, agOrder);
					}
				}
			}

			// oldId keeps the platform's previous order number when the broker ticket differs from
			// it, so the args can report a renumbering.
			string oldId = null;
			if (isBrokerOrder)
			{
				if (isOpenedOrder)
				{
					if (!string.IsNullOrWhiteSpace(agOrder.OrderNumber) &&
						agOrder.OrderNumber != orderTicket.ToString())
					{
						oldId = agOrder.OrderNumber;
					}
				}
			}

			var args = new OrderChangedEventArgs();

			// A renumbering needs both values: a platform number "123" and a new orderNumber "456"
			// give OrderNumber "123" and NewOrderNumber "456".
			if (!string.IsNullOrWhiteSpace(oldId) && !string.IsNullOrWhiteSpace(orderNumber))
			{
				args.OrderNumber = oldId;
				args.NewOrderNumber = orderNumber;
			}
			else
			{
				args.OrderNumber = orderNumber;
			}

			var isExecuted =
				order.OrderState == ENUM_ORDER_STATE.ORDER_STATE_FILLED ||
				order.OrderState == ENUM_ORDER_STATE.ORDER_STATE_PARTIAL;

			// Quantities are reported only when one of the two volumes changed. Otherwise Quantity
			// and FilledQuantity keep their defaults unless set from executions below.
			if (currentVolumeChanged || initialVolumeChanged)
			{
				if (order.VolumeInitial > 0)
				{
					args.Quantity = GetQuantityFromMT5Volume(instrument, order.VolumeInitial);

					if (isExecuted)
					{
						if (currentVolumeChanged || initialVolumeChanged)
						{
							// The filled amount is initial minus remaining volume. For example,
							// initial 5 lots with 2 lots remaining gives 3 lots, converted to
							// platform quantity.
							args.FilledQuantity = GetQuantityFromMT5Volume(instrument,
								order.VolumeInitial - order.VolumeCurrent);
						}

						// A filled amount below the full quantity marks the value as accumulated
						// across partial fills.
						if (args.FilledQuantity != args.Quantity)
						{
							args.IsAccumulatedFilledQuantity = true;
						}
					}
				}
				else if (isOpenedOrder)
				{
					// With no initial volume from MT5, the platform order's own quantity is used,
					// and a FILLED state counts it as fully filled.
					args.Quantity = agOrder.Quantity;
					if (order.OrderState == ENUM_ORDER_STATE.ORDER_STATE_FILLED)
					{
						args.FilledQuantity = agOrder.Quantity;
					}
				}
			}

			// Prices start from the platform order and are then overridden by any nonzero price
			// MT5 reports.
			if (isOpenedOrder)
			{
				args.Price = agOrder.Price;
				args.StopPrice = agOrder.StopPrice;
			}

			// A price within double.Epsilon of zero is treated as not provided.
			if (Math.Abs(order.Price) > double.Epsilon)
			{
				args.Price = order.Price;
			}

			// For plain stop orders the MT5 Price is reported as the stop price; for stop-limit
			// orders the MT5 StopPrice field is used instead.
			if (order.OrderType == ENUM_ORDER_TYPE.ORDER_TYPE_SELL_STOP ||
				order.OrderType == ENUM_ORDER_TYPE.ORDER_TYPE_BUY_STOP)
			{
				args.StopPrice = order.Price;
			}
			else if (order.OrderType == ENUM_ORDER_TYPE.ORDER_TYPE_BUY_STOP_LIMIT ||
				order.OrderType == ENUM_ORDER_TYPE.ORDER_TYPE_SELL_STOP_LIMIT)
			{
				args.StopPrice = order.StopPrice;
			}

			if (isExecuted)
			{
				if (order.Executions != null && order.Executions.Any())
				{
					// Grouping by DealTicket and flattening puts executions of the same deal next
					// to each other in first-seen order. Distinct then drops entries that compare
					// equal.
					var executions = order.Executions
							.ToLookup(x => x.DealTicket)
							.SelectMany(x => x)
							.Distinct()
							.ToArray();

					var commission = executions.Sum(x => x.Commission);
					var swap = executions.Sum(x => x.Swap);
					// Total volume also picks the price formula below. When it is zero, a plain
					// average of the prices is used, so no division by zero occurs.
					var volume = executions.Sum(x => x.Volume);
					// The fill price is the mean of the execution prices weighted by volume. For
					// example, deals of 1 lot at 10 and 3 lots at 20 give 17.5.
					var price = volume > 0
						? executions.Sum(x => x.Price * x.Volume) / volume
						: executions.Sum(x => x.Price) / executions.Length;

					// Swap and commission arrive in the account currency; this factor converts
					// them to the instrument's currency.
					double ccf = (double)Core.CurrenciesFactorsProvider.GetFactor(
						MT5Converter.GetAlroniaCurrency(_account.Currency), instrument.Currency);

					// Rounding uses the instrument's digits but never fewer than 2 places: Digits
					// 5 rounds to 5 places, Digits 0 rounds to 2.
					double aSwap = Math.Round(swap * ccf, Math.Max(instrument.Digits, 2));
					double aCommission = Math.Round(commission * ccf, Math.Max(instrument.Digits, 2));

					args.Swap = aSwap;
					args.Commission = aCommission;
					args.FilledPrice = price;

					// If no filled amount came from the volume change, the summed deal volume is
					// used.
					if (args.FilledQuantity <= 0)
					{
						args.FilledQuantity = GetQuantityFromMT5Volume(instrument, volume);
					}

					if (executions.Length > 0)
					{
						// The first deal ticket in the grouped order serves as the execution id.
						args.ExecutionId = executions[0].DealTicket.ToString();
					}
				}
				else
				{
					// In some cases MetnorneTix 5 doesn't provide any executions for orders with state FILLED.
					// Do not treat such orders as executions because we need at least price.
					return;
				}
			}

			args.OrderType = _converter.GetAlroniaOrderType(order.OrderType);
			args.OrderState = _converter.GetAlroniaOrderState(order.OrderState);

			var now = DateTime.Now;

			// The MT5 change time is used when it is a valid Unix time; otherwise the local
			// current time stands in.
			if (Mt5TimeConverter.IsValidUnixTime(order.LastChange))
			{
				args.LastChange = Mt5TimeConverter.ConvertFromMtTime(order.LastChange);
			}
			else
			{
				args.LastChange = now;
			}

			// This later oldId is not used for the args numbering, which is already set. It only
			// drives the _resubmittedOrders cleanup below.
			if (isOpenedOrder &&
				!string.IsNullOrWhiteSpace(agOrder.OrderNumber) && agOrder.OrderNumber != orderNumber && agOrder.OrderNumber != oldId)
			{
				oldId = agOrder.OrderNumber;
			}

			if (args.OrderState == OrderState.Filled ||
				args.OrderState == OrderState.PartFilled)
			{
				// Negative filled quantities on fill states are clamped to zero.
				if (args.FilledQuantity <= 0)
				{
					args.FilledQuantity = 0;
				}
			}

			if (args.OrderState == OrderState.Rejected)
			{
				var reasonTuple =
					_converter.GetRejectReason(order.RejectReason, order.ReasonDesc, order.OrderTicket);
				args.RejectReason = reasonTuple.Item1;
				args.DatafeedMessage = reasonTuple.Item2;
			}

			// Numbers beginning with the platform comment prefix are temporary and not MT5
			// tickets. Only other numbers are parsed as tickets and removed from
			// _resubmittedOrders.
			if (!string.IsNullOrWhiteSpace(oldId) &&
				!oldId.StartsWith(MT5Constants.AlroniaOrderComment, StringComparison.InvariantCultureIgnoreCase))
			{
				lock (_resubmittedOrders)
				{
					_resubmittedOrders.Remove(ulong.Parse(oldId));
				}
			}

			OrderChanged?.Invoke(this, args);

			// After a fill, the cached position for the order's symbol is re-published. If none is
			// cached, the method ends silently.
			if (args.OrderState == OrderState.Filled ||
				args.OrderState == OrderState.PartFilled)
			{
				MqlPosition position;
				lock (_positions)
				{
					if (!_positions.TryGetValue(order.Symbol, out position))
					{
						return;
					}
				}

				FirePositionChanged(position);
			}
		}

		/// <summary>
		/// Lookup runs in order: LocalOrderId, then the order number, then the MT5 comment. A match
		/// found by number or comment is cached into LocalOrderId, so later updates take the first
		/// path.
		/// </summary>
		ITradingOrder GetAgenaOrder(MqlOrder order, string orderNumber)
		{
			ITradingOrder agOrder = null;

			if (order.LocalOrderId > 0)
			{
				agOrder = TradingManager.GetOrder((int)order.LocalOrderId);
			}

			if (agOrder == null)
			{
				agOrder = TradingManager.GetOrder(this, orderNumber);

				if (agOrder == null && !string.IsNullOrWhiteSpace(order.Comment))
				{
					agOrder = TradingManager.GetOrder(this, order.Comment);
				}

				if (agOrder != null)
				{
					order.LocalOrderId = agOrder.Id;
				}
			}
			
			return agOrder;
		}

		/// <summary>
		/// Builds the state for NewOrder. A new order starts empty, while a known order starts from
		/// a copy of its platform state. State is always Created, and CreationTime is set only for
		/// new orders.
		/// </summary>
		void OnNewOrder(MqlOrder order, Instrument instrument, string orderNumber, ITradingOrder agenaOrder)
		{
			var isNewOrder = agenaOrder == null;
			var ordState = isNewOrder ? new TradingOrderState() : new TradingOrderState(agenaOrder, this);
			ordState.Account = TradingManager.GetAccount(order.Account);

			// A known order keeps its instrument unless the resolved one is valid.
			if (isNewOrder || instrument.IsValid)
			{
				ordState.Instrument = instrument;
			}

			ordState.OrderNumber = orderNumber;

			if (GlobalHelper.IsValidPrice(order.Price))
			{
				ordState.Price = order.Price;
			}

			if (isNewOrder && order.LocalOrderId > 0)
			{
				ordState.Id = (int)order.LocalOrderId;
			}

			// A volume that converts to zero quantity leaves Quantity unset.
			if (order.VolumeInitial > 0)
			{
				int qty = GetQuantityFromMT5Volume(instrument, order.VolumeInitial);

				if (qty > 0)
				{
					ordState.Quantity = qty;
				}
			}

			ordState.Type = _converter.GetAlroniaOrderType(order.OrderType);
			ordState.State = OrderState.Created;

			if (ordState.Type == OrderType.Stop)
			{
				if (GlobalHelper.IsValidPrice(order.Price))
				{
					ordState.StopPrice = order.Price;
				}
			}
			else if (ordState.Type == OrderType.StopLimit)
			{
				if (GlobalHelper.IsValidPrice(order.StopPrice))
				{
					ordState.StopPrice = order.StopPrice;
				}
			}

			var now = DateTime.Now;

			if (Mt5TimeConverter.IsValidUnixTime(order.LastChange))
			{
				ordState.LastChange = Mt5TimeConverter.ConvertFromMtTime(order.LastChange);
			}
			else
			{
				ordState.LastChange = now;
			}

			if (isNewOrder)
			{
				if (Mt5TimeConverter.IsValidUnixTime(order.CreationTime))
				{
					ordState.CreationTime = Mt5TimeConverter.ConvertFromMtTime(order.CreationTime);
				}
				else
				{
					ordState.CreationTime = now;
				}
			}

			ordState.OrderDirection = _converter.GetAlroniaOrderDirection(order.OrderType);
			ordState.Tif = _converter.GetAlroniaTif(order.OrderTypeTime);

			// A GTD order without a valid expiry time gets DateTime.MaxValue, meaning no expiry.
			if (ordState.Tif == TimeInForce.Gtd)
			{
				if (Mt5TimeConverter.IsValidUnixTime(order.Gtd))
				{
					ordState.Gtd = Mt5TimeConverter.ConvertFromMtTime(order.Gtd);
				}
				else
				{
					ordState.Gtd = DateTime.MaxValue;
				}
			}

			var args = new DatafeedOrderEventArgs(ordState);
			NewOrder?.Invoke(this, args);
		}
		#endregion

		#endregion

		#region IDatafeedOrders members

		/// <summary>
		/// Hedged accounts are refused with only a log entry. For a symbol with no MT5 mapping, the
		/// method synthesizes a NewOrder followed by a Rejected change, so the order still shows a
		/// full lifecycle.
		/// </summary>
		public void SubmitOrder(ITradingOrder order)
		{
			if (_isHedgedAccount)
			{
				Log.Info(InfoLogLevel.Info, Name, Resources.Str_Hedged_Account_Is_Not_Supported);
				return;
			}

			var instrument = _instrumentResolver.GetSymbol(order.Instrument);
			if (string.IsNullOrWhiteSpace(instrument))
			{
				// this symbol is not intercepted in MT5
				var orderNumber = MT5Converter.GetTempOrderNumber(order);
				var ordState = new TradingOrderState(order, this) { State = OrderState.Created, OrderNumber = orderNumber };
				NewOrder?.Invoke(this, new DatafeedOrderEventArgs(ordState));

				var args = new OrderChangedEventArgs
				{
					OrderNumber = orderNumber,
					Price = order.Price,
					StopPrice = order.StopPrice,
					Quantity = order.Quantity
				};

				args.OrderState = OrderState.Rejected;
				args.RejectReason = OrderRejectReason.None;
				args.DatafeedMessage = "Unknown instrument";
				OrderChanged?.Invoke(this, args);

				return;
			}

			var volume = GetMT5VolumeFromQuantity(order.Instrument, order.Quantity);
			var request = _converter.ToMqlTradeRequest(order, volume);
			// A new order has no MT5 ticket yet, so the ticket field is zeroed.
			request.Order = 0;

			// obtain the order number from datafeed
			SendTradeRequestAsync(order, request);
		}

		/// <summary>
		/// Order numbers with the platform comment prefix are temporary. They are resolved through
		/// the comment of a cached MT5 order, and if none matches yet the modify is dropped with a
		/// log entry.
		/// </summary>
		public void ReplaceOrder(ITradingOrder order)
		{
			if (_isHedgedAccount)
			{
				Log.Info(InfoLogLevel.Info, Name, Resources.Str_Hedged_Account_Is_Not_Supported);
				return;
			}

			var orderNumber = order.OrderNumber;
			if (string.IsNullOrWhiteSpace(orderNumber))
			{
				Log.Info(InfoLogLevel.Info, Name, Resources.Str_Order_Was_Not_Modified,
					order.Id);
				return;
			}

			MqlOrder mqlOrder = null;
			if (orderNumber.StartsWith(MT5Constants.AlroniaOrderComment, StringComparison.InvariantCultureIgnoreCase))
			{
				lock (_activeOrders)
				{
					mqlOrder = _activeOrders.Values.FirstOrDefault(o => string.Equals(o.Comment, orderNumber,
						StringComparison.InvariantCultureIgnoreCase));
				}

				if (mqlOrder == null)
				{
					Log.Info(InfoLogLevel.Info, Name,
						"Order {0} was not modified. Reason: order was not proceed with trade server yet.",
						order.Id);
					return;
				}
			}

			var volume = GetMT5VolumeFromQuantity(order.Instrument, order.Quantity);
			var request = _converter.ToMqlTradeRequest(order, volume);
			request.Action = ENUM_TRADE_REQUEST_ACTIONS.TRADE_ACTION_MODIFY;

			if (mqlOrder != null)
			{
				request.Order = mqlOrder.OrderTicket;
			}

			// Without a comment match, the cache is searched by the ticket that ToMqlTradeRequest
			// put into request.Order.
			if (mqlOrder == null)
			{
				lock (_activeOrders)
				{
					_activeOrders.TryGetValue(request.Order, out mqlOrder);
				}
			}

			if (mqlOrder != null)
			{
				var orderState = _converter.GetAlroniaOrderState(mqlOrder.OrderState);
				// PartFilled counts as still open, so modifying a partly filled order continues to
				// the server.
				if (orderState != OrderState.PartFilled && OrderHelper.IsOrderStateClosed(orderState))
				{
					// the order is already closed on the trade server,
					// so only its local state is updated

					ControlsHelper.InvokeOnUiIfRequired(Core, () =>
					{
						// Runs through InvokeOnUiIfRequired and casts to the concrete Order. It
						// copies the server's ticket, state and any valid fill price locally
						// instead of sending a request.
						var agOrder = (Order)order;

						if (mqlOrder.OrderTicket > 0)
						{
							agOrder.OrderNumber = mqlOrder.OrderTicket.ToString();
						}

						agOrder.State = orderState;

						if (orderState == OrderState.Filled ||
							orderState == OrderState.PartFilled)
						{
							if (GlobalHelper.IsValidPrice(mqlOrder.FilledPrice))
							{
								agOrder.AvgFillPrice = mqlOrder.FilledPrice;
							}
						}

						TradingManager.EditOrder(agOrder);
					});

					return;
				}

				if (_instrumentResolver.GetInstrument(mqlOrder.Symbol) != order.Instrument ||
					GetQuantityFromMT5Volume(order.Instrument, mqlOrder.VolumeInitial) != order.Quantity ||
					_converter.GetAlroniaOrderDirection(mqlOrder.OrderType) != order.OrderDirection ||
					!(_converter.GetAlroniaOrderType(mqlOrder.OrderType) == order.Type))
				{
					// user is trying to change inappropriate parameters, mql api doesn't support it
					// so we will cancel and than replace
					lock (_pendingResubmitOrders)
					{
						if (!_pendingResubmitOrders.Add(mqlOrder.OrderTicket))
						{
							// cancellation is already pending
							return;
						}
					}

					// The modify request is discarded, and only a removal of the existing ticket
					// is sent from here.
					request = new MqlTradeRequest
					{
						Action = ENUM_TRADE_REQUEST_ACTIONS.TRADE_ACTION_REMOVE,
						Order = mqlOrder.OrderTicket
					};
				}
			}
			
			SendTradeRequestAsync(order, request);
		}

		/// <summary>
		/// Follows the same resolution as ReplaceOrder. Order numbers without the comment prefix
		/// must be numeric MT5 tickets, since ulong.Parse throws otherwise.
		/// </summary>
		public void CancelOrder(ITradingOrder order)
		{
			if (_isHedgedAccount)
			{
				Log.Info(InfoLogLevel.Info, Name, Resources.Str_Hedged_Account_Is_Not_Supported);
				return;
			}

			var orderNumber = order.OrderNumber;
			if (string.IsNullOrWhiteSpace(orderNumber))
			{
				// order was not sumbitted to datafeed
				Log.Info(InfoLogLevel.Info, Name, Resources.Str_Order_Was_Not_Cancelled, order.Id);
				return;
			}

			MqlOrder mqlOrder = null;
			if (orderNumber.StartsWith(MT5Constants.AlroniaOrderComment, StringComparison.InvariantCultureIgnoreCase))
			{
				lock (_activeOrders)
				{
					mqlOrder = _activeOrders.Values.FirstOrDefault(o => string.Equals(o.Comment, orderNumber,
						StringComparison.InvariantCultureIgnoreCase));
				}

				if (mqlOrder == null)
				{
					Log.Info(InfoLogLevel.Info, Name,
						"Order {0} was not cancelled. Reason: order was not proceed with trade server yet.",
						order.Id);
					return;
				}
			}

			var request = new MqlTradeRequest
			{
				Action = ENUM_TRADE_REQUEST_ACTIONS.TRADE_ACTION_REMOVE,
				Order = mqlOrder != null ? mqlOrder.OrderTicket : ulong.Parse(order.OrderNumber)
			};

			if (mqlOrder == null)
			{
				lock (_activeOrders)
				{
					_activeOrders.TryGetValue(request.Order, out mqlOrder);
				}
			}

			if (mqlOrder != null)
			{
				var orderState = _converter.GetAlroniaOrderState(mqlOrder.OrderState);
				if (orderState != OrderState.PartFilled && OrderHelper.IsOrderStateClosed(orderState))
				{
					// the order is already closed on the trade server,
					// so only its local state is updated

					ControlsHelper.InvokeOnUiIfRequired(Core, () =>
					{
						var agOrder = (Order)order;

						if (mqlOrder.OrderTicket > 0)
						{
							agOrder.OrderNumber = mqlOrder.OrderTicket.ToString();
						}

						agOrder.State = orderState;

						if (orderState == OrderState.Filled ||
							orderState == OrderState.PartFilled)
						{
							if (GlobalHelper.IsValidPrice(mqlOrder.FilledPrice))
							{
								agOrder.AvgFillPrice = mqlOrder.FilledPrice;
							}
						}

						TradingManager.EditOrder(agOrder);
					});

					return;
				}
			}

			SendTradeRequestAsync(order, request);
		}

		/// <summary>
		/// Derives a request id from the order and the action, then queues the send under the
		/// connection token. The method returns without waiting for the send to finish.
		/// </summary>
		void SendTradeRequestAsync(ITradingOrder order, MqlTradeRequest tradeRequest)
		{
			var tempOrderNumber = MT5Converter.GetSendOrderRequestId(order, tradeRequest.Action);
			Execute(() =>
				{
					_mtApiClient.OrderSendAsync(tempOrderNumber, tradeRequest);
				}, _connectionTokenSource.Token)
				.ConfigureAwait(false);
		}

		public void CancelAllOrders(IAccount account)
		{
			if (_isHedgedAccount)
			{
				Log.Info(InfoLogLevel.Info, Name, Resources.Str_Hedged_Account_Is_Not_Supported);
				return;
			}

			// Only orders that already have an order number are cancelled, each through
			// CancelOrder with its own checks.
			TradingManager.GetOpenOrders(this)
				.Where(o => !string.IsNullOrWhiteSpace(o.OrderNumber))
				.ToList()
				.ForEach(CancelOrder);
		}

		public bool IsAllowedTimeInForce(IAccount account, TimeInForce timeInForce)
		{
			return true;
		}

		/// <summary>
		/// These limit queries ignore their arguments and return fixed values: NaN for margin,
		/// int.MinValue for stop distance, minimum quantity, step and divider, and int.MaxValue for
		/// maximum quantity.
		/// </summary>
		public double GetMargin(IAccount account, IInstrument instrument)
		{
			return double.NaN;
		}

		public int GetStopDistance(IAccount account, IInstrument instrument)
		{
			return int.MinValue;
		}

		public int GetMinQuantity(IAccount account, IInstrument instrument)
		{
			return int.MinValue;
		}

		public int GetMaxQuantity(IAccount account, IInstrument instrument)
		{
			return int.MaxValue;
		}

		public int GetMinStepQuantity(IAccount account, IInstrument instrument)
		{
			return int.MinValue;
		}

		public int GetQuantityDivider(IAccount account, IInstrument instrument)
		{
			return int.MinValue;
		}

		/// <summary>
		/// Yields at most one account, the connected one, and nothing before an account is known.
		/// </summary>
		public IEnumerable<DatafeedAccount> GetAccounts()
		{
			if (_account != null)
			{
				yield return MqlAccountToATAccount(_account);
			}
		}

		/// <summary>
		/// The start time is converted to MT5 time and cast to int. A null download is logged and
		/// gives an empty list, and orders that convert to null are skipped.
		/// </summary>
		public IList<RecoveredOrder> GetClosedOrders(IAccount account, DateTime fromDt)
		{
			var l = new List<RecoveredOrder>();

			this._tradingLog.Trace("Getting Closed Orders since {0}...", fromDt);
			var mt5Orders = _mtAlroniaClient.GetClosedOrders((int)Mt5TimeConverter.ConvertToMtTime(fromDt));
			this._tradingLog.Trace("Downloaded {0} Closed Orders.", mt5Orders?.Length);

			if (mt5Orders != null)
			{
				for (int k = 0; k < mt5Orders.Length; k++)
				{
					var o = mt5Orders[k];

					var recOrd = MqlOrderToATOrder(o);
					if (recOrd != null)
					{
						l.Add(recOrd);
					}
				}
			}
			else
			{
				Core.Log.Info(InfoLogLevel.Info, Name, "Cannot retrieve closed orders.");
			}

			return l;
		}

		public IList<RecoveredOrder> GetOpenedOrders(IAccount account)
		{
			var l = new List<RecoveredOrder>();

			MqlOrder[] arr;
			// The cached orders are copied to an array under the lock, so conversion runs without
			// holding it.
			lock (_activeOrders)
			{
				arr = _activeOrders.Values.ToArray();
			}

			for (int k = 0; k < arr.Length; k++)
			{
				var o = arr[k];
				var recOrd = MqlOrderToATOrder(o);
				if (recOrd != null)
				{
					l.Add(recOrd);
				}
			}

			return l;
		}
		#endregion
	}
}
