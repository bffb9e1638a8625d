/*
 * Root of the saved mapping data: a version number and the array of instrument-and-mapping
 * records, serialized as an element and an XML array.
 */
using System.Xml.Serialization;

namespace ValbeZa.Rithmic.RAPIPlus
{
   public class MappedInstrumentsSaveState
   {
      private int version;
      private MappedInstrumentSaveState[] mappings;

      [XmlElement]
      public int Version
      {
         get => this.version;
         set => this.version = value;
      }

      [XmlArray]
      public MappedInstrumentSaveState[] Mappings
      {
         get => this.mappings;
         set => this.mappings = value;
      }
   }
}
