/*
 * Keeps an order's price, quantity, type, state, direction and mode in local fields, whether or
 * not a platform IOrder is attached. Once Order is assigned, the Price and Quantity getters read
 * the platform order, while State freezes at its last local value. Every ReplaceOrder overload
 * funnels into the five-argument version. That version logs its inputs and stops for filled or
 * non-escort orders. A manually confirmed limit order takes the cancel path. Otherwise the new
 * values go to the local fields and, for a live stop-loss order, on to the platform. IsActive,
 * IsConfirmed and IsProposalOrder all derive from the local state.
 */
using ValbeZa.Plugins;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Net.Mail;
using System.Xml.Serialization;
using ValmeTor;
using ValmeTor.Base;

namespace ValmeTor.Base
{
    #region -------------------- OrderWrapper --------------------

    public class OrderWrapper
    {
        private IOrder m_Order;
        private TradeDirection m_TradeDirection;
        private OrderMode m_TradeOrderMode;
        private OrderType m_Type;
        public OrderState PendingOrderState;
        public OrderType PendingOrderType;
        public double PendingPrice1;
        public double PendingPrice2;
        public int PendingQuantity;
        private string m_OrderId;
        private string m_Token;
        private double m_Price;
        private int m_Quantity;
        private bool m_IsStopLoss;
        private OrderState m_OrderState;
        private string m_Name;
        private IInstrument m_Instrument;
        /// <summary>
        /// This is true after the parameterless constructor and false after the IOrder constructor;
        /// ReplaceOrder refuses non-proposal edits while it is false.
        /// </summary>
        private bool m_isOpenedByOrderEscort;
        /// <summary>
        /// This is true after the IOrder constructor. Together with a Limit type and a non-Proposal
        /// state, it sends ReplaceOrder down the cancel path instead of editing fields.
        /// </summary>
        private bool m_IsManuallyConfirmed;

        #region -------------------- ctor's --------------------

        /// <summary>
        /// ctor
        /// </summary>
        public OrderWrapper()
        {
            // No platform order is attached and the wrapper counts as opened by the escort, so
            // ReplaceOrder may edit it in any unfilled state; the details come from Initialize or
            // the setters.
            m_OrderId = null;
            m_Order = null;
            m_isOpenedByOrderEscort = true;
        }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="o"></param>
        public OrderWrapper(IOrder o)
        {
            // m_isOpenedByOrderEscort stays false here, so ReplaceOrder only edits this wrapper
            // while its state is Proposal; the direction is set to Unknown rather than copied.
            m_IsManuallyConfirmed = true;
            // The platform order is not attached, so Price, Quantity and State keep the copied
            // values until Order is assigned.
            Initialize(null, o.Name, o.Price, o.Quantity, o.OrderState, TradeDirection.Unknown, o.OrderType, o.OrderMode, o.Instrument);
        }

        #endregion


        #region -------------------- Functions --------------------

        /// <summary>
        /// Cancel
        /// </summary>
        public void Cancel()
        {
        }

        /// <summary>
        /// Sets up basic Order Wrapper details before a Order is actually placed, ie for Sim
        /// </summary>
        /// <param name="on"></param>
        /// <param name="p"></param>
        /// <param name="q"></param>
        /// <param name="os"></param>
        /// <param name="td"></param>
        /// <param name="ot"></param>
        public void Initialize(string en, string on, double p, int q, OrderState os, TradeDirection td, OrderType ot, OrderMode teOt, IInstrument instr)
        {
            // Price writes only m_Price and the quantity goes straight to the field, so nothing is
            // sent to an attached order; state is written directly, bypassing the State setter's
            // check for an attached order.
            EntryName = en;
            Name = on;
            m_Instrument = instr;
            Price = p;
            m_Quantity = q;
            OrderMode = teOt;
            m_OrderState = os;
            TradeDirection = td;
            Type = ot;
        }

        /// <summary>
        /// ReplaceOrder
        /// </summary>
        /// <param name="p"></param>
        /// <param name="q"></param>
        public void ReplaceOrder(double p, int q)
        {

            // Keeps the current type and mode; p is later used as both the stop price and the
            // limit price.
            ReplaceOrder(p, q, m_Type);
        }
        /// <summary>
        /// ReplaceOrder
        /// </summary>
        /// <param name="p"></param>
        /// <param name="q"></param>
        /// <param name="ot"></param>
        public void ReplaceOrder(double p, int q, OrderType ot)
        {
            ReplaceOrder(p, q, ot, OrderMode);
        }

        /// <summary>
        /// ReplaceOrder
        /// </summary>
        /// <param name="p"></param>
        /// <param name="q"></param>
        /// <param name="ot"></param>
        /// <param name="om"></param>
        public void ReplaceOrder(double p, int q, OrderType ot, OrderMode om)
        {
            // The single price fills both slots, so the final switch stores p for Limit, Stop and
            // StopLimit, and 0 for Market.
            ReplaceOrder(p, p, q, ot, om);
        }

