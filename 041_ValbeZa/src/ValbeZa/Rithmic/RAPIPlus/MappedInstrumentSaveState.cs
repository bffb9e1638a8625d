/*
 * Pairs a saved instrument state with its mapping, so that both are written to XML as child
 * elements of one record.
 */
using System;
using System.Xml.Serialization;

namespace ValbeZa.Rithmic.RAPIPlus
{
   [Serializable]
   public class MappedInstrumentSaveState
   {
      private ValbeZa.Plugins.InstrumentState instrument;
      private MappedInstrument mapping;

      [XmlElement]
      public ValbeZa.Plugins.InstrumentState Instrument
      {
         get => this.instrument;
         set => this.instrument = value;
      }

      [XmlElement]
      public MappedInstrument Mapping
      {
         get => this.mapping;
         set => this.mapping = value;
      }
   }
}
