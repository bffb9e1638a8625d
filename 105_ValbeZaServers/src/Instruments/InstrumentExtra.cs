namespace ValbeZa.Servers.Instruments {
    using System.Runtime.Serialization;
    using System;
    using System.ComponentModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute(Name="InstrumentExtra", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    public class InstrumentExtra : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<ValbeZa.Servers.Instruments.InstrumentExtraItem> ItemsField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChangedField;
        
        public InstrumentExtra() {
        }
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<ValbeZa.Servers.Instruments.InstrumentExtraItem> Items {
            get {
                return this.ItemsField;
            }
            set {
                this.ItemsField = value;
                this.RaisePropertyChanged("Items");
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            this.propertyChangedField?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                this.propertyChangedField += value;
            }
            remove {
                this.propertyChangedField -= value;
            }
        }
    }
}
