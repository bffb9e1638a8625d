#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using ValbeZa.Helper.TradingManager.Accounts;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Orders;
using ValbeZa.Plugins.Orders.ComboStrategy;

#endregion

namespace ValbeZa.Helper.TradingManager
{
	public class Order : ITradingOrder
	{
		#region Properties

		private HashSet<OrderWarning> _warnings;

		[System.Xml.Serialization.XmlIgnore]
		public HashSet<OrderWarning> Warnings
		{
			get { return _warnings; }
		}

		#endregion

		#region Constructors

		public Order()
		{
			_warnings = new HashSet<OrderWarning>();
		}

		public Order(Order order)
		{
			Copy(order, this);
		}

		public Order(TradingOrderState order)
		{
			Copy(order, this);
		}

		public Order(Order4Place order)
		{
			Copy(order, this);
		}
		#endregion

		[System.Xml.Serialization.XmlIgnore]
		public bool IsOrderReplaceable
		{
			get
			{
				return IsPending || this.IsPartFilled();
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool IsOrderWorkingReplaceable
		{
			get
			{
				return IsOrderReplaceable || State == OrderState.Working || State == OrderState.PartFilled;
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool IsOrderOpened
		{
			get
			{
				return IsPending || State == OrderState.Working || State == OrderState.PartFilled;
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool IsOrderClosed
		{
			get
			{
				return this.IsFilled() || this.IsCancelled() || this.IsRejected();
			}
		}

		[System.Xml.Serialization.XmlIgnore]
		public bool IsLong { get { return OrderDirection == OrderDirection.Buy; } }
		[System.Xml.Serialization.XmlIgnore]
		public bool IsShort { get { return OrderDirection == OrderDirection.Sell; } }

		[System.Xml.Serialization.XmlIgnore]
		public int Id
		{
			get;
			set;
		}

		/// <summary>
		/// Int for faster performance on datafeeds
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("Id")]
		public int XmlId
		{
			get;
			set;
		}

		[System.Xml.Serialization.XmlAttribute]
		public string OrderNumber
		{
			get;
			set;
		}

		[System.Xml.Serialization.XmlIgnore]
		public Instrument Instrument
		{
			get;
			set;
		}

		/// <summary>
		/// Instrument object for faster performance on datafeeds
		/// </summary>
		[System.Xml.Serialization.XmlElement("Instrument")]
		public InstrumentState XmlInstrument
		{
			get;
			set;
		}

		[System.Xml.Serialization.XmlAttribute]
		public DateTime CreationTime { get; set; }

		[System.Xml.Serialization.XmlElement]
		public TimeFrame TimeFrame { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public DateTime LastChange { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public double Price { get; set; }

		public double GetMappedPrice(IDatafeedOrders datafeed)
		{
			if (datafeed == null)
				return Price;

			var dfs = DatafeedPluginSetting.GetSetting(datafeed);

			return DatafeedPluginSetting.ConvertInstrumentPriceToNative(dfs, Instrument, Price);
		}

		public double GetMappedPrice(IDatafeedManager datafeedManager)
		{
			var datafeed = datafeedManager.GetActiveDatafeed(Instrument) as IDatafeedOrders;
			return GetMappedPrice(datafeed);
		}

		[System.Xml.Serialization.XmlAttribute]
		public TimeInForce Tif { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public int Quantity { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public double StopPrice { get; set; }

		public double GetMappedStopPrice(IDatafeedOrders datafeed)
		{
			if (datafeed == null)
				return StopPrice;

			var dfs = DatafeedPluginSetting.GetSetting(datafeed);

			return DatafeedPluginSetting.ConvertInstrumentPriceToNative(dfs, Instrument, StopPrice);
		}

		public double GetMappedStopPrice(IDatafeedManager datafeedManager)
		{
			var datafeed = datafeedManager.GetActiveDatafeed(Instrument) as IDatafeedOrders;
			return GetMappedStopPrice(datafeed);
		}

		[System.Xml.Serialization.XmlAttribute]
		public OrderType Type { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public OrderMode Mode { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public TriggerOnPriceType HitTrigger { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public OrderDirection OrderDirection { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public OrderState State { get; set; }

		[System.Xml.Serialization.XmlIgnore]
		public bool IsPending { get { return OrderHelper.IsOrderStatePending(State); } }

		[System.Xml.Serialization.XmlIgnore]
		public bool IsFilled { get { return State == OrderState.Filled; } }

		[System.Xml.Serialization.XmlAttribute]
		public int FilledQuantity { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public string Name { get; set; }

		[System.Xml.Serialization.XmlIgnore]
		public ITradingOrder EntryOrder { get; set; }

		[System.Xml.Serialization.XmlAttribute("EntryOrderId")]
		public int XmlEntryOrderId { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public string FromEntrySignal { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public DateTime Gtd { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public double AvgFillPrice { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public string DatafeedMessage { get; set; }

		[System.Xml.Serialization.XmlIgnore]
		public IAccount Account { get; set; }

		[System.Xml.Serialization.XmlIgnore]
		public int AccountId => Account?.Id ?? 0;

		/// <summary>
		/// Broker Account for faster performance on datafeeds
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("AccountId")]
		public int XmlAccountId { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public bool IsProposal { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public bool IsAutomated { get; set; }

		[System.Xml.Serialization.XmlIgnore]
		public bool IsManualOrder { get { return !IsAutomated; } }


		#region custom properties

		[System.Xml.Serialization.XmlIgnore]
		public object Tag { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public bool IsOrderHitted { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public bool IsStopOrderTriggered { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public bool IsOutOfRTH { get; set; }

		[System.Xml.Serialization.XmlElement]
		public string[] Strategies { get; set; }

		public bool IsComboStrategy { get { return ComboStrategy != null; } }

		[System.Xml.Serialization.XmlIgnore]
		public IComboStrategy ComboStrategy { get; set; }

		/// <summary>
		/// Combostrategy object for faster performance on datafeeds
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("ComboStrategyId")]
		public int XmlComboStrategyId { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public string DatafeedData { get; set; }



		[System.Xml.Serialization.XmlIgnore]
		public IIfDoneGroup IfDoneGroup { get; set; }

		/// <summary>
		/// Ifdone group for faster performance on datafeeds
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("IfDoneGroupId")]
		public int XmlIfDoneGroupId { get; set; }


		[System.Xml.Serialization.XmlIgnore]
		public IOCOGroup OCOGroup { get; set; }

		/// <summary>
		/// OCOGroup object for faster performance on datafeeds
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("OcoGroupId")]
		public int XmlOcoGroupId { get; set; }


		[System.Xml.Serialization.XmlIgnore]
		public IOROGroup OROGroup { get; set; }

		/// <summary>
		/// OROGroup object for faster performance on datafeeds
		/// </summary>
		[System.Xml.Serialization.XmlAttribute("OroGroupId")]
		public int XmlOroGroupId { get; set; }


		[System.Xml.Serialization.XmlAttribute]
		public double Commission { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public bool IsManuallyConfirmable { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public bool WhatIf { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public bool IsStopLoss { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public string FAProfile { get; set; }

		[System.Xml.Serialization.XmlIgnore]
		public TradingOrderCustomData CustomData { get; set; }


		// Social Trading
		[System.Xml.Serialization.XmlIgnore]
		public string CopiedFromSocialNetwork { get; set; }

		[System.Xml.Serialization.XmlIgnore]
		public bool NeedShareToSocialNetwork { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public bool IsResubmitted { get; set; }

		[System.Xml.Serialization.XmlAttribute]
		public bool IsAutoFlattened
		{
			get;
			set;
		}

		[System.Xml.Serialization.XmlIgnore]
		public ITradingOrder OriginalOrder
		{
			get;
			set;
		}

		[System.Xml.Serialization.XmlIgnore]
		public HashSet<string> BrokerExecutionIds
		{
			get;
			set;
		}
		#endregion
		public override int GetHashCode()
		{
			return Id;
		}

		public override bool Equals(object obj)
		{
			if (obj is Order)
			{
				var o = obj as Order;
				return Id == o.Id;
			}

			return false;
		}

		#region Copy

		public static void Copy(Order from, Order to)
		{
			if (from is IAbstractNamedTradingOrder)
				(from as IAbstractNamedTradingOrder).Copy(to);

			to.Id = from.Id;
			to.XmlId = from.XmlId;
			to.OrderNumber = from.OrderNumber;
			to.Instrument = from.Instrument;
			to.XmlInstrument = from.XmlInstrument;
			to.CreationTime = from.CreationTime;
			to.TimeFrame = from.TimeFrame;
			to.LastChange = from.LastChange;
			to.Price = from.Price;
			to.Tif = from.Tif;
			to.Quantity = from.Quantity;
			to.StopPrice = from.StopPrice;
			to.Type = from.Type;
			to.Mode = from.Mode;
			to.HitTrigger = from.HitTrigger;
			to.OrderDirection = from.OrderDirection;
			to.State = from.State;
			to.FilledQuantity = from.FilledQuantity;
			to.Name = from.Name;
			to.EntryOrder = from.EntryOrder;
			to.XmlEntryOrderId = from.XmlEntryOrderId;
			to.FromEntrySignal = from.FromEntrySignal;
			to.Gtd = from.Gtd;
			to.AvgFillPrice = from.AvgFillPrice;
			to.DatafeedMessage = from.DatafeedMessage;
			to.Account = from.Account;
			to.XmlAccountId = from.XmlAccountId;
			to.IsProposal = from.IsProposal;
			to.IsAutomated = from.IsAutomated;

			to.Tag = from.Tag;
			to.IsOrderHitted = from.IsOrderHitted;
			to.IsStopOrderTriggered = from.IsStopOrderTriggered;
			to.IsOutOfRTH = from.IsOutOfRTH;
			to.Strategies = from.Strategies;
			to.ComboStrategy = from.ComboStrategy;
			to.XmlComboStrategyId = from.XmlComboStrategyId;
			to.DatafeedData = from.DatafeedData;
			to.IfDoneGroup = from.IfDoneGroup;
			to.XmlIfDoneGroupId = from.XmlIfDoneGroupId;
			to.OCOGroup = from.OCOGroup;
			to.XmlOcoGroupId = from.XmlOcoGroupId;
			to.OROGroup = from.OROGroup;
			to.XmlOroGroupId = from.XmlOroGroupId;
			to.Commission = from.Commission;
			to.IsManuallyConfirmable = from.IsManuallyConfirmable;
			to.WhatIf = from.WhatIf;
			to.IsStopLoss = from.IsStopLoss;
			to.FAProfile = from.FAProfile;
			to.CustomData = from.CustomData;
			to.IsResubmitted = from.IsResubmitted;

			to._warnings = new HashSet<OrderWarning>();
			if (from.Warnings != null)
			{
				foreach (var w in from.Warnings)
					to.AddWarning(w);
			}

			to.IsAutoFlattened = from.IsAutoFlattened;
			to.OriginalOrder = from.OriginalOrder;

			to.BrokerExecutionIds = from.BrokerExecutionIds != null ? new HashSet<string>(from.BrokerExecutionIds) : null;
		}

		public static void Copy(TradingOrderState from, Order to)
		{
			to.Id = from.Id;
			to.OrderNumber = from.OrderNumber;
			to.Instrument = from.Instrument;
			to.CreationTime = from.CreationTime;
			to.TimeFrame = from.TimeFrame;
			to.LastChange = from.LastChange;
			to.Price = from.Price;
			to.Tif = from.Tif;
			to.Quantity = from.Quantity;
			to.StopPrice = from.StopPrice;
			to.Type = from.Type;
			to.Mode = from.Mode;
			to.HitTrigger = from.HitTrigger;
			to.OrderDirection = from.OrderDirection;
			to.State = from.State;
			to.FilledQuantity = from.FilledQuantity;
			to.Name = from.Name;
			to.EntryOrder = from.EntryOrder;
			to.FromEntrySignal = from.FromEntrySignal;
			to.Gtd = from.Gtd;
			to.AvgFillPrice = from.AvgFillPrice;
			to.DatafeedMessage = from.DatafeedMessage;
			to.Account = from.Account;
			to.IsProposal = from.WhatIf;
			to.IsAutomated = from.IsAutomated;

			to.IsOrderHitted = false;
			to.IsStopOrderTriggered = false;
			to.IsOutOfRTH = false;
			to.Strategies = null;
			to.ComboStrategy = null;
			to.DatafeedData = null;
			to.IfDoneGroup = null;
			to.OCOGroup = null;
			to.OROGroup = null;
			to.Commission = 0;
			to.IsManuallyConfirmable = false;
			to.WhatIf = false;
			to.IsStopLoss = false;
			to.FAProfile = null;
			to.CustomData = null;

			to._warnings = new HashSet<OrderWarning>();

			to.BrokerExecutionIds = from.BrokerExecutionIds != null ? new HashSet<string>(from.BrokerExecutionIds) : null;
		}

		public static void Copy(Order4Place from, Order to)
		{
			to.Id = from.Id;
			to.Instrument = from.Instrument;
			to.Price = SignalsHelper.ConvertDoubleToTick(from.Price, from.Instrument);
			to.Tif = from.Tif;
			to.Quantity = from.Quantity;
			to.StopPrice = SignalsHelper.ConvertDoubleToTick(from.StopPrice, from.Instrument);
			to.Type = from.Type;
			to.Mode = from.Mode;
			to.HitTrigger = from.HitTrigger;
			to.OrderDirection = from.OrderDirection;
			to.Name = from.Name;
			to.FromEntrySignal = from.FromEntrySignal;
			to.Account = from.Account;
			to.IsProposal = from.WhatIf;
			to.IsAutomated = from.IsAutomated;

			to.IsOutOfRTH = from.IsOutOfRTH;
			to.Strategies = from.Strategies;
			to.IsManuallyConfirmable = from.IsManuallyConfirmable;
			to.WhatIf = from.WhatIf;
			to.IsStopLoss = from.IsStopLoss;
			to.FAProfile = from.FAProfile;
			to.CustomData = from.CustomData;

			to._warnings = from.Warnings != null ? new HashSet<OrderWarning>(from.Warnings) : new HashSet<OrderWarning>();
		}
		#endregion

		#region StringRepresentation of an Order
		public string ToLongString()
		{
			return string.Format("Order: ID={0}; instrument={1}; orderDirection={2}; orderType={3}; hitTrigger={4}; tif={5}; quantity={6}; price={7}; stopPrice={8}; Account={9}; Name={10}",
								 Id,
								 Instrument,
								 OrderDirection,
								 Type,
								 HitTrigger,
								 Tif,
								 Quantity,
								 GetMappedPrice(Account?.Datafeed as IDatafeedOrders),
								 GetMappedStopPrice(Account?.Datafeed as IDatafeedOrders),
								 Account?.Name,
								 Name);
		}

		public string ToShortString()
		{
			string str = string.Format("Order: ID={0}; instrument={1}; orderDirection={2}; orderType={3}; hitTrigger={4}; quantity={5}; price={6}; stopPrice={7}; Account={8}; Name={9}",
									   Id,
									   Instrument,
									   OrderDirection,
									   Type,
									   HitTrigger,
									   Quantity,
									   GetMappedPrice(Account?.Datafeed as IDatafeedOrders),
									   GetMappedStopPrice(Account?.Datafeed as IDatafeedOrders),
									   Account?.Name,
									   Name);
			return str;
		}

		public string ToMediumString()
		{
			return string.Format("Order: ID={0}; instrument={1}; orderDirection={2}; orderType={3}; hitTrigger={4}; quantity={5}; price={6}; stopPrice={7}; Account={8}; Name={9}",
								 Id,
								 Instrument,
								 OrderDirection,
								 Type,
								 HitTrigger,
								 Quantity,
								 GetMappedPrice(Account?.Datafeed as IDatafeedOrders),
								 GetMappedStopPrice(Account?.Datafeed as IDatafeedOrders),
								 Account?.Name,
								 Name);
		}

		public string ToSocialNetworkString()
		{
			return string.Format("O: ID={0}; s={1}; d={2}; ot={3}; hT={4}; q={5}; p={6}; sP={7}; gtd={8}; tif={9}",
								 Id,
								 Instrument.Symbol,
								 OrderDirection == OrderDirection.Sell ? -1 : 1,
								 Type,
								 HitTrigger,
								 Quantity,
								 GetMappedPrice(Account?.Datafeed as IDatafeedOrders),
								 GetMappedStopPrice(Account?.Datafeed as IDatafeedOrders),
								 Gtd,
								 Tif);
		}

		#endregion

		public TriggerOnPriceType GetNormalizedHitTrigger()
		{
			if (HitTrigger != TriggerOnPriceType.Unknown)
				return HitTrigger;

			var trigger = (OrderDirection == OrderDirection.Buy && this.IsEntryOrder()) ||
						  (OrderDirection == OrderDirection.Sell && this.IsProfitTakingOrder())
					? TriggerOnPriceType.GreaterOrEqual
					: TriggerOnPriceType.LessOrEqual;
#if DEBUG
			Trace.WriteLine(string.Format("GetNormalizedHitTrigger(): Automatically calculated {0}", trigger));
#endif
			return trigger;
		}

		public string CreateBrokerOCOGroupId()
		{
			if (OCOGroup == null || !OCOGroup.Any())
				return string.Format("OCO-{0}", Id);    // ag-64: A0_xxx is a hack to tell DAS that we have a 1:1 case! 


			var orders = new List<int>();
			var checkedOrders = new HashSet<ITradingOrder>();

			AddOrderToOCOGroup(this, orders, checkedOrders);

			string guid = string.Empty;

			foreach (var orderId in orders)
				guid += orderId.ToString();


			return "OCO-" + guid;
		}

		private void AddOrderToOCOGroup(ITradingOrder order, List<int> orders, HashSet<ITradingOrder> checkedOrders)
		{
			if (checkedOrders.Contains(order))
				return;

			orders.Add(order.Id);

			checkedOrders.Add(order);

			if (order.OCOGroup != null)
				foreach (ITradingOrder o in order.OCOGroup)
					AddOrderToOCOGroup(o, orders, checkedOrders);
		}

		public IEnumerable<ITradingOrder> GetOCOGroupOrders()
		{
			// simple case
			if (OCOGroup == null)
				yield break;

			var orders = new List<ITradingOrder>();
			AddOrderToOCOGroup(this, orders);

			var sorted = from o in orders orderby o.IsEntryOrder(), o.IsProfitTakingOrder() select o;

			foreach (var o in sorted)
				yield return o;
		}

		private void AddOrderToOCOGroup(ITradingOrder order, List<ITradingOrder> orders)
		{
			if (orders.Contains(order))
				return;

			orders.Add(order);

			if (order.OCOGroup != null)
				foreach (ITradingOrder o in order.OCOGroup)
					AddOrderToOCOGroup(o, orders);
		}

		#region Datafeed Specific     


		public override string ToString()
		{
			return FromEntrySignal + " | " + "ID " + Id + " | " + OrderDirection + " " + Quantity + " " + Instrument.Symbol + "@" + Type + " " + Price.ToString();
		}
		#endregion

		#region IAbstractTradingOrder
		[System.Xml.Serialization.XmlIgnore]
		public bool IsAbstract
		{
			get { return false; }
		}

		private T GetCustomValue<T>(string name) where T : class
		{
			if (Warnings == null)
				return null;

			var warning = Warnings.FirstOrDefault(w => w.Name == name);

			if (warning == null)
				return null;

			return warning.Tag as T;
		}

		private void SetCustomValue(string name, object value)
		{
			if (Warnings == null)
				_warnings = new HashSet<OrderWarning>();

			var warning = Warnings.FirstOrDefault(w => w.Name == name);

			if (warning != null)
			{
				Warnings.Remove(warning);
				warning.Tag = value;
				Warnings.Add(warning);
			}
			else
			{
				Warnings.Add(new OrderWarning(name, value));
			}
		}

		public bool AddWarning(OrderWarning warning)
		{
			if (Warnings.Contains(warning))
				return false;

			Warnings.Add(warning);
			return true;
		}

		public bool RemoveWarning(OrderWarning warning)
		{
			return Warnings.Remove(warning);
		}

		public void ClearWarnings()
		{
			Warnings.Clear();
		}
		#endregion
	}
}
