namespace ValbeZa.Servers.Instruments
{
    using System.Runtime.Serialization;

    [DataContract(Name = "InstrumentMappingsSearchResult", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    public class InstrumentMappingsSearchResult : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember]
        public System.Collections.Generic.List<InstrumentMapping4Instrument> Mappings { get; set; }

        [DataMember]
        public Paging Paging { get; set; }
    }
}
