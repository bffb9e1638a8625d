/*
 * Holds seven on/off switches, each defaulting to true, that select categories of support data
 * such as logs, configs, workspace and directories. The class is set up for data-contract and XML
 * serialization, with every flag stored as an XML attribute, and DisplayName gives each flag a
 * short label.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ValbeZa.Server.DataModels
{
    [Serializable]
    [DataContract]
    public class MessagePayloadAction4SendSupportData
    {
        /// <summary>
        /// XmlSerializer runs the initializers, so an absent attribute stays true;
        /// DataContractSerializer skips constructors, so an absent member becomes false.
        /// </summary>
        [DataMember]
        [XmlAttribute]
        [DisplayName("Logs")]
        public bool SendLogs { get; set; } = true;

        [XmlAttribute]
        [DisplayName("Order Logs")]
        [DataMember]
        public bool SendOrdersLogs { get; set; } = true;

        [DisplayName("Workspace")]
        [DataMember]
        [XmlAttribute]
        public bool SendActiveWorkspace { get; set; } = true;

        [DataMember]
        [XmlAttribute]
        [DisplayName("Open Instruments")]
        public bool SendCurrentOpenInstruments { get; set; } = true;

        [XmlAttribute]
        [DataMember]
        [DisplayName("Configs")]
        public bool SendConfigs { get; set; } = true;

        [XmlAttribute]
        [DisplayName("User Dir.")]
        [DataMember]
        public bool SendUserDirectory { get; set; } = true;

        [DisplayName("Data Dir.")]
        [DataMember]
        [XmlAttribute]
        public bool SendDataDirectory { get; set; } = true;
    }
}
