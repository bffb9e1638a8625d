/*
 * Describes an instrument-mapping category as a data contract with an integer Id and a string
 * Name. Identity rests on Id alone: Equals and GetHashCode both read only IdField, while ToString
 * returns Name, so instances compare and hash by number but display by text. Elements the contract
 * does not model are kept in ExtensionData and written back when the object is serialized again.
 */
#pragma warning disable 1591

namespace ValbeZa.Servers.Instruments {
    
    
    /// <summary>
    /// The DataContract Name and Namespace set the XML element name and namespace on the wire, so
    /// changing either stops this type from matching messages that use the current contract.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="InstrumentsMappingsCategory", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class InstrumentsMappingsCategory : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// NonSerialized keeps [Serializable] formatters from writing this field; only the data
        /// contract serializer fills it, through ExtensionData.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// OptionalField lets [Serializable] formatters read older streams that lack this field,
        /// which then stays at zero.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        private global::System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string ToString() {
            // Returns the stored name as it is, so the result is null when Name was never set or
            // was missing from the message.
            return this.NameField;
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override int GetHashCode() {
            // Int32.GetHashCode returns the value itself, so Id 7 hashes to 7. Because Id has a
            // public setter, changing it while the object is a key in a dictionary or hash set
            // leaves the object filed under its old hash.
            return this.IdField.GetHashCode();
        }

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool Equals(object obj) {
            // Two categories with Id 5 and names "A" and "B" compare equal, because Name is not
            // checked; null or an object of any other type gives false.
            return obj is InstrumentsMappingsCategory other && other.IdField == this.IdField;
        }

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
        /// Gets or sets the Id value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Id {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.IdField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.IdField = value;
                // The data contract serializer writes DataMember properties through their setters,
                // so this call also runs while a message is being deserialized.
                this.RaisePropertyChanged("Id");
            }
        }
        
        /// <summary>
        /// Gets or sets the Name value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                return this.NameField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.NameField = value;
                this.RaisePropertyChanged("Name");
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
            // The null-conditional call does nothing when no handler is stored; otherwise it
            // passes this instance and the given property name.
            this.propertyChangedHandler?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The data contract serializer creates instances without running this constructor, so any
        /// setup added here would not happen for deserialized objects.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InstrumentsMappingsCategory() {
        }
    }
}

#pragma warning restore 1591
