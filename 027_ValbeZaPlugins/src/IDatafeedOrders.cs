namespace ValbeZa.Plugins
{
    #region Using Directives

    using System;
    using System.Collections.Generic;

    #endregion

    #region Public Interfaces

    /// <summary>
    /// Represents interface for datafeed's resource that supports trading opeations.
    /// </summary>
    public interface IDatafeedOrders : IDatafeed
    {
        #region Public Properties

        #endregion

        #region Public Methods

        /// <summary>
        /// Submits the specified order.
        /// </summary>
        /// <param name="order">The order.</param>
        void SubmitOrder(ITradingOrder order);

        /// <summary>
        /// Sends changed parameters of an order that was already submitted.
        /// </summary>
        void ReplaceOrder(ITradingOrder order);

        /// <summary>
        /// Cancels the specified order.
        /// </summary>
        /// <param name="order">The order.</param>
        void CancelOrder(ITradingOrder order);

        /// <summary>
        /// Cancels all working orders on the given account.
        /// </summary>
        void CancelAllOrders(IAccount account);

        /// <summary>
        /// Gets the available accounts.
        /// </summary>
        /// <returns></returns>
        IEnumerable<DatafeedAccount> GetAccounts();

        /// <summary>
        /// Gets closed orders for specified account.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <param name="fromDt">The from dt.</param>
        /// <returns></returns>
        IList<RecoveredOrder> GetClosedOrders(IAccount account, DateTime fromDt);

        /// <summary>
        /// Working orders recovered from the broker, for example after a reconnect.
        /// </summary>
        IList<RecoveredOrder> GetOpenedOrders(IAccount account);

        /// <summary>
        /// Determines whether [is allowed time in force] [the specified account].
        /// </summary>
        /// <param name="account">The account.</param>
        /// <param name="timeInForce">The time in force.</param>
        /// <returns>
        /// 	<c>true</c> if [is allowed time in force] [the specified account]; otherwise, <c>false</c>.
        /// </returns>
        bool IsAllowedTimeInForce(IAccount account, TimeInForce timeInForce);

        /// <summary>
        /// Gets the margin.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <param name="instrument">The instrument.</param>
        /// <returns></returns>
        double GetMargin(IAccount account, IInstrument instrument);

        /// <summary>
        /// Gets the stop distance.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <param name="instrument">The instrument.</param>
        /// <returns></returns>
        int GetStopDistance(IAccount account, IInstrument instrument);

        /// <summary>
        /// Gets the min quantity.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <param name="instrument">The instrument.</param>
        /// <returns></returns>
        int GetMinQuantity(IAccount account, IInstrument instrument);

        /// <summary>
        /// Gets the max quantity.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <param name="instrument">The instrument.</param>
        /// <returns></returns>
        int GetMaxQuantity(IAccount account, IInstrument instrument);

        /// <summary>
        /// Gets the min step.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <param name="instrument">The instrument.</param>
        /// <returns></returns>
        int GetMinStepQuantity(IAccount account, IInstrument instrument);

        /// <summary>
        /// Gets the quantity divider.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <param name="instrument">The instrument.</param>
        /// <returns></returns>
        int GetQuantityDivider(IAccount account, IInstrument instrument);

        #endregion

        #region Public Events

        /// <summary>
        /// Occurs when [order changed].
        /// </summary>
        event EventHandler<OrderChangedEventArgs> OrderChanged;

        /// <summary>
        /// Occurs when [new order].
        /// </summary>
        event EventHandler<DatafeedOrderEventArgs> NewOrder;

        /// <summary>
        /// Occurs when [account changed].
        /// </summary>
        event EventHandler<DatafeedAccountChangedEventArgs> AccountChanged;

        #endregion
    }

    #endregion
}
