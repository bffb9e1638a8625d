namespace ValbeZa.Servers.Instruments {
    using System.Runtime.Serialization;
    using System;
    using System.ComponentModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute(Name="InstrumentTradingHours", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    public class InstrumentTradingHours : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.TimeSpan> ExtTradingStartField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.TimeSpan> TradingStartField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.TimeSpan> TradingEndField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.TimeSpan> ExtTradingEndField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChangedField;
        
        public InstrumentTradingHours() {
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
        public System.Nullable<System.TimeSpan> ExtTradingStart {
            get {
                return this.ExtTradingStartField;
            }
            set {
                this.ExtTradingStartField = value;
                this.RaisePropertyChanged("ExtTradingStart");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.TimeSpan> TradingStart {
            get {
                return this.TradingStartField;
            }
            set {
                this.TradingStartField = value;
                this.RaisePropertyChanged("TradingStart");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.Nullable<System.TimeSpan> TradingEnd {
            get {
                return this.TradingEndField;
            }
            set {
                this.TradingEndField = value;
                this.RaisePropertyChanged("TradingEnd");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public System.Nullable<System.TimeSpan> ExtTradingEnd {
            get {
                return this.ExtTradingEndField;
            }
            set {
                this.ExtTradingEndField = value;
                this.RaisePropertyChanged("ExtTradingEnd");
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
