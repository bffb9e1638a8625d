/*
 * Holds one order's data under snake_case property names. Each setter stores into a private field
 * with a different name: price goes into orderPrice, id into orderId, quantity into orderQuantity,
 * and so on. The leg property holds more OrderDTO values inside a DTOWrapper, so an order with
 * several legs carries them as the same type.
 */
using ValbeZa.Tradier.Commands;
using System.Runtime.CompilerServices;

namespace ValbeZa.Tradier.Helpers
{
	/// <summary>
	/// The constructor sets nothing, so every field starts at its type's default: 0 for the
	/// numbers, null for the strings and for legs, and '\0' for the two char fields.
	/// </summary>
	public class OrderDTO
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public OrderDTO()
		{
		}

		public double avg_fill_price
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.avgFillPrice = value;
			}
		}

		/// <summary>
		/// exch and exec_exch are single chars, so each exchange is kept as one character code
		/// rather than a string.
		/// </summary>
		public char exch
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.exchange;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.exchange = value;
			}
		}

		public char exec_exch
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return '\0';
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.execExchange = value;
			}
		}

		/// <summary>
		/// Quantities and prices are doubles, so fractional values are kept as given; only num_legs
		/// is an int.
		/// </summary>
		public double exec_quantity
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.execQuantity = value;
			}
		}

		public double last_fill_price
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.lastFillPrice = value;
			}
		}

		public double last_fill_quantity
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.lastFillQuantity = value;
			}
		}

		public double last_price
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.lastPrice = value;
			}
		}

		public double last_quantity
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.lastQuantity = value;
			}
		}

		public double price
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.orderPrice = value;
			}
		}

		public double quantity
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.orderQuantity = value;
			}
		}

		public double remaining_quantity
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.remainingQuantity = value;
			}
		}

		public double stop_price
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.stopPrice = value;
			}
		}

		public int num_legs
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.numLegs = value;
			}
		}

		/// <summary>
		/// The @ prefix allows a property named class, which is a C# keyword; the member's name as
		/// seen through reflection is plain class.
		/// </summary>
		public string @class
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.orderClass = value;
			}
		}

		/// <summary>
		/// Dates are held as strings, and this type does no parsing or format checking on them.
		/// </summary>
		public string create_date
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.createDate = value;
			}
		}

		public string duration
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.orderDuration = value;
			}
		}

		public string expiration_date
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.expirationDate = value;
			}
		}

		public string id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.orderId = value;
			}
		}

		public string option_symbol
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.optionSymbol = value;
			}
		}

		public string option_type
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.optionType = value;
			}
		}

		public string reason_description
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.reasonDescription = value;
			}
		}

		public string side
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.orderSide = value;
			}
		}

		public string status
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.orderStatus = value;
			}
		}

		public string strategy
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.orderStrategy = value;
			}
		}

		public string symbol
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.orderSymbol = value;
			}
		}

		public string transaction_date
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.transactionDate = value;
			}
		}

		public string type
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.orderType = value;
			}
		}

		/// <summary>
		/// The type refers to itself through DTOWrapper, so legs can nest as deeply as the data
		/// they are given.
		/// </summary>
		public DTOWrapper<OrderDTO> leg
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.legs = value;
			}
		}

		private string orderId;

		private string orderType;

		private string orderSymbol;

		private string optionSymbol;

		private string orderStrategy;

		private double orderPrice;

		private string orderSide;

		private string orderDuration;

		private string orderStatus;

		private double execQuantity;

		private double lastPrice;

		private double lastQuantity;

		private double lastFillQuantity;

		private double remainingQuantity;

		private double stopPrice;

		private double avgFillPrice;

		private string optionType;

		private string orderClass;

		private string createDate;

		private string reasonDescription;

		private string expirationDate;

		private char exchange;

		private char execExchange;

		private double lastFillPrice;

		private double orderQuantity;

		private int numLegs;

		private string transactionDate;

		private DTOWrapper<OrderDTO> legs;
	}
}
