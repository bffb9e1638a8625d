/*
 * Models the XML form of exported instrument lists: a root holding any number of named,
 * categorised lists, each of which stores its instruments only by symbol. GetInstrument turns a
 * stored symbol back into a live instrument by looking it up in the core's instrument manager.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.Core.Packages
{
    /// <summary>
    /// Content of an instrument list
    /// </summary>
    [XmlRoot("InstrumentsLists")]
    [DebuggerDisplay("InstrumentsLists. {Lists.Count} lists")]
    public sealed class ExportedInstrumentsLists
    {
        /// <summary>
        /// This backing list is read-only, so the serializer fills it through the getter and Lists
        /// is never null, even when the XML has no list elements.
        /// </summary>
        private readonly List<ExportedInstrumentsList> _lists = new List<ExportedInstrumentsList>();

        [XmlElement("InstrumentsList")] public List<ExportedInstrumentsList> Lists => _lists;
    }

    /// <summary>
    /// Instruments list content
    /// </summary>
    [XmlRoot("InstrumentsList")]
    [DebuggerDisplay("InstrumentsList. {Name} @ {Instruments.Count} instruments")]
    public sealed class ExportedInstrumentsList
    {
        [XmlAttribute] public string Name { get; set; }

        [XmlAttribute] public string CategoryName { get; set; }

        [XmlElement("Instrument")] public List<ExportedInstrument> Instruments { get; set; }
    }

    /// <summary>
    /// Instrumet item content
    /// </summary>
    [XmlRoot("Instrument")]
    [DebuggerDisplay("Instrument: {Symbol}")]
    public sealed class ExportedInstrument
    {
        [XmlAttribute] public string Symbol { get; set; }

        public IInstrument GetInstrument(ICore core)
        {
            return core.InstrumentManager.GetInstrument(Symbol);
        }
    }
}
