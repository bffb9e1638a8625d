#pragma warning disable 1591

namespace ValbeZa.Core.Srv {
    
    
    /// <summary>
    /// The serializer matches this type in XML by the contract name and namespace, not by the CLR
    /// type name, so both must equal what the other side of the service uses or the data will not
    /// round-trip.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="CommissionCollectorUploadForDate", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    internal class CommissionCollectorUploadForDate : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// NonSerialized keeps the unknown-member store out of binary [Serializable] serialization,
        /// so it travels only on the data-contract path through ExtensionData.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// OptionalField lets binary deserialization accept a stream that lacks this field. The
        /// list then stays null, so callers must handle a null Commissions as well as an empty one.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<ValbeZa.Core.Srv.CommissionCollectorUploadCommission> CommissionsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime DateField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// The setter compares by reference. Assigning a new list with the same items still raises
        /// PropertyChanged, while adding items to the list already held raises nothing.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal System.Collections.Generic.List<ValbeZa.Core.Srv.CommissionCollectorUploadCommission> Commissions {
            get {
                return this.CommissionsField;
            }
            set {
                if ((object.ReferenceEquals(this.CommissionsField, value) != true)) {
                    this.CommissionsField = value;
                    this.RaisePropertyChanged("Commissions");
                }
            }
        }
        
        /// <summary>
        /// DateTime.Equals compares ticks only. Assigning the same instant with a different Kind
        /// raises no event and leaves the old Kind stored. An absent element leaves
        /// DateTime.MinValue.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime Date {
            get {
                return this.DateField;
            }
            set {
                if ((this.DateField.Equals(value) != true)) {
                    this.DateField = value;
                    this.RaisePropertyChanged("Date");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// The handler is copied into a local before the null check. A subscriber removed on
        /// another thread between the check and the call therefore cannot cause a null invocation.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataContractAttribute(Name="CommissionCollectorUploadCommission", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    internal class CommissionCollectorUploadCommission : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double CommissionField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private ValbeZa.Core.Srv.InstrumentType InstrumentTypeField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// double.Equals treats NaN as equal to NaN and 0.0 as equal to -0.0. Setting NaN twice
        /// raises one event, and changing 0.0 to -0.0 stores nothing and raises nothing.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal double Commission {
            get {
                return this.CommissionField;
            }
            set {
                if ((this.CommissionField.Equals(value) != true)) {
                    this.CommissionField = value;
                    this.RaisePropertyChanged("Commission");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal ValbeZa.Core.Srv.InstrumentType InstrumentType {
            get {
                return this.InstrumentTypeField;
            }
            set {
                if ((this.InstrumentTypeField.Equals(value) != true)) {
                    this.InstrumentTypeField = value;
                    this.RaisePropertyChanged("InstrumentType");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

#pragma warning restore 1591
