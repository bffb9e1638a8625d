/*
 * Carries the outcome of an instrument search as a data contract whose only modeled member is a
 * list of Instrument objects. The list is exposed by reference through the Instruments property,
 * and replacing it calls RaisePropertyChanged. Elements the contract does not model are kept in
 * ExtensionData and written back when the object is serialized again.
 */
#pragma warning disable 1591

namespace ValbeZa.Servers.Instruments {
    
    
    /// <summary>
    /// Shares the data-model namespace with the other contracts here, so the XML element is matched
    /// by this Name and Namespace pair.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="InstrumentsSearchResult", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public class InstrumentsSearchResult : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// Null until it is assigned or present in a message, and never replaced with an empty
        /// list.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private global::System.Collections.Generic.List<Instrument> InstrumentsField;
        
        private global::System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;

        /// <summary>
        /// Contains the additional data of an object that is not explicitly modeled in the schema.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Filled by the data contract serializer with elements this contract does not
                // declare.
                return this.extensionDataField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the Instruments value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Collections.Generic.List<Instrument> Instruments {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                // Returns the stored list itself, so callers must handle null, and any edits they
                // make change this result directly.
                return this.InstrumentsField;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                // Stores the given reference, which may be null, and then calls
                // RaisePropertyChanged; later changes to the list contents do not run this setter.
                this.InstrumentsField = value;
                this.RaisePropertyChanged("Instruments");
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
            // A null handler makes this a no-op; otherwise the handler receives this instance and
            // the property name.
            this.propertyChangedHandler?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Objects built by the data contract serializer skip this constructor, so Instruments
        /// stays null when the message has no Instruments element.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public InstrumentsSearchResult() {
        }
    }
}

#pragma warning restore 1591
