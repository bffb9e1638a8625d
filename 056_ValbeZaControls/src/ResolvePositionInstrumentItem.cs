/*
 * Data holder for one position whose instrument has to be chosen: the position's details, the list
 * of candidate instruments and the chosen one. The resolving control copies these fields into a
 * grid row, fills the row's combo from InstrumentCandidates, writes the user's or the automated
 * pick into ResolvedInstrument and counts items where it is not null.
 */
using System;
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.Controls
{
    public class ResolvePositionInstrumentItem
    {
        #region Private variables
        private string m_Account;
        private InstrumentType m_InstrumentType1;
        private string m_Symbol;
        private string m_Exchange;
        private string m_Expiration;
        private int m_Quantity;
        private double m_Price;
        private PositionType m_PositionType;
        private DateTime m_LastChange;
        private bool m_L2Calculated;


        /// <summary>
        /// May be null; the resolving control treats null as no candidates and leaves the row
        /// locked.
        /// </summary>
        private List<IInstrument> m_Identities;
        /// <summary>
        /// Null until a pick is made.
        /// </summary>
        private IInstrument m_ResolvedInstrument;
        private IInstrument m_AutoResolvedInstrument;
        private object m_Tag;
        #endregion

        #region Public members
        /// <summary>
        /// A non-empty account makes automated selection match candidates by account instead of by
        /// quantity.
        /// </summary>
        public string Account
        {
            get { return m_Account; }
            set { m_Account = value; }
        }

        public InstrumentType InstrumentType
        {
            get { return m_InstrumentType1; }
            set { m_InstrumentType1 = value; }
        }

        public string Symbol
        {
            get { return m_Symbol; }
            set { m_Symbol = value; }
        }

        public string Exchange
        {
            get { return m_Exchange; }
            set { m_Exchange = value; }
        }

        public string Expiration
        {
            get { return m_Expiration; }
            set { m_Expiration = value; }
        }

        /// <summary>
        /// Compared with each candidate's OpenQuantity when automated selection has no account to
        /// match.
        /// </summary>
        public int Quantity
        {
            get { return m_Quantity; }
            set { m_Quantity = value; }
        }

        public double Price
        {
            get { return m_Price; }
            set { m_Price = value; }
        }

        public PositionType PositionType
        {
            get { return m_PositionType; }
            set { m_PositionType = value; }
        }

        public DateTime LastChangeTime
        {
            get { return m_LastChange; }
            set { m_LastChange = value; }
        }

        public bool PositionPriceCalculated
        {
            get { return m_L2Calculated; }
            set { m_L2Calculated = value; }
        }

        /// <summary>
        /// Order matters: the account match takes the first fitting candidate, and on an equal
        /// quantity gap the earlier one wins.
        /// </summary>
        public List<IInstrument> InstrumentCandidates
        {
            get { return m_Identities; }
            set { m_Identities = value; }
        }

        public IInstrument ResolvedInstrument
        {
            get { return m_ResolvedInstrument; }
            set { m_ResolvedInstrument = value; }
        }

        public IInstrument AutoResolvedInstrument
        {
            get { return m_AutoResolvedInstrument; }
            set { m_AutoResolvedInstrument = value; }
        }

        public object Tag
        {
            get { return m_Tag; }
            set { m_Tag = value; }
        }

        public bool HasSameContract(ResolvePositionInstrumentItem other)
        {
            return true;
        }

        #endregion
    }
}
