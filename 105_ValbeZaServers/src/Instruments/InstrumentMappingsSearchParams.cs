namespace ValbeZa.Servers.Instruments
{
    using System.Runtime.Serialization;

    [DataContract(Name = "InstrumentMappingsSearchParams", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    public class InstrumentMappingsSearchParams : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember]
        public System.Nullable<System.Guid> DatafeedId { get; set; }

        [DataMember]
        public System.Nullable<int> CategoryId { get; set; }

        [DataMember]
        public Paging Paging { get; set; }
    }
}
