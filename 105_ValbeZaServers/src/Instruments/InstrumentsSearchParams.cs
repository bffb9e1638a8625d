/*
 * Holds the criteria of an instrument search as a data contract: currency, datafeed, exchange,
 * instrument id and type, a client version, a symbol list, a text pattern, paging and a cache
 * flag. Most scalar criteria are nullable, which keeps an unset value apart from zero, false or an
 * empty Guid in the message. Most setters store the value and then call RaisePropertyChanged with
 * the property name. Paging, Symbols and InstrumentsVersion hold references to the objects they
 * are given. Elements the contract does not model are kept in ExtensionData, so they survive a
 * read and a later write.
 */
#pragma warning disable 1591

namespace ValbeZa.Servers.Instruments {
    
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these accessors instead of into them.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="InstrumentsSearchParams", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    [global::System.SerializableAttribute()]
    public class InstrumentsSearchParams : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Excluded from [Serializable] formatters; the data contract serializer reaches it through
        /// the ExtensionData property.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// A nullable enum: if the element is missing from the message the field stays null, which
        /// differs from any defined Currencies value.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private global::System.Nullable<global::ValbeZa.Plugins.Currencies> CurrencyField;
        
        /// <summary>
        /// Null and Guid.Empty are different values here, so code that reads DatafeedId has to
        /// handle both.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private global::System.Nullable<global::System.Guid> DatafeedIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private global::System.Nullable<global::ValbeZa.Plugins.Exchanges> ExchangeField;
        
        /// <summary>
        /// Has three states, null, false and true, and a missing element leaves it null instead of
        /// false.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private global::System.Nullable<bool> IgnoreCacheField;
        
        /// <summary>
        /// A reference to a separate contract object, null unless it is set or present in the
        /// message.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private ClientInstrumentsVersion InstrumentsVersionField;
        
        /// <summary>
        /// Nullable long, so a search can carry no instrument id at all instead of a zero id.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private global::System.Nullable<long> InstrumentIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private global::System.Nullable<global::ValbeZa.Plugins.InstrumentType> InstrumentTypeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private InstrumentsSearchParamsMappingDeliveryMode MappingDeliveryModeField;
        
        /// <summary>
        /// Holds whatever Paging object is assigned, and a message without a Paging element leaves
        /// it null.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private Paging PagingField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private InstrumentsSearchParamsPatterContext SearchPatterContextField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SearchPatternField;
        
        /// <summary>
        /// The list is stored by reference and starts as null, not as an empty list.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private global::System.Collections.Generic.List<string> SymbolsField;
        
        private global::System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;

        /// <summary>
        /// Contains the additional data of an object that is not explicitly modeled in the schema.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            // The NoInlining attribute keeps the JIT from inlining these accessors, so each one
            // remains a separate call in stack traces and profiles.
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.extensionDataField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // The serializer assigns unmodeled content here during deserialization and reads
                // it back when writing.
                this.extensionDataField = value;
            }
        }

        /// <summary>
        /// Gets or sets the Currency value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::ValbeZa.Plugins.Currencies> Currency {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.CurrencyField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // The value is stored before the notification, so a handler that reads Currency
                // sees the new value.
                this.CurrencyField = value;
                this.RaisePropertyChanged("Currency");
            }
        }

        /// <summary>
        /// Gets or sets the DatafeedId value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Guid> DatafeedId {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.DatafeedIdField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // Any Guid or null is accepted without checks.
                this.DatafeedIdField = value;
                this.RaisePropertyChanged("DatafeedId");
            }
        }
        
        /// <summary>
        /// Gets or sets the Exchange value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::ValbeZa.Plugins.Exchanges> Exchange {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.ExchangeField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // A value outside the defined Exchanges members is stored as it is, because enums
                // in C# accept any value of their underlying type.
                this.ExchangeField = value;
                this.RaisePropertyChanged("Exchange");
            }
        }
        
        /// <summary>
        /// Gets or sets the IgnoreCache value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<bool> IgnoreCache {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.IgnoreCacheField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // Setting the same value again still calls RaisePropertyChanged, since the setter
                // does not compare old and new values.
                this.IgnoreCacheField = value;
                this.RaisePropertyChanged("IgnoreCache");
            }
        }
        
        /// <summary>
        /// Gets or sets the InstrumentsVersion value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ClientInstrumentsVersion InstrumentsVersion {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.InstrumentsVersionField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // The reference is stored, so later changes made through that
                // ClientInstrumentsVersion object are seen here and do not pass through this
                // setter.
                this.InstrumentsVersionField = value;
                this.RaisePropertyChanged("InstrumentsVersion");
            }
        }
        
        /// <summary>
        /// Gets or sets the InstrumentId value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<long> InstrumentId {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.InstrumentIdField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // Accepts any long, including zero and negative values, without range checks.
                this.InstrumentIdField = value;
                this.RaisePropertyChanged("InstrumentId");
            }
        }
        
        /// <summary>
        /// Gets or sets the InstrumentType value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::ValbeZa.Plugins.InstrumentType> InstrumentType {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.InstrumentTypeField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // As with Exchange, any value of the enum's underlying type is stored without
                // validation.
                this.InstrumentTypeField = value;
                this.RaisePropertyChanged("InstrumentType");
            }
        }

        /// <summary>
        /// Gets or sets the MappingDeliveryMode value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public InstrumentsSearchParamsMappingDeliveryMode MappingDeliveryMode {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.MappingDeliveryModeField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
            }
        }
        
        /// <summary>
        /// Gets or sets the Paging value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public Paging Paging {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.PagingField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // Stores the Paging reference; later changes to that object's PageIndex or
                // PageSize go through Paging's own setters and not this one.
                this.PagingField = value;
                this.RaisePropertyChanged("Paging");
            }
        }

        /// <summary>
        /// Gets or sets the SearchPatterContext value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public InstrumentsSearchParamsPatterContext SearchPatterContext {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.SearchPatterContextField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
            }
        }

        /// <summary>
        /// Gets or sets the SearchPattern value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SearchPattern {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Returns the pattern exactly as set; nothing trims it or replaces null with an
                // empty string.
                return this.SearchPatternField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // Null, empty and whitespace strings are all stored unchanged.
                this.SearchPatternField = value;
                this.RaisePropertyChanged("SearchPattern");
            }
        }
        
        /// <summary>
        /// Gets or sets the Symbols value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Collections.Generic.List<string> Symbols {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Callers get the stored list itself, so adding to or removing from it changes
                // this object's state without calling the setter.
                return this.SymbolsField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // Only assigning a whole new list reaches RaisePropertyChanged; edits made through
                // Add or Remove do not.
                this.SymbolsField = value;
                this.RaisePropertyChanged("Symbols");
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add {
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove {
            }
        }

        /// <summary>
        /// All fields keep their defaults: nullable criteria and reference members are null,
        /// including Symbols and Paging.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InstrumentsSearchParams() {
        }
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void RaisePropertyChanged(string propertyName) {
            // Does nothing when no handler is stored; otherwise it passes this instance and the
            // property name given by the setter.
            this.propertyChangedHandler?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}

#pragma warning restore 1591
