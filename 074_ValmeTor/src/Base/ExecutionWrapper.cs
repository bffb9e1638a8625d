/*
 * Represents one fill of a trade. It is built either from a platform execution or from an order
 * wrapper that was triggered at a given price and quantity. The first constructor copies only the
 * timestamp, commission and execution id from the platform execution. The second takes the
 * instrument and name from the order and derives long or short from the order's direction. The
 * properties read and write the fields directly.
 */
using ValbeZa.Plugins;
using System;
using System.Drawing.Drawing2D;
using ValbeZa.API;
using System.Net.Mail;
using System.Xml.Serialization;
using ValmeTor;
using ValmeTor.Base;

namespace ValmeTor.Base
{
    #region -------------------- ExecutionWrapper --------------------

    public class ExecutionWrapper
    {
        private IExecution m_Execution;
        private double m_TriggerPrice;
        private int m_TriggerQuantity;
        private IInstrument m_Instrument;
        private PositionType m_Type;
        private string m_Name;
        private OrderWrapper m_OrderWrapper;
        private TradeWrapper m_TradeWrapper;
        private double m_Commision;
        private int m_ExecutionId;
        private DateTime m_Time;

        /// <summary>
        /// ctor
        /// </summary>
        public ExecutionWrapper(IExecution exec, TradeWrapper tw)
        {
            // Only the timestamp, commission and id come from the platform execution, so Price,
            // Quantity, Instrument, Name and Order stay 0 or null unless a setter fills them.
            Time = exec.Timestamp;
            m_TradeWrapper = tw;
            m_Execution = exec;
            m_Commision = exec.Commission;
            m_ExecutionId = exec.ExecutionId;

        }

        /// <summary>
        /// For a fill built from an order wrapper, ExecutionId and Commision stay 0 and no platform
        /// execution is held.
        /// </summary>
        public ExecutionWrapper(OrderWrapper ow, double pr, int qu, TradeWrapper tw, DateTime tme)
        {
            Time = tme;
            m_TradeWrapper = tw;
            m_OrderWrapper = ow;
            m_TriggerQuantity = qu;
            m_TriggerPrice = pr;
            m_Instrument = ow.Instrument;
            Name = ow.Name;
            // Any direction other than Buy, including Unknown, gives Short.
            PositionType = ow.TradeDirection == TradeDirection.Buy ? PositionType.Long : PositionType.Short;
        }




        #region ---------- general ----------


        public DateTime Time { get => m_Time; set => m_Time = value; }
        public int Quantity { get => m_TriggerQuantity; set => m_TriggerQuantity = value; }
        public double Price { get => m_TriggerPrice; set => m_TriggerPrice = value; }
        public OrderWrapper Order { get => m_OrderWrapper; }
        public TradeWrapper Trade { get => m_TradeWrapper; }
        public string Name { get => m_Name; set => m_Name = value; }
        public PositionType PositionType { get => m_Type; set => m_Type = value; }
        public IInstrument Instrument { get => m_Instrument; set => m_Instrument = value; }
        public int ExecutionId { get => m_ExecutionId; set => m_ExecutionId = value; }
        public double Commision { get => m_Commision; set => m_Commision = value; }
        #endregion

  }
    #endregion
}
