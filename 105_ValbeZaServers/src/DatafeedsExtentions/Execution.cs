/*
 * Holds one execution record for transfer through data contract or field-based binary
 * serialization: each private field backs one public property, and the data contract serializer
 * reads and writes the properties marked as data members. Every data-member setter stores a value
 * only when it differs from the current one, then calls RaisePropertyChanged, which invokes the
 * handlers added through the PropertyChanged event. Members the reader does not recognize are kept
 * in ExtensionData and written back on the next data contract write. The contract name and
 * namespace come from the type attribute, so renaming the class leaves the wire name unchanged.
 */
namespace ValbeZa.Servers.DatafeedsExtentions
{
    [global::System.Runtime.Serialization.DataContractAttribute(Name="Execution", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels.XTB.XManager")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class Execution : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Marked NonSerialized, so field-based binary serialization drops any unknown members
        /// captured here; they survive only a data contract read followed by a data contract write.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        /// <summary>
        /// OptionalField lets binary deserialization accept a stream that lacks this field without
        /// throwing; the field then keeps its default, which for the fields below means null for
        /// strings, 0 for numbers and DateTime.MinValue for dates.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string commentField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string currencyField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int executionIdField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int executionNumberField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int executorNumberField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string groupField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string instrumentField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int loginField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double nominalField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int orderIdField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double priceField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int quoteIdField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sideField;
        /// <summary>
        /// A date missing from a data contract payload leaves this at DateTime.MinValue, since the
        /// data contract serializer does not run constructors and Timestamp is not marked as
        /// required.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime timestampField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string userLoginField;
        
        /// <summary>
        /// Read by RaisePropertyChanged; null until the first handler is added and null again once
        /// the last one is removed.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;

        /// <summary>
        /// Filled by the data contract serializer with members it cannot map to a property, and
        /// read back by it on the next write, so extra members from a newer contract pass through
        /// this object. Assigning it raises no change notification, and Browsable(false) hides it
        /// from property grids.
        /// </summary>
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
        /// String setters compare by reference, not by content: assigning a second string instance
        /// whose text matches the current one still replaces the field and raises a change for
        /// Comment, while assigning the very same instance, or null when the field is already null,
        /// does nothing.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Comment {
            get {
                return this.commentField;
            }
            set {
                if ((object.ReferenceEquals(this.commentField, value) != true)) {
                    this.commentField = value;
                    this.RaisePropertyChanged("Comment");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Currency {
            get {
                return this.currencyField;
            }
            set {
                if ((object.ReferenceEquals(this.currencyField, value) != true)) {
                    this.currencyField = value;
                    this.RaisePropertyChanged("Currency");
                }
            }
        }

        /// <summary>
        /// Value-type setters compare with Equals, so assigning 42 when ExecutionId already holds
        /// 42 neither writes the field nor raises a change; before any assignment or payload value
        /// the property reads 0.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ExecutionId {
            get {
                return this.executionIdField;
            }
            set {
                if ((this.executionIdField.Equals(value) != true)) {
                    this.executionIdField = value;
                    this.RaisePropertyChanged("ExecutionId");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ExecutionNumber {
            get {
                return this.executionNumberField;
            }
            set {
                if ((this.executionNumberField.Equals(value) != true)) {
                    this.executionNumberField = value;
                    this.RaisePropertyChanged("ExecutionNumber");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int ExecutorNumber {
            get {
                return this.executorNumberField;
            }
            set {
                if ((this.executorNumberField.Equals(value) != true)) {
                    this.executorNumberField = value;
                    this.RaisePropertyChanged("ExecutorNumber");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Group {
            get {
                return this.groupField;
            }
            set {
                if ((object.ReferenceEquals(this.groupField, value) != true)) {
                    this.groupField = value;
                    this.RaisePropertyChanged("Group");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Instrument {
            get {
                return this.instrumentField;
            }
            set {
                if ((object.ReferenceEquals(this.instrumentField, value) != true)) {
                    this.instrumentField = value;
                    this.RaisePropertyChanged("Instrument");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int Login {
            get {
                return this.loginField;
            }
            set {
                if ((this.loginField.Equals(value) != true)) {
                    this.loginField = value;
                    this.RaisePropertyChanged("Login");
                }
            }
        }

        /// <summary>
        /// double.Equals counts NaN as equal to NaN and 0.0 as equal to -0.0, so a second NaN
        /// raises no change, and assigning -0.0 over 0.0 keeps the stored 0.0 and its sign.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double Nominal {
            get {
                return this.nominalField;
            }
            set {
                if ((this.nominalField.Equals(value) != true)) {
                    this.nominalField = value;
                    this.RaisePropertyChanged("Nominal");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int OrderId {
            get {
                return this.orderIdField;
            }
            set {
                if ((this.orderIdField.Equals(value) != true)) {
                    this.orderIdField = value;
                    this.RaisePropertyChanged("OrderId");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double Price {
            get {
                return this.priceField;
            }
            set {
                if ((this.priceField.Equals(value) != true)) {
                    this.priceField = value;
                    this.RaisePropertyChanged("Price");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int QuoteId {
            get {
                return this.quoteIdField;
            }
            set {
                if ((this.quoteIdField.Equals(value) != true)) {
                    this.quoteIdField = value;
                    this.RaisePropertyChanged("QuoteId");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Side {
            get {
                return this.sideField;
            }
            set {
                if ((object.ReferenceEquals(this.sideField, value) != true)) {
                    this.sideField = value;
                    this.RaisePropertyChanged("Side");
                }
            }
        }

        /// <summary>
        /// DateTime.Equals compares ticks and ignores Kind, so assigning the same ticks with Kind
        /// Utc over a Local value keeps the old value, its Kind included, and raises no change.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime Timestamp {
            get {
                return timestampField;
            }
            set {
                if ((this.timestampField.Equals(value) != true)) {
                    this.timestampField = value;
                    this.RaisePropertyChanged("Timestamp");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UserLogin {
            get {
                return this.userLoginField;
            }
            set {
                if ((object.ReferenceEquals(this.userLoginField, value) != true)) {
                    this.userLoginField = value;
                    this.RaisePropertyChanged("UserLogin");
                }
            }
        }

        /// <summary>
        /// Subscribers are held in a private delegate field rather than a field-like event, and
        /// this field is marked NonSerialized, so binary serialization leaves the subscribers
        /// out.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            add {
                this.propertyChangedHandler += value;
            }
            [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            remove {
                this.propertyChangedHandler -= value;
            }
        }

        /// <summary>
        /// Copies the delegate to a local before the null check, so a handler removed between the
        /// check and the call cannot leave a null delegate to invoke. Handlers run synchronously on
        /// the setter's thread in the order they were added; an exception from one propagates out
        /// of the setter after the field has already changed, and later handlers are skipped.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedHandler;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
