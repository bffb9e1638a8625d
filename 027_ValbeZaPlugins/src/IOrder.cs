/*
 * Trading order contract: read-only attributes of the order, a few settable flags and names, links
 * to its OCO, ORO and if-done groups, and methods to confirm, cancel or replace the order and to
 * add or clear warnings.
 */
using System;
using ValbeZa.Plugins.Orders;

namespace ValbeZa.Plugins
{
	/// <summary>
	/// Represents a trading order
	/// </summary>
	public interface IOrder
	{
		#region Attributes

		int OrderId { get; }
        string Token { get; }
		OrderDirection Direction { get; }
		double AveragePrice { get; }
		int FilledQuantity { get; }
		/// <summary>
		/// EntryName and Name are the settable string properties of the order; the rest of these
		/// attributes are read-only.
		/// </summary>
		string EntryName { get; set; }
		IInstrument Instrument { get; }
		ITimeFrame TimeFrame { get; }
		double LimitPrice { get; }
		bool LiveUntilCancelled { get; }
		string Name { get; set; }
		OrderState OrderState { get; }
        OrderType OrderType { get; }
        int Quantity { get; }
		double StopPrice { get; }
        double Price { get; }
		DateTime Timestamp { get; }
		TimeInForce TimeInForce { get; }
		OrderMode OrderMode { get; }
		bool IsProposalOrder { get; }
		/// <summary>
		/// Indicates whether the current order can be replace
		/// </summary>
		bool IsReplaceable { get; }
		/// <summary>
		/// Indicates whether the current working order can be replace
		/// </summary>
		bool IsWorkingReplaceable { get; }
		bool IsOpened { get; }
		bool IsClosed { get; }
		/// <summary>
		/// These four flags can be set by callers, unlike the state properties above.
		/// </summary>
		bool IsManuallyConfirmable { get; set; }
		bool IsAutoFlattened { get; set; }
		bool TouchInOrderUpdate { get; set; }
		bool IsStopLoss { get; set; }
        string[] Strategies { get; set; }

		/// <summary>
		/// Each group link is read-only and enumerates IOrder items, so a caller can walk the
		/// linked orders.
		/// </summary>
		IOrdersOCOGroup OCOGroup { get; }
        IOrdersOROGroup OROGroup { get; }
        IOrdersIfDoneGroup IfDoneGroup { get; }
        #endregion

        #region Methods

        void ConfirmOrder();
		void ConfirmOrder(bool forceSubmit);
		void CancelOrder();
		/// <summary>
		/// The mode-only overload changes nothing else by its signature.
		/// </summary>
		void ReplaceOrder(OrderMode om);
		void ReplaceOrder(int quantity);
		/// <summary>
		/// ReplaceOrder(100, 2) binds here: the int 100 converts implicitly to the double price,
		/// and 2 is the quantity.
		/// </summary>
		void ReplaceOrder(double price, int quantity);
		void ReplaceOrder(double price, int quantity, string name);
		/// <summary>
		/// In the three-number overloads the order is price, stopPrice, then quantity;
		/// ReplaceOrder(100, 95, 2) sets price 100 and stop 95.
		/// </summary>
		void ReplaceOrder(double price, double stopPrice, int quantity);
		void ReplaceOrder(double price, double stopPrice, int quantity, string name);
		void ReplaceOrder(double price, double stopPrice, int quantity, OrderType orderType);
		void ReplaceOrder(double price, double stopPrice, int quantity, OrderType orderType, OrderMode om);
		void ReplaceOrder(double price, double stopPrice, int quantity, OrderType orderType, string name);
		/// <summary>
		/// Both warning calls return an ITradingOrder rather than void.
		/// </summary>
		ITradingOrder AddWarning(OrderWarning warning);
		ITradingOrder ClearWarnings();
		#endregion
	}
}
