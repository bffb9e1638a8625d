/*
 * Holds a page position and a page size as two integer members of a data contract. Both setters
 * store the value unchanged and then call RaisePropertyChanged with the property name. Search
 * parameters hold a Paging object by reference, so changes made through this object are seen by
 * whichever search-parameter instance holds it.
 */
#pragma warning disable 1591

namespace ValbeZa.Servers.Instruments {
    
    
    /// <summary>
    /// The data contract Name and Namespace tie this type to the same data-model schema as the
    /// search types, and changing either breaks matching on the wire.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="Paging", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class Paging : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// NonSerialized keeps binary formatters away from this field; the data contract serializer
        /// uses ExtensionData instead.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// OptionalField lets older [Serializable] streams without this field deserialize, leaving
        /// it at zero.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PageIndexField;
        
        /// <summary>
        /// Defaults to zero when the member is missing, because int has no null state here.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PageSizeField;
        
        private global::System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;

        /// <summary>
        /// Contains the additional data of an object that is not explicitly modeled in the schema.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.extensionDataField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the PageIndex value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int PageIndex {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Returns the stored value as it is; nothing shown here defines whether counting
                // starts at zero or at one.
                return this.PageIndexField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // Any int is accepted, including negative values, with no range check or clamping.
                this.PageIndexField = value;
                this.RaisePropertyChanged("PageIndex");
            }
        }
        
        /// <summary>
        /// Gets or sets the PageSize value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int PageSize {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Returns the stored size, which is zero if it was never set or was missing from
                // the message.
                return this.PageSizeField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // Zero and negative sizes are stored unchanged; the setter only stores the value
                // and then calls RaisePropertyChanged.
                this.PageSizeField = value;
                this.RaisePropertyChanged("PageSize");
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
        
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void RaisePropertyChanged(string propertyName) {
            // Invokes the stored handler, if any, with this instance and the property name; when
            // none is stored nothing happens.
            this.propertyChangedHandler?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The data contract serializer does not call this constructor, so both fields start at
        /// zero for deserialized objects with missing members.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Paging() {
        }
    }
}

#pragma warning restore 1591
