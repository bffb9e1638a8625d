namespace ValbeZa.Servers.Instruments
{
    using System.Runtime.Serialization;

    [DataContract(Name = "InstrumentMapping", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    public class InstrumentMapping : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember]
        public System.Guid DatafeedId { get; set; }

        [DataMember]
        public string Symbol { get; set; }
    }
}