        /// <summary>
        /// ReplaceOrder
        /// </summary>
        /// <param name="stopPrice"></param>
        /// <param name="limitPrice"></param>
        /// <param name="q"></param>
        /// <param name="ot"></param>
        public void ReplaceOrder(double stopPrice, double limitPrice, int q, OrderType ot)
        {
            ReplaceOrder(stopPrice, limitPrice, q, ot, OrderMode);
        }

        /// <summary>
        /// ReplaceOrder
        /// </summary>
        /// <param name="stopPrice"></param>
        /// <param name="limitPrice"></param>
        /// <param name="q"></param>
        /// <param name="ot"></param>
        /// <param name="om"></param>
        public void ReplaceOrder(double stopPrice, double limitPrice, int q, OrderType ot, OrderMode om)
        {
            // These checks come before logging, so calls made while the external escort is
            // inactive, or while no instrument is set, leave no log entry.
            if (!PAWrapper.ExternalEscortActive)
                return;

            else if (m_Instrument == null)
                return;

            PAWrapper aggReg = new PAWrapper();
            string instName = m_Instrument == null ? "null" : m_Instrument.Name;
            // Every call that passes the first checks logs its inputs and flags before any
            // decision, so each later refusal or change can be matched to this entry.
            aggReg.LogIt(m_Instrument, Const.EXTERNAL_VALMETOR, "ORDERWRAPPER - ReplaceOrder", "VARIABLES", "INSTR=" + instName + ";Placed=" + m_isOpenedByOrderEscort.ToString() + ";Name=" + Name + ";State=" + State.ToString() + ";IsMan=" + m_IsManuallyConfirmed.ToString() + ";LP=" + limitPrice + ";SP=" + stopPrice + ";Q=" + q + ";OT=" + ot.ToString() + ";OM=" + om.ToString());

            // Filled orders are never changed, whatever type or price is requested.
            if (State == OrderState.Filled)
                return;

            else if (!m_isOpenedByOrderEscort && State != OrderState.Proposal)
            {
                // This refusal covers wrappers built from an IOrder once they have left the
                // Proposal state.
                aggReg.LogIt(m_Instrument, Const.EXTERNAL_VALMETOR, "ORDERWRAPPER - ReplaceOrder", "FAILED", "ORDER NOT PROCESSED");
                return;
            }

            else if (ot == OrderType.Limit && State != OrderState.Proposal && m_IsManuallyConfirmed)
            {
                // In this path the local price, quantity and type are left unchanged, because
                // ReplaceByCancel only calls Cancel.
                ReplaceByCancel(stopPrice, limitPrice, q, ot);
            }
            else
            {


                // The local fields take the new values (a market order gets price 0, stop and
                // stop-limit orders keep the stop price); a live order is then changed with them.
                {
                    // A type outside these four cases leaves m_Price as it was, while the quantity
                    // and type below are still overwritten.
                    switch (ot)
                    {
                        case OrderType.Market:
                            m_Price = 0;
                            break;
                        case OrderType.Limit:
                            m_Price = limitPrice;
                            break;
                        case OrderType.Stop:
                            m_Price = stopPrice;
                            break;
                        case OrderType.StopLimit:
                            m_Price = stopPrice;
                            break;
                    }
                    // Writing the fields directly, not through the Quantity setter, avoids a
                    // separate quantity-only replace on the platform order.
                    m_Quantity = q;
                    m_Type = ot;
                }
                // Created or Proposal wrappers, and those without a platform order, keep the
                // change locally. For example, a Stop stop-loss order in state Stop, replaced with
                // (1.25, 3), stores 1.25 and 3 and then sends ReplaceOrder(1.25, 3) through
                // ChangeOrder.
                if (State != OrderState.Created && State != OrderState.Proposal && m_Order != null)
                {
                    ChangeOrder();
                }
            }

            return;
        }

        /// <summary>
        /// ReplaceOrder
        /// </summary>
        /// <param name="stopPrice"></param>
        /// <param name="limitPrice"></param>
        /// <param name="q"></param>
        /// <param name="ot"></param>
        private void ReplaceByCancel(double stopPrice, double limitPrice, int q, OrderType ot)
        {
            this.Cancel();
        }

        /// <summary>
        /// ReplaceOrder
        /// </summary>
        private void ChangeOrder()
        {
            // Only stop-loss orders push the local price and quantity to the platform. For other
            // orders the change stays local, while the Price and Quantity getters keep returning
            // the platform values.
            if (m_IsStopLoss)
            {
                m_Order.ReplaceOrder(m_Price, m_Quantity);
                return;
            }

            return;
        }

        #endregion

        #region ---------- general ----------


        /// <summary>
        /// OpenedByOrderEscort
        /// </summary>
        public bool OpenedByOrderEscort
        {
            get
            {
                return m_isOpenedByOrderEscort;
            }

            set
            {
                m_isOpenedByOrderEscort = value;
            }
        }

