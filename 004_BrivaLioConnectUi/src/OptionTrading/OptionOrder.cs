/*
 * Defines the JSON data shapes for option orders, their legs and fills, links between orders, and
 * position records, all mapped through Newtonsoft.Json property names. An OptionOrder carries the
 * order header inherited from OrderBase3, plus arrays of LegFill legs, OrderExecution entries,
 * OrderLink links and CashTransaction items. Each LegFill extends LegRequest with fill quantities.
 * Every property is a plain field-backed get/set with no validation or derived values, so whatever
 * the serializer or a caller writes is what is read back. Objects are built by the parameterless
 * constructors and then filled property by property, with no required call order.
 */
using System;
using System.Runtime.CompilerServices;
using App.CashTransactions;
using App.Orders;
using Fills;
using LegRequests;
using MarketStates;
using Newtonsoft.Json;
using OrderBases;
using OrderLinks;
using OrderRelations;
using OrderSides;
using OrderStatuses;
using OrderTypes;
using TradeMessages;
using TimeInForceCodes;

namespace OptionTrading
{
	/// <summary>
	/// Top-level option order record whose wire names come from the JsonProperty attributes, so
	/// renaming a C# property leaves the JSON unchanged but editing an attribute string changes it.
	/// It declares its own order-level instrument and side, separate from the instrument and side
	/// carried inside each leg.
	/// </summary>
	internal class OptionOrder : OrderBase3
	{
		/// <summary>
		/// The order id is held as a double; a payload without orderId leaves it at 0 after
		/// deserialization, because Newtonsoft only assigns members it finds.
		/// </summary>
		private double orderId;

		/// <summary>
		/// The leg count is stored independently of the legs array, and nothing here checks that a
		/// LegCount of 2 matches a Legs.Length of 2, so both are whatever the payload held.
		/// </summary>
		private int legCount;

		private OrderType2 orderType;

		private string instrument;

		private OrderStatus status;

		private bool finalStatus;

		/// <summary>
		/// Array fields stay null when the matching JSON key is absent, so code reading Legs,
		/// Executions, Links or CashTransactions must handle null as well as empty arrays.
		/// </summary>
		private LegFill[] legs;

		private OrderSide side;

		private TimeInForce2 timeInForce;

		private string expireDate;

		/// <summary>
		/// Unlike ExpireDate and the inherited TransactionTime, which are typed as strings,
		/// IssueTime is a DateTime, so the serializer must convert its JSON text; a missing key
		/// leaves DateTime.MinValue.
		/// </summary>
		private DateTime issueTime;

		private OrderExecution[] executions;

		private OrderLink[] links;

		private CashTransaction[] cashTransactions;

		[JsonProperty("orderId")]
		public double OrderId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return orderId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				orderId = value;
			}
		}

		[JsonProperty("legCount")]
		public int LegCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return legCount;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				legCount = value;
			}
		}

		[JsonProperty("type")]
		public OrderType2 OrderType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return orderType;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				orderType = value;
			}
		}

		[JsonProperty("instrument")]
		public string Instrument
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return instrument;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				instrument = value;
			}
		}

		[JsonProperty("status")]
		public OrderStatus Status
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return status;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				status = value;
			}
		}

		[JsonProperty("finalStatus")]
		public bool FinalStatus
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return finalStatus;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				finalStatus = value;
			}
		}

		[JsonProperty("legs")]
		public LegFill[] Legs
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return legs;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				legs = value;
			}
		}

		[JsonProperty("side")]
		public OrderSide Side
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return side;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				side = value;
			}
		}

		/// <summary>
		/// Maps to the short JSON key tif, in the same way that OrderType maps to the key type;
		/// code matching on raw JSON must use these wire names.
		/// </summary>
		[JsonProperty("tif")]
		public TimeInForce2 TimeInForce
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return timeInForce;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				timeInForce = value;
			}
		}

		[JsonProperty("expireDate")]
		public string ExpireDate
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return expireDate;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				expireDate = value;
			}
		}

		[JsonProperty("issueTime")]
		public DateTime IssueTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return issueTime;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				issueTime = value;
			}
		}

		[JsonProperty("executions")]
		public OrderExecution[] Executions
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return executions;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				executions = value;
			}
		}

		[JsonProperty("links")]
		public OrderLink[] Links
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return links;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				links = value;
			}
		}

		[JsonProperty("cashTransactions")]
		public CashTransaction[] CashTransactions
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return cashTransactions;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				cashTransactions = value;
			}
		}

		/// <summary>
		/// The empty constructor lets Newtonsoft create the instance before it assigns each
		/// property from the JSON.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OptionOrder()
		{
		}
	}
}
namespace OrderBases
{
	/// <summary>
	/// Shared order header holding the order code, client order id and transaction time, layered on
	/// RequestBase; OptionOrder inherits these, so they serialize alongside its own fields in one
	/// JSON object.
	/// </summary>
	internal abstract class OrderBase3 : RequestBase
	{
		private string orderCode;

		private string clientOrderId;

		private string transactionTime;

		[JsonProperty("orderCode")]
		public string OrderCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return orderCode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				orderCode = value;
			}
		}

		[JsonProperty("clientOrderId")]
		public string ClientOrderId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return clientOrderId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				clientOrderId = value;
			}
		}

		/// <summary>
		/// Typed as string, so the property itself does no date parsing and keeps whatever text was
		/// assigned.
		/// </summary>
		[JsonProperty("transactionTime")]
		public string TransactionTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return transactionTime;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				transactionTime = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected OrderBase3()
		{
		}
	}
}
namespace Fills
{
	/// <summary>
	/// Per-leg fill state that adds quantities and an average price to the leg request fields.
	/// These are non-nullable doubles, so they are always written on serialization and default to 0
	/// when absent on read.
	/// </summary>
	internal class LegFill : LegRequest
	{
		private double quantity;

