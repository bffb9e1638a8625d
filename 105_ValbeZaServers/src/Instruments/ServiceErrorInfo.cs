namespace ValbeZa.Servers.Instruments
{
    using System.Runtime.Serialization;

    [DataContract(Name = "ServiceErrorInfo", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    public class ServiceErrorInfo : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember]
        public ServiceErrorInfoType ErrType { get; set; }

        [DataMember]
        public string Message { get; set; }
    }
}
