namespace ValbeZa.Servers.Instruments
{
    using System.Runtime.Serialization;

    [DataContract(Name = "InstrumentExtraItem", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    public class InstrumentExtraItem : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember]
        public string Key { get; set; }

        [DataMember]
        public string Value { get; set; }
    }
}