		private double filledQuantity;

		private double remainingQuantity;

		private double averagePrice;

		[JsonProperty("quantity")]
		public double Quantity
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return quantity;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				quantity = value;
			}
		}

		[JsonProperty("filledQuantity")]
		public double FilledQuantity
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return filledQuantity;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				filledQuantity = value;
			}
		}

		/// <summary>
		/// The remaining quantity is stored, not computed: with Quantity 10 and FilledQuantity 4,
		/// RemainingQuantity reads 6 only if the payload or a caller set it to 6.
		/// </summary>
		[JsonProperty("remainingQuantity")]
		public double RemainingQuantity
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return remainingQuantity;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				remainingQuantity = value;
			}
		}

		[JsonProperty("averagePrice")]
		public double AveragePrice
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return averagePrice;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				averagePrice = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public LegFill()
		{
		}
	}
}
namespace LegRequests
{
	/// <summary>
	/// Base leg description that LegFill extends; being abstract, it is only ever created through a
	/// subclass. Its optional fields are nullable, so an absent value can be told apart from zero.
	/// </summary>
	internal abstract class LegRequest
	{
		private string instrument;

		/// <summary>
		/// Exposed as Effect but serialized under the JSON key positionEffect; null means the value
		/// was not given.
		/// </summary>
		private MarketState? effect;

		private string positionCode;

		private OrderSide side;

		private double? price;

		private double? legRatio;

		[JsonProperty("instrument")]
		public string Instrument
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return instrument;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				instrument = value;
			}
		}

		/// <summary>
		/// NullValueHandling.Ignore drops the key from output entirely when the value is null,
		/// instead of writing a JSON null; on input, a missing key leaves the property null.
		/// </summary>
		[JsonProperty("positionEffect", NullValueHandling = NullValueHandling.Ignore)]
		public MarketState? Effect
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return effect;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				effect = value;
			}
		}

		[JsonProperty("positionCode", NullValueHandling = NullValueHandling.Ignore)]
		public string PositionCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return positionCode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				positionCode = value;
			}
		}

		[JsonProperty("side")]
		public OrderSide Side
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return side;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				side = value;
			}
		}

		/// <summary>
		/// A null Price is omitted from the JSON, while a price of 0 is written as 0, so the
		/// nullable type is what separates having no price from having a zero price.
		/// </summary>
		[JsonProperty("price", NullValueHandling = NullValueHandling.Ignore)]
		public double? Price
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return price;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				price = value;
			}
		}

		/// <summary>
		/// Follows the same omission rule as Price: a null ratio is left out of the output rather
		/// than written as null or 0.
		/// </summary>
		[JsonProperty("legRatio", NullValueHandling = NullValueHandling.Ignore)]
		public double? LegRatio
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return legRatio;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				legRatio = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected LegRequest()
		{
		}
	}
}
namespace OrderLinks
{
	/// <summary>
	/// Reference from one order to another, naming the linked order and its client order id, with
	/// the relation kind in LinkKind; this sealed class only stores values.
	/// </summary>
	internal sealed class OrderLink
	{
		private OrderRelationType linkKind;

		private string linkedOrder;

		private string linkedClientOrderId;

		/// <summary>
		/// Serialized under linkType, not under the C# name LinkKind.
		/// </summary>
		[JsonProperty("linkType")]
		public OrderRelationType LinkKind
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return linkKind;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				linkKind = value;
			}
		}

		[JsonProperty("linkedOrder")]
		public string LinkedOrder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return linkedOrder;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				linkedOrder = value;
			}
		}

		[JsonProperty("linkedClientOrderId")]
		public string LinkedClientOrderId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return linkedClientOrderId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				linkedClientOrderId = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public OrderLink()
		{
		}
	}
}
namespace Positions
{
	/// <summary>
	/// Position snapshot built on RequestBase, like the order header. Its open and last-update
	/// times are raw strings, while quantity and open price are doubles that default to 0 when
	/// absent.
	/// </summary>
	internal sealed class PositionRecord : RequestBase
	{
		private string positionCode;

		private string symbol;

		private double quantity;

		private OrderSide side;

		private string openTime;

		private double openPrice;

		private string lastUpdateTime;

		/// <summary>
		/// This positionCode key belongs to the position itself and is separate from the optional
		/// positionCode carried on each leg, which is omitted from output when null.
		/// </summary>
		[JsonProperty("positionCode")]
		public string PositionCode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return positionCode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				positionCode = value;
			}
		}

		[JsonProperty("symbol")]
		public string Symbol
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return symbol;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				symbol = value;
			}
		}

		[JsonProperty("quantity")]
		public double Quantity
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return quantity;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				quantity = value;
			}
		}

		[JsonProperty("side")]
		public OrderSide Side
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return side;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				side = value;
			}
		}

		[JsonProperty("openTime")]
		public string OpenTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return openTime;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				openTime = value;
			}
		}

		[JsonProperty("openPrice")]
		public double OpenPrice
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return openPrice;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				openPrice = value;
			}
		}

		[JsonProperty("lastUpdateTime")]
		public string LastUpdateTime
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return lastUpdateTime;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				lastUpdateTime = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PositionRecord()
		{
		}
	}
}
