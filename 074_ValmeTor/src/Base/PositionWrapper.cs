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
    #region -------------------- PositionWrapper --------------------

    /// <summary>
    /// Wraps a platform position; the parameterless constructor and Initialize prepare one for
    /// simulation before an order is placed.
    /// </summary>
    public class PositionWrapper
    {
        private IPosition m_Position;
        private double m_TriggerPrice;
        private IInstrument m_Instrument;
        private PositionType m_Type;
        private int m_ID;
        private DateTime m_CreatedDate;
        private int m_Quantity;

        /// <summary>
        /// ctor
        /// </summary>
        public PositionWrapper(IPosition pos)
        {
            m_ID = pos.Id;
            m_CreatedDate = pos.CreatedDateTime;
            m_Position = pos;
            m_Instrument = pos.Instrument;
            m_Type = pos.Type;
        }

        /// <summary>
        /// ctor
        /// </summary>
        public PositionWrapper()
        {
        }

        /// <summary>
        /// Sets up basic Position Wrapper details before a Order is actually placed, ie for Sim
        /// </summary>
        /// <param name="p"></param>
        /// <param name="i"></param>
        /// <param name="m"></param>
        /// <param name="q"></param>
        public void Initialize(double p, IInstrument i, PositionType m, int q)
        {
            m_TriggerPrice = p;
            m_Instrument = i;
            m_Type = m;
            // With no position attached the setter keeps this quantity locally.
            Quantity = q;
        }


        #region ---------- general ----------

        public int Quantity
        {
      
            get
            {
                // Uses the locally kept quantity when no position is attached, as after the
                // parameterless constructor.
                if (m_Position == null)
                    return m_Quantity;
                return m_Position.Quantity >= 0 ? (int)m_Position.Quantity : (int)m_Position.Quantity * -1;
            
            }

            set
            {
                // Changes are only sent to the platform when a position exists; otherwise the
                // value is kept locally.
                if (m_Position != null)
                {
                    m_Position.SetQuantity(value);
                    m_Position.CommitChanges();
                }
                else
                {
                    m_Quantity = value;
                }
       
            }
        }
        public IPosition Position
        {
            get
            {
                return m_Position;
            }

            set
            {
                m_Position = value;
            }
        }
        /// <summary>
        /// Valid only when a positive id came from a platform position; after the parameterless
        /// constructor the id stays 0.
        /// </summary>
        public bool isValid
        {
            get => m_ID > 0 ? true : false;
            
          
        }

        public double AvgPrice { get; set; }

        public PositionType PositionType { get => m_Type; set => m_Type = value; }

        public IInstrument Instrument { get => m_Instrument; set => m_Instrument = value; }

        public int ID { get => m_ID; }

        public DateTime CreatedDateTime { get => m_CreatedDate; }

        public DateTime CreatedDate { get => m_CreatedDate.Date; }

        public TimeSpan CreatedTime { get => m_CreatedDate.TimeOfDay; }

        #endregion


    }
    #endregion
}