        /// <summary>
        /// Quantity
        /// </summary>
        public int Quantity
        {
            get
            {
                // Once an order is attached, its quantity wins, even if ReplaceOrder has since
                // stored a different m_Quantity.
                if (m_Order == null)
                    return m_Quantity;
                
                return m_Order.Quantity;
            }
            set
            {
                m_Quantity = value;

                // Updates the local value first, then replaces the platform order with the new
                // quantity.
                if (m_Order != null)
                {
                    m_Order.ReplaceOrder(m_Quantity);
                }
            }
        }

        /// <summary>
        /// isStopLoss
        /// </summary>
        public bool IsStopLoss
        {
            get
            {
                return m_IsStopLoss;
            }

            set
            {
                m_IsStopLoss = value;
            }
        }

        /// <summary>
        /// Price
        /// </summary>
        public double Price
        {
            set
            {
                m_Price = value;
            }
            get
            {
                // Without an attached order, this returns the local price, which ReplaceOrder sets
                // to 0 for market orders.
                if (m_Order == null)
                {
                    return m_Price;
                }
                else
                {
                    // A live order reports the platform price.
                    return m_Order.Price;
                }
            }
        }

        /// <summary>
        /// TradeDirection
        /// </summary>
        public TradeDirection TradeDirection
        {
            get
            {
                return m_TradeDirection;
            }

            set
            {
                m_TradeDirection = value;
            }
        }

        /// <summary>
        /// OrderMode
        /// </summary>
        public OrderMode OrderMode
        {
            get
            {
                return m_TradeOrderMode;
            }

            set
            {
                m_TradeOrderMode = value;
            }
        }
        /// <summary>
        /// IsAutoFlattened
        /// </summary>         
        public bool IsAutoFlattened { get; set; }

        /// <summary>
        /// EntryName
        /// </summary>
        public string EntryName { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Instrument
        /// </summary>
        public IInstrument Instrument
        {
            set
            {
                m_Instrument = value;
            }
            get { return m_Instrument; }
        }

        /// <summary>
        /// State
        /// </summary>
        public OrderState State
        {
            set
            {
                // Once a platform order is attached, assignments are ignored. State then keeps the
                // last value it had before attachment, or the value from Initialize.
                if (m_Order == null)
                {
                    m_OrderState = value;
                }
            }
            get
            {
                return m_OrderState;
            }
        }

        /// <summary>
        /// Order
        /// </summary>
        public IOrder Order
        {
            get
            {
                return m_Order;
            }

            set
            {
                // Attaching an order copies no values. It makes Price and Quantity read from the
                // order and freezes State.
                m_Order = value;
            }
        }

        /// <summary>
        /// OrderId
        /// </summary>
        public string OrderId { get => m_OrderId; }
        public string Token { get => m_Token; }

        /// <summary>
        /// Type
        /// </summary>
        public OrderType Type
        {
            set
            {
                m_Type = value;
            }
            get
            {
                return m_Type;
            }
        }

        #region -------------------- Image Properties --------------------

        /// <summary>
        /// IsProposalOrder
        /// </summary>
        public bool IsProposalOrder
        {
            get
            {
                // Together with the next check, this returns true exactly when the stored state is
                // Proposal, whether or not an order is attached.
                if (m_Order != null && m_OrderState == OrderState.Proposal)
                    return true;

                if (m_Order == null && m_OrderState == OrderState.Proposal)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Confirm
        /// </summary>
        public void Confirm() { }

        /// <summary>
        /// IsConfirmed
        /// </summary>
        public bool IsConfirmed
        {
            get
            {
                // Any state other than Proposal counts as confirmed, including Created and Filled.
                if (m_OrderState == OrderState.Proposal)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// IsManuallyConfirmable
        /// </summary>
        public bool IsManuallyConfirmable
        {
            get
            {
                // While this is true, a limit replace on a non-proposal order goes through
                // ReplaceByCancel.
                return m_IsManuallyConfirmed;
            }
            set
            {
                m_IsManuallyConfirmed = value;
            }
        }

        /// <summary>
        /// IsAddAndReduceOrder
        /// </summary>
        public bool IsAddAndReduceOrder
        {
            set
            {
            }
            get
            {
                // Uses the same working states as IsActive, but also requires an attached platform
                // order.
                if (Order != null)
                {
                    if (State == OrderState.Limit || State == OrderState.Stop || State == OrderState.StopLimit)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// IsActive
        /// </summary>
        public bool IsActive
        {
            get
            {
                // Only the three working states count, so Created, Proposal and Filled are all
                // inactive.
                if (State == OrderState.Limit || State == OrderState.Stop || State == OrderState.StopLimit)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// IsReplaceable
        /// </summary>
        public bool IsReplaceable
        {
            get
            {
                // Filled is checked before the type, so even a filled limit order is not
                // replaceable. ReplaceOrder applies its own checks and does not read this
                // property.
                if (State == OrderState.Filled)
                    return false;

                switch (Type)
                {
                    case OrderType.Market:
                        return false;
                    case OrderType.Limit:
                        return true;
                    case OrderType.Stop:
                        return true;
                    case OrderType.StopLimit:
                        return true;
                }
                return false;
            }
        }

        #endregion

        #endregion


    }
    #endregion
}
