namespace ValbeZa.Servers.DatafeedsExtentions
{
    using System.Runtime.Serialization;

    [DataContract(Name = "QuareviaDemoCredentialsResponse", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    public class QuareviaDemoCredentialsResponse : IExtensibleDataObject
    {
        public ExtensionDataObject ExtensionData { get; set; }

        [DataMember]
        public string Login { get; set; }

        [DataMember]
        public string Password { get; set; }
    }
}
