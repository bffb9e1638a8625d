/*
 * Holds a trade, either copied from a platform ITrade or set up locally through Initialize before
 * one exists, together with its Setup and TradeSetups. The platform constructor stores the id,
 * times, average and exit prices and entry reason. It stores the quantity as an absolute count and
 * derives long or short from its sign. Quantity reads the attached trade, or the local count when
 * no trade is attached. IsValid reports only whether a trade is attached. Initialize logs its
 * parameters and creates a Setup when none exists yet.
 */
using ValbeZa.Plugins;
using System;
using System.Xml.Serialization;
using ValmeTor;

namespace ValmeTor.Base
{
    #region -------------------- TradeWrapper --------------------

    public class TradeWrapper
    {
        private ITrade m_Trade;
        private int m_ActualQuantity = 0;
        private double m_TriggerPrice;
        private IInstrument m_Instrument;
        private PositionType m_Type;
        private Setup m_Setup;
        private int m_ID;
        private DateTime m_CreatedDate;
        public TradeSetups TradeSetups;

        /// <summary>
        /// ctor
        /// </summary>
        public TradeWrapper(ITrade trd, IBars bars)
        {
            ID = trd.Id;
            CreatedDateTime = trd.CreatedDateTime;
            Trade = trd;
            m_Instrument = trd.Instrument;
            // Trade is already set on the line above, so the setter ignores this value and stores
            // the absolute quantity of trd itself.
            Quantity = trd.Quantity > 0 ? trd.Quantity : trd.Quantity * -1;
            AvgPrice = trd.AvgPrice;
            // A quantity of zero or below gives Short; for example, -2 is stored as quantity 2 and
            // Short.
            PositionType = trd.Quantity > 0 ? PositionType.Long : PositionType.Short;
            ExitPrice = trd.ExitPrice;
            ExitDateTime = trd.ExitDateTime;
            EntryReason = trd.EntryReason;
        }

        /// <summary>
        /// The trade stays null and every copied property keeps its default, so IsValid is false
        /// until a trade is assigned.
        /// </summary>
        public TradeWrapper(IBars bars)
        {
        }

        /// <summary>
        /// Sets up basic Trade Wrapper details before a Trade is actually placed, ie for Sim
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
            // This local count is what the Quantity getter returns while no trade is attached.
            m_ActualQuantity = q;

            var parameters = "Tr=" + m_TriggerPrice + ";QU=" + m_ActualQuantity + ";Dir=" + m_Type;
            PAWrapper aggReg = new PAWrapper();
            aggReg.LogIt(m_Instrument, Const.EXTERNAL_VALMETOR, "Initialize", "STARTED", "PARAMS=" + parameters);

            //  create a SetUp object if one doesnt already exist
            if (m_Setup == null)
            {
                // An existing Setup is kept, so repeated calls update the trigger fields and log
                // again without replacing it.
                m_Setup = new Setup();
                m_Setup.OpenType = "Initialize";
            }
        }


        #region ---------- general ----------


        public Setup Setup
        {
            get { return m_Setup; }
            set { m_Setup = value; }
        }

        public int Quantity
        {
            get 
            {
                if (m_Trade == null)
                {
                    return m_ActualQuantity;
                }
                else
                {
                    // A short trade of -3 is reported as 3; the direction lives in PositionType.
                    return m_Trade.Quantity >= 0 ? (int)m_Trade.Quantity : (int)(m_Trade.Quantity * -1);
                }

            }
            set
            {
                if (m_Trade != null)
                {
                    // Records the absolute quantity of the platform trade; ITrade offers no way to
                    // set it, so the new value is not sent to the platform.
                    m_ActualQuantity = m_Trade.Quantity >= 0 ? (int)m_Trade.Quantity : (int)(m_Trade.Quantity * -1);
                }
                else
                {
                    m_ActualQuantity = value;
                }
            }
        }

        public ITrade Trade
        {
            get
            {
                return m_Trade;
            }

            set
            {
                m_Trade = value;
            }
        }
        public bool IsValid
        {
            // This checks only that a trade is attached, unlike the id test that PositionWrapper
            // uses.
            get => m_Trade != null;
        }

        /// <summary>
        /// It is set only by the ITrade constructor and stays 0 for a wrapper built from bars.
        /// </summary>
        public double AvgPrice { get; }

        public string EntryReason { get; }

        public double ExitPrice { get; }

        public PositionType PositionType { get => m_Type; set => m_Type = value; }


        public IInstrument Instrument { get => m_Instrument; }
        public double OpenProfitLoss { get; }
        public double ClosedProfitLoss { get; }
        public double ProfitLoss { get; }
        public int ID { get; }

        public DateTime CreatedDateTime { get; }
     
        /// <summary>
        /// For a wrapper built from bars, CreatedDateTime stays default, so this returns
        /// DateTime.MinValue.
        /// </summary>
        public DateTime CreatedDate { get => CreatedDateTime.Date; }

        public TimeSpan CreatedTime { get => CreatedDateTime.TimeOfDay; }

        public DateTime ExitDateTime { get; }

        public DateTime ExitDate { get => ExitDateTime.Date; }

        public TimeSpan ExitTime { get => ExitDateTime.TimeOfDay; }


        #endregion
  }
    #endregion
}
