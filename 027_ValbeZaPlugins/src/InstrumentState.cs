/*
 * Keeps an instrument as a small XML-serializable record of symbol, type and option parameter, and
 * turns it back into a live Instrument through the core. CreateInstrument first asks the core's
 * instrument manager for the symbol, and builds a new Instrument by type only if that lookup
 * throws. Equality and hashing use the same three fields, so equal states hash alike.
 * InstrumentTimeFrame pairs an instrument with a time frame and compares by both members.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ValbeZa.Plugins.Instruments;

namespace ValbeZa.Plugins
{
    [Serializable]
    public class InstrumentState : IEquatable<InstrumentState>, IEquatable<IInstrument>, ICloneable<InstrumentState>, ICloneable
    {
        [XmlAttribute]
        public string Symbol { get; set; }

        private InstrumentType _instrumentType;

        /// <summary>
        /// The type of instrument.
        /// </summary>
        [XmlAttribute]
        public InstrumentType InstrumentType
        {
            get { return _instrumentType; }
            set { _instrumentType = value; }
        }

        private OptionParameter _optionParameter;

        [XmlElement]
        public OptionParameter OptionParameter
        {
            get { return _optionParameter; }
            set { _optionParameter = value; }
        }


        public Instrument Create (ICore core)
        {
            return CreateInstrument (this, core);
        }
        // We need to return an instrument when passed just a string.
        public static Instrument CreateInstrument( InstrumentState instState, ICore core)
        {
            // A lookup that returns normally wins, even if it returns null; only an exception from
            // the manager, of any kind, is swallowed and leads to the construction below.
            try
            {
                Instrument ins = core.InstrumentManager.GetInstrument(instState.Symbol);
                return ins;
            }
            catch (Exception) { }
            
            Instrument instrument = null;

            // Each of the six named types builds a new Instrument with the state's symbol and
            // type, and only Option also sets OptionInfo; any other type leaves instrument null,
            // and null is returned.
            if (instState.InstrumentType == InstrumentType.Stock)
            {
                instrument = new Instrument(core) { Symbol = instState.Symbol, InstrumentType = InstrumentType.Stock };
            }
            else if (instState.InstrumentType == InstrumentType.Index)
            {
                instrument = new Instrument(core) { Symbol = instState.Symbol, InstrumentType = InstrumentType.Index };
            }
            else if (instState.InstrumentType == InstrumentType.Currency)
            {
                instrument = new Instrument(core) { Symbol = instState.Symbol, InstrumentType = InstrumentType.Currency };
            }
            else if (instState.InstrumentType == InstrumentType.Future)
            {
                instrument = new Instrument(core) { Symbol = instState.Symbol, InstrumentType = InstrumentType.Future };
            }
            else if (instState.InstrumentType == InstrumentType.CFD)
            {
                instrument = new Instrument(core) { Symbol = instState.Symbol, InstrumentType = InstrumentType.CFD };
            }
            else if (instState.InstrumentType == InstrumentType.Option)
            {
                instrument = new Instrument(core) { Symbol = instState.Symbol, InstrumentType = InstrumentType.Option, OptionInfo = instState.OptionParameter };
            }

            return instrument;
        }

        #region IEquality members

        /// <summary>
        /// Succeeds only when other is itself an InstrumentState; for any other object the cast
        /// yields null and the result is false.
        /// </summary>
        public bool Equals(IInstrument other)
        {
            return Equals(other as InstrumentState);
        }

        public bool Equals(InstrumentState other)
        {
            // Symbol is compared ordinally and case-sensitively, and OptionParameter through its
            // default comparer, so two null parameters count as equal.
            return other != null
                && string.Equals(Symbol, other.Symbol)
                && InstrumentType == other.InstrumentType
                && EqualityComparer<OptionParameter>.Default.Equals(OptionParameter, other.OptionParameter);
        }

        public override bool Equals(Object obj)
        {
            // If the value comparison fails, reference equality from Object decides.
            return Equals(obj as IInstrument) || base.Equals(obj);
        }

        public override int GetHashCode()
        {
            // The fields are folded with multiplier 397 in an unchecked block, so overflow wraps
            // instead of throwing; for example, a null Symbol and OptionParameter with a type hash
            // of 2 give 0, then 2, 794, and finally 315218.
            int hashCode = 0;
            unchecked
            {
                if (Symbol != null)
                    hashCode += Symbol.GetHashCode();
                hashCode *= 397;
                hashCode ^= InstrumentType.GetHashCode();
                hashCode *= 397;
                if (OptionParameter != null)
                    hashCode += OptionParameter.GetHashCode();
                hashCode *= 397;
            }
            return (hashCode);
        }
        #endregion

        #region ICloneable Members

        object ICloneable.Clone()
        {
            return Clone();
        }

        public InstrumentState Clone()
        {
            // MemberwiseClone is shallow: the three fields are copied, but nothing they refer to
            // is cloned.
            var copy = (InstrumentState)MemberwiseClone();
            return copy;
        }

        #endregion

        public override string ToString()
        {
            return Symbol;
        }

        public InstrumentState() // XmlSerializer requires this
        {

        }

        /// <summary>
        /// The saved state of an instrument: its symbol and type, which Create resolves back against the core.
        /// </summary>
        public static InstrumentState GetState(ICore core, IInstrument instrument)
        {
            // OptionParameter is left at its default, so an option's state made here carries no
            // option details into Create.
            return new InstrumentState { Symbol = instrument.Symbol, InstrumentType = instrument.InstrumentType };
        }
    }

    /// <summary>
    /// Equality and hashing rely on the two members' own Equals and GetHashCode.
    /// </summary>
    public struct InstrumentTimeFrame : IEquatable<InstrumentTimeFrame>
    {
        public InstrumentTimeFrame(IInstrument instrument, ITimeFrame timeFrame)
        {
            this.instrument = instrument;
            this.timeFrame = timeFrame;
        }

        readonly IInstrument instrument;
        public IInstrument Instrument
        {
            get { return instrument; }
        }

        readonly ITimeFrame timeFrame;
        public ITimeFrame Frame
        {
            get { return timeFrame; }
        }

        public override int GetHashCode()
        {
            return instrument.GetHashCode() ^ timeFrame.GetHashCode();
        }

        public bool Equals(InstrumentTimeFrame other)
        {
            return instrument.Equals(other.instrument) && timeFrame.Equals(other.timeFrame);
        }

        public override bool Equals(object obj)
        {
            if (obj is InstrumentTimeFrame)
                return Equals((InstrumentTimeFrame)obj);
            // Any other object falls to ValueType.Equals, which is false for null or for a
            // different type.
            return base.Equals(obj);
        }

        public override string ToString()
        {
            return String.Format("{0} - {1}", instrument, timeFrame);
        }
    }
}
