namespace ValbeZa.Servers.Instruments {
    using System.Runtime.Serialization;
    using System;
    using System.ComponentModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Serializable()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Instrument", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    public class Instrument : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SymbolField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ISINField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ValbeZa.Plugins.Currencies CurrencyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double PointValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double TickSizeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsTickSizeFixedField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<double> PriceScaleTickSizeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ValbeZa.Plugins.InstrumentType InstrumentTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ValbeZa.Plugins.Exchanges ExchangeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double MarginField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MainSectorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DetailSectorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool EtfField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<ValbeZa.Plugins.InstrumentExpiryMode> ExpiryModeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<System.DateTime> ExpiryField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> HistoricalLayersField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> DefaultOrderSizeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ValbeZa.Servers.Instruments.InstrumentTradingHours TradingHoursField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Nullable<int> PriceMagnifierField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CommentField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private ValbeZa.Servers.Instruments.InstrumentExtra ExtraField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<ValbeZa.Servers.Instruments.InstrumentMapping> MappingsField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int VersionField;
        
        private System.ComponentModel.PropertyChangedEventHandler propertyChangedField;
        
        public Instrument() {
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
        public int Id {
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
                this.RaisePropertyChanged("Id");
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
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string ISIN {
            get {
                return this.ISINField;
            }
            set {
                this.ISINField = value;
                this.RaisePropertyChanged("ISIN");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
                this.RaisePropertyChanged("Name");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public ValbeZa.Plugins.Currencies Currency {
            get {
                return CurrencyField;
            }
            set {
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public double PointValue {
            get {
                return this.PointValueField;
            }
            set {
                this.PointValueField = value;
                this.RaisePropertyChanged("PointValue");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public double TickSize {
            get {
                return this.TickSizeField;
            }
            set {
                this.TickSizeField = value;
                this.RaisePropertyChanged("TickSize");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public bool IsTickSizeFixed {
            get {
                return true;
            }
            set {
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public System.Nullable<double> PriceScaleTickSize {
            get {
                return this.PriceScaleTickSizeField;
            }
            set {
                this.PriceScaleTickSizeField = value;
                this.RaisePropertyChanged("PriceScaleTickSize");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public ValbeZa.Plugins.InstrumentType InstrumentType {
            get {
                return InstrumentTypeField;
            }
            set {
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public ValbeZa.Plugins.Exchanges Exchange {
            get {
                return ExchangeField;
            }
            set {
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=11)]
        public double Margin {
            get {
                return this.MarginField;
            }
            set {
                this.MarginField = value;
                this.RaisePropertyChanged("Margin");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=12)]
        public string MainSector {
            get {
                return this.MainSectorField;
            }
            set {
                this.MainSectorField = value;
                this.RaisePropertyChanged("MainSector");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=13)]
        public string DetailSector {
            get {
                return this.DetailSectorField;
            }
            set {
                this.DetailSectorField = value;
                this.RaisePropertyChanged("DetailSector");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public bool Etf {
            get {
                return true;
            }
            set {
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=15)]
        public System.Nullable<ValbeZa.Plugins.InstrumentExpiryMode> ExpiryMode {
            get {
                return this.ExpiryModeField;
            }
            set {
                this.ExpiryModeField = value;
                this.RaisePropertyChanged("ExpiryMode");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public System.Nullable<System.DateTime> Expiry {
            get {
                return this.ExpiryField;
            }
            set {
                this.ExpiryField = value;
                this.RaisePropertyChanged("Expiry");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public System.Nullable<int> HistoricalLayers {
            get {
                return this.HistoricalLayersField;
            }
            set {
                this.HistoricalLayersField = value;
                this.RaisePropertyChanged("HistoricalLayers");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public System.Nullable<int> DefaultOrderSize {
            get {
                return this.DefaultOrderSizeField;
            }
            set {
                this.DefaultOrderSizeField = value;
                this.RaisePropertyChanged("DefaultOrderSize");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=19)]
        public ValbeZa.Servers.Instruments.InstrumentTradingHours TradingHours {
            get {
                return this.TradingHoursField;
            }
            set {
                this.TradingHoursField = value;
                this.RaisePropertyChanged("TradingHours");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=20)]
        public System.Nullable<int> PriceMagnifier {
            get {
                return this.PriceMagnifierField;
            }
            set {
                this.PriceMagnifierField = value;
                this.RaisePropertyChanged("PriceMagnifier");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=21)]
        public string Comment {
            get {
                return this.CommentField;
            }
            set {
                this.CommentField = value;
                this.RaisePropertyChanged("Comment");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=22)]
        public ValbeZa.Servers.Instruments.InstrumentExtra Extra {
            get {
                return this.ExtraField;
            }
            set {
                this.ExtraField = value;
                this.RaisePropertyChanged("Extra");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=23)]
        public System.Collections.Generic.List<ValbeZa.Servers.Instruments.InstrumentMapping> Mappings {
            get {
                return this.MappingsField;
            }
            set {
                this.MappingsField = value;
                this.RaisePropertyChanged("Mappings");
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=24)]
        public int Version {
            get {
                return this.VersionField;
            }
            set {
                this.VersionField = value;
                this.RaisePropertyChanged("Version");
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
