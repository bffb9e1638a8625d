/*
 * Holds the instrument and time frame that identify a bars series, with a mutable
 * ProcessingBarIndex, in an abstract base. BarsSeriesInfo adds value equality over that pair, so
 * it can serve as a dictionary key.
 */
using System.ComponentModel.Design;
using ValbeZa.Plugins;
using ValbeZa.CommonResources;
using System.Windows.Forms;
using System.Xml.Serialization;
using ValbeZa.API;
using ValbeZa.Helper;
using System.Drawing.Drawing2D;
using Nevron.Presentation.GraphicsCore;
using ATHelper = ValbeZa.Helper;

namespace ValbeZa.API
{
    /// <summary>
    /// Instrument and time frame are readonly, so a series' identity is fixed once built; only
    /// ProcessingBarIndex changes afterwards.
    /// </summary>
    public abstract class BarsSeriesInfoBase
    {
        protected readonly IInstrument _instrument;
        protected readonly ITimeFrame _tf;

        public IInstrument Instrument { get { return _instrument; } }

        public ITimeFrame TimeFrame { get { return _tf; } }

        /// <summary>
        /// Index of the bar being processed in these bars; MultiBars.SetIndexes hands it on.
        /// </summary>
        public int ProcessingBarIndex { get; set; }

        protected BarsSeriesInfoBase(IInstrument instrument, ITimeFrame tf)
        {
            _instrument = instrument;
            _tf = tf;
        }
    }

    public partial class BarsSeriesInfo : BarsSeriesInfoBase
    {
        public BarsSeriesInfo(IInstrument instrument, ITimeFrame tf)
            : base(instrument, tf)
        {
        }

        /// <summary>
        /// The same bars series: the same instrument in the same time frame.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Through "as", a null or a non-BarsSeriesInfo argument gives false, while a subclass
            // instance is compared like any other.
            var other = obj as BarsSeriesInfo;
            // The static object.Equals treats two nulls as equal, so two series that both lack an
            // instrument can still match.
            return other != null && Equals(other._instrument, _instrument) && Equals(other._tf, _tf);
        }

        public override int GetHashCode()
        {
            // A null part adds 0, so equal pairs hash alike, as Equals needs. XOR is symmetric, so
            // swapping hashes between the parts gives the same value.
            return (_instrument != null ? _instrument.GetHashCode() : 0) ^ (_tf != null ? _tf.GetHashCode() : 0);
        }

        public override string ToString()
        {
            // With a null instrument the result starts with the space, e.g. " " plus the time
            // frame text.
            return (_instrument != null ? _instrument.Symbol : string.Empty) + " " + _tf;
        }
    }
}
