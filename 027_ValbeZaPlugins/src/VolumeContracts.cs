/*
 * Describes contract volumes per instrument and trade date for XML. VolumesContracts is a list of
 * VolumeContracts, each with an instrument, a trade date and an array of VolumeContract entries
 * holding a contract date and a volume. As shown, every setter and both argument-taking
 * constructors store nothing. Instrument, XmlInstrument and Contracts return null, Volume returns
 * 0, and TradeDate and Contract return fields that keep default(DateTime).
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Deriving from List lets XmlSerializer write each VolumeContracts as an item of the
    /// collection.
    /// </summary>
    public sealed class VolumesContracts : List<VolumeContracts>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public VolumesContracts() {}
    }

    public class VolumeContracts
    {
        IInstrument m_Instrument;
        System.DateTime m_TradeDate;

        VolumeContract[] m_Contracts;

        /// <summary>
        /// Kept out of XML; the instrument goes through XmlInstrument instead, as an element named
        /// "Instrument".
        /// </summary>
        [XmlIgnore]
        public IInstrument Instrument
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {}
        }

        [XmlAttribute]
        public System.DateTime TradeDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_TradeDate; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {}
        }

        [XmlElement("Instrument")]
        public InstrumentState XmlInstrument
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {}
        }

        /// <summary>
        /// With no attribute, XmlSerializer writes this array as a Contracts element that wraps one
        /// VolumeContract element per entry.
        /// </summary>
        public VolumeContract[] Contracts
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return null; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {}
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public VolumeContracts() {}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public VolumeContracts(IInstrument instrument, System.DateTime tradeDate, VolumeContract[] contracts) {}
    }

    public class VolumeContract
    {
        System.DateTime m_Contract;
        long m_Volume;

        [XmlAttribute]
        public System.DateTime Contract
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_Contract; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {}
        }

        [XmlAttribute]
        public long Volume
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return 0L; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {}
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public VolumeContract() {}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public VolumeContract(System.DateTime contract, long volume) {}
    }
}
