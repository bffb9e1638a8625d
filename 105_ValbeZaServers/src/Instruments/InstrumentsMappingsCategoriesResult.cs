namespace ValbeZa.Servers.Instruments
{
    using System.Runtime.Serialization;

    [DataContract(Name = "InstrumentsMappingsCategoriesResult", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    public class InstrumentsMappingsCategoriesResult : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember]
        public System.Collections.Generic.List<InstrumentsMappingsCategory> Categories { get; set; }
    }
}
