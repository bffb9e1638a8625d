using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace ValbeZa.Servers.Instruments
{
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [KnownType(typeof(InstrumentsList))]
    [DataContract(Name = "InstrumentsListDesc", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    [Serializable]
    public class InstrumentsListDesc : IExtensibleDataObject, INotifyPropertyChanged
    {
        [OptionalField]
        private Guid? DatafeedIdField;
        [OptionalField]
        private int IdField;
        [OptionalField]
        private string NameField;
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        public override string ToString()
        {
            return Name;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj != null && obj is InstrumentsListDesc)
            {
                return ((InstrumentsListDesc)obj).Id == Id;
            }
            return false;
        }

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get
            {
                return extensionDataField;
            }
            set
            {
                extensionDataField = value;
            }
        }

        [DataMember(EmitDefaultValue = false)]
        public Guid? DatafeedId
        {
            get
            {
                return DatafeedIdField;
            }
            set
            {
                DatafeedIdField = value;
            }
        }

        [DataMember]
        public int Id
        {
            get
            {
                return IdField;
            }
            set
            {
                IdField = value;
            }
        }

        [DataMember]
        public string Name
        {
            get
            {
                return NameField;
            }
            set
            {
                NameField = value;
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = PropertyChanged;
            if (propertyChanged != null)
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
