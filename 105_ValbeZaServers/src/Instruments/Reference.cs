namespace ValbeZa.Servers.Instruments {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InstrumentMapping4Instrument", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    [System.SerializableAttribute()]
    public class InstrumentMapping4Instrument : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ValbeZa.Servers.Instruments.InstrumentMapping MappingField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SymbolField;
        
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
        public ValbeZa.Servers.Instruments.InstrumentMapping Mapping {
            get {
                return this.MappingField;
            }
            set {
                this.MappingField = value;
                this.RaisePropertyChanged("Mapping");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Symbol {
            get {
                return this.SymbolField;
            }
            set {
                this.SymbolField = value;
                this.RaisePropertyChanged("Symbol");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
            }
            remove {
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
        }
    }
}


namespace ValbeZa.Servers.Instruments {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AvailableInstrumentsParams", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    [System.SerializableAttribute()]
    public class AvailableInstrumentsParams : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<ValbeZa.Servers.Instruments.AvailableInstrumentMappingcategories4Exchange> ExchangesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<ValbeZa.Servers.Instruments.AvailableInstrumentExchanges4InstrumentType> InstrumentTypesField;
        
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
        public System.Collections.Generic.List<ValbeZa.Servers.Instruments.AvailableInstrumentMappingcategories4Exchange> Exchanges {
            get {
                return this.ExchangesField;
            }
            set {
                this.ExchangesField = value;
                this.RaisePropertyChanged("Exchanges");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<ValbeZa.Servers.Instruments.AvailableInstrumentExchanges4InstrumentType> InstrumentTypes {
            get {
                return this.InstrumentTypesField;
            }
            set {
                this.InstrumentTypesField = value;
                this.RaisePropertyChanged("InstrumentTypes");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
            }
            remove {
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
        }
    }
}


namespace ValbeZa.Servers.Instruments {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AvailableInstrumentMappingcategories4Exchange", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    [System.SerializableAttribute()]
    public class AvailableInstrumentMappingcategories4Exchange : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<int> CategoriesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ValbeZa.Plugins.Exchanges ExchangeField;
        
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
        public System.Collections.Generic.List<int> Categories {
            get {
                return this.CategoriesField;
            }
            set {
                this.CategoriesField = value;
                this.RaisePropertyChanged("Categories");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ValbeZa.Plugins.Exchanges Exchange {
            get {
                return this.ExchangeField;
            }
            set {
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
            }
            remove {
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
        }
    }
}


namespace ValbeZa.Servers.Instruments {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AvailableInstrumentExchanges4InstrumentType", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    [System.SerializableAttribute()]
    public class AvailableInstrumentExchanges4InstrumentType : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<ValbeZa.Plugins.Exchanges> ExchangesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ValbeZa.Plugins.InstrumentType InstrumentTypeField;
        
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
        public System.Collections.Generic.List<ValbeZa.Plugins.Exchanges> Exchanges {
            get {
                return this.ExchangesField;
            }
            set {
                this.ExchangesField = value;
                this.RaisePropertyChanged("Exchanges");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ValbeZa.Plugins.InstrumentType InstrumentType {
            get {
                return this.InstrumentTypeField;
            }
            set {
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
            }
            remove {
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
        }
    }
}


namespace ValbeZa.Servers.Instruments {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InstrumentsListsSearchParams", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    [System.SerializableAttribute()]
    public class InstrumentsListsSearchParams : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<System.Guid> DatafeedIdsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<ValbeZa.Plugins.Exchanges> ExchangesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<ValbeZa.Plugins.InstrumentType> InstrumentTypesField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NamePatternField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ValbeZa.Servers.Instruments.ClientInstrumentsVersion InstrumentsVersionField;
        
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
        public System.Collections.Generic.List<System.Guid> DatafeedIds {
            get {
                return this.DatafeedIdsField;
            }
            set {
                this.DatafeedIdsField = value;
                this.RaisePropertyChanged("DatafeedIds");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<ValbeZa.Plugins.Exchanges> Exchanges {
            get {
                return this.ExchangesField;
            }
            set {
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<ValbeZa.Plugins.InstrumentType> InstrumentTypes {
            get {
                return this.InstrumentTypesField;
            }
            set {
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string NamePattern {
            get {
                return this.NamePatternField;
            }
            set {
                this.NamePatternField = value;
                this.RaisePropertyChanged("NamePattern");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ValbeZa.Servers.Instruments.ClientInstrumentsVersion InstrumentsVersion {
            get {
                return this.InstrumentsVersionField;
            }
            set {
                this.InstrumentsVersionField = value;
                this.RaisePropertyChanged("InstrumentsVersion");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
            }
            remove {
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
        }
    }
}


namespace ValbeZa.Servers.Instruments {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InstrumentsListsSearchResult", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    [System.SerializableAttribute()]
    public class InstrumentsListsSearchResult : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<ValbeZa.Servers.Instruments.InstrumentsListDesc> InstrumentsListsField;
        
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
        public System.Collections.Generic.List<ValbeZa.Servers.Instruments.InstrumentsListDesc> InstrumentsLists {
            get {
                return this.InstrumentsListsField;
            }
            set {
                this.InstrumentsListsField = value;
                this.RaisePropertyChanged("InstrumentsLists");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
            }
            remove {
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
        }
    }
}


namespace ValbeZa.Servers.Instruments {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InstrumentsList", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    [System.SerializableAttribute()]
    public class InstrumentsList : ValbeZa.Servers.Instruments.InstrumentsListDesc {
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<string> SymbolsField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int VersionField;
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Collections.Generic.List<string> Symbols {
            get {
                return this.SymbolsField;
            }
            set {
                this.SymbolsField = value;
                this.RaisePropertyChanged("Symbols");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Version {
            get {
                return this.VersionField;
            }
            set {
            }
        }
    }
}


namespace ValbeZa.Servers.Instruments {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InstrumentsListsResult", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    [System.SerializableAttribute()]
    public class InstrumentsListsResult : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<ValbeZa.Servers.Instruments.InstrumentsList> InstrumentsListsField;
        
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
        public System.Collections.Generic.List<ValbeZa.Servers.Instruments.InstrumentsList> InstrumentsLists {
            get {
                return this.InstrumentsListsField;
            }
            set {
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
            }
            remove {
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
        }
    }
}
