/*
 * Holds one order's details for transfer through data contract or field-based binary
 * serialization, in the same shape as the execution record: private fields behind public
 * properties, data-member setters that store only a differing value and then call
 * RaisePropertyChanged, and ExtensionData keeping members the reader did not recognize.
 * Identifiers arrive in mixed types: OrderId and MirrorRootOrderId are int, MainOrderId is double,
 * and AccountId, PositionId and QuoteId are strings. Since no data member sets a Name, each
 * element name comes from its property name, so renaming a property changes what the serializer
 * reads and writes.
 */
namespace ValbeZa.Servers.DatafeedsExtentions
{
    [global::System.Runtime.Serialization.DataContractAttribute(Name="OrderInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels.XTB.XManager")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class OrderInfo : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Excluded from binary serialization by NonSerialized, so ExtensionData content survives
        /// only data contract round trips.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        /// <summary>
        /// OptionalField on every field below tells binary deserialization to accept streams
        /// without that field, leaving it at its default: null for strings, 0 for the int and
        /// double fields, DateTime.MinValue for the three dates.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string accountIdField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double activationPriceField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string customerCommentField;
        /// <summary>
        /// ExecutionTime, ExpiryTime and OpenTime stay at DateTime.MinValue when a payload omits
        /// them, so a zero-tick value, not null, is what marks an absent date.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime executionTimeField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime expiryTimeField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double filledNominalField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string groupField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string instrumentField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int loginField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double mainOrderIdField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double marginField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int mirrorRootOrderIdField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string nameField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double nominalField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime openTimeField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int orderIdField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string orderOriginField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string orderTypeField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string positionIdField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double priceField;
        /// <summary>
        /// QuoteId is a string here, unlike the int QuoteId of the execution record, so matching an
        /// order to an execution by quote needs a conversion between the two forms.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string quoteIdField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string sideField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double slippageField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string statusField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double stopLossPriceField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string surnameField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string systemCommentField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private double takeProfitPriceField;
        
        /// <summary>
        /// Holds the combined handlers added through PropertyChanged and is read by
        /// RaisePropertyChanged; it carries no NonSerialized attribute, so field-based binary
        /// serialization includes it with the other fields.
        /// </summary>
        private global::System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;
        
        /// <summary>
        /// Set by the data contract serializer from members it cannot match to a property and
        /// written back on the next data contract write; the setter raises no notification, and
        /// Browsable(false) keeps it out of property grids.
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
        /// Reference comparison: a new string with the same text as the current AccountId still
        /// counts as a change and raises a notification, while assigning the same instance does
        /// not.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string AccountId {
            get {
                return this.accountIdField;
            }
            set {
                if ((object.ReferenceEquals(this.accountIdField, value) != true)) {
                    this.accountIdField = value;
                    this.RaisePropertyChanged("AccountId");
                }
            }
        }

        /// <summary>
        /// double.Equals decides the change: assigning 1.25 over 1.25 is skipped, NaN over NaN is
        /// skipped because Equals treats NaN as equal to itself, and -0.0 over 0.0 is skipped,
        /// keeping the positive zero.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double ActivationPrice {
            get {
                return this.activationPriceField;
            }
            set {
                if ((this.activationPriceField.Equals(value) != true)) {
                    this.activationPriceField = value;
                    this.RaisePropertyChanged("ActivationPrice");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CustomerComment {
            get {
                return this.customerCommentField;
            }
            set {
                if ((object.ReferenceEquals(this.customerCommentField, value) != true)) {
                    this.customerCommentField = value;
                    this.RaisePropertyChanged("CustomerComment");
                }
            }
        }

        /// <summary>
        /// DateTime.Equals ignores Kind, so setting the same ticks with a different Kind, for
        /// example Utc over Unspecified, keeps the stored value and its Kind and raises nothing.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ExecutionTime {
            get {
                return executionTimeField;
            }
            set {
                if ((this.executionTimeField.Equals(value) != true)) {
                    this.executionTimeField = value;
                    this.RaisePropertyChanged("ExecutionTime");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime ExpiryTime {
            get {
                return expiryTimeField;
            }
            set {
                if ((this.expiryTimeField.Equals(value) != true)) {
                    this.expiryTimeField = value;
                    this.RaisePropertyChanged("ExpiryTime");
                }
            }
        }

        /// <summary>
        /// FilledNominal and Nominal are independent fields; no setter here checks one against the
        /// other, so a filled amount above the nominal is stored as given.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double FilledNominal {
            get {
                return this.filledNominalField;
            }
            set {
                if ((this.filledNominalField.Equals(value) != true)) {
                    this.filledNominalField = value;
                    this.RaisePropertyChanged("FilledNominal");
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
        /// MainOrderId is stored as a double while OrderId is an int; comparing the two promotes
        /// the int to double, which is exact for every int value.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double MainOrderId {
            get {
                return this.mainOrderIdField;
            }
            set {
                if ((this.mainOrderIdField.Equals(value) != true)) {
                    this.mainOrderIdField = value;
                    this.RaisePropertyChanged("MainOrderId");
                }
            }
        }

        /// <summary>
        /// Margin is stored as received; nothing here derives it from Price or Nominal.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double Margin {
            get {
                return this.marginField;
            }
            set {
                if ((this.marginField.Equals(value) != true)) {
                    this.marginField = value;
                    this.RaisePropertyChanged("Margin");
                }
            }
        }

        /// <summary>
        /// An int setter: assigning 0 to a fresh instance raises nothing, because the field already
        /// holds its default 0.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int MirrorRootOrderId {
            get {
                return this.mirrorRootOrderIdField;
            }
            set {
                if ((this.mirrorRootOrderIdField.Equals(value) != true)) {
                    this.mirrorRootOrderIdField = value;
                    this.RaisePropertyChanged("MirrorRootOrderId");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                if ((object.ReferenceEquals(this.nameField, value) != true)) {
                    this.nameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }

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

        /// <summary>
        /// ExecutionTime, ExpiryTime and OpenTime are not checked against each other, so any
        /// ordering between them is kept exactly as assigned.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime OpenTime {
            get {
                return openTimeField;
            }
            set {
                if ((this.openTimeField.Equals(value) != true)) {
                    this.openTimeField = value;
                    this.RaisePropertyChanged("OpenTime");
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
        public string OrderOrigin {
            get {
                return this.orderOriginField;
            }
            set {
                if ((object.ReferenceEquals(this.orderOriginField, value) != true)) {
                    this.orderOriginField = value;
                    this.RaisePropertyChanged("OrderOrigin");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string OrderType {
            get {
                return this.orderTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.orderTypeField, value) != true)) {
                    this.orderTypeField = value;
                    this.RaisePropertyChanged("OrderType");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PositionId {
            get {
                return this.positionIdField;
            }
            set {
                if ((object.ReferenceEquals(this.positionIdField, value) != true)) {
                    this.positionIdField = value;
                    this.RaisePropertyChanged("PositionId");
                }
            }
        }

        /// <summary>
        /// Price is separate from ActivationPrice, StopLossPrice and TakeProfitPrice; each has its
        /// own field and notification name, so updating one raises PropertyChanged only for that
        /// one.
        /// </summary>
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
        public string QuoteId {
            get {
                return this.quoteIdField;
            }
            set {
                if ((object.ReferenceEquals(this.quoteIdField, value) != true)) {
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
        /// Slippage, StopLossPrice and TakeProfitPrice have no range checks; a negative or NaN
        /// value is stored and reported like any other.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double Slippage {
            get {
                return this.slippageField;
            }
            set {
                if ((this.slippageField.Equals(value) != true)) {
                    this.slippageField = value;
                    this.RaisePropertyChanged("Slippage");
                }
            }
        }

        /// <summary>
        /// Status, OrderType, OrderOrigin and Side are free strings with no set of allowed values
        /// enforced here; any text, including empty or null, is stored as given.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Status {
            get {
                return this.statusField;
            }
            set {
                if ((object.ReferenceEquals(this.statusField, value) != true)) {
                    this.statusField = value;
                    this.RaisePropertyChanged("Status");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double StopLossPrice {
            get {
                return this.stopLossPriceField;
            }
            set {
                if ((this.stopLossPriceField.Equals(value) != true)) {
                    this.stopLossPriceField = value;
                    this.RaisePropertyChanged("StopLossPrice");
                }
            }
        }

        /// <summary>
        /// Setting Name and Surname raises two separate notifications, one per property, in the
        /// order the setters are called.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Surname {
            get {
                return this.surnameField;
            }
            set {
                if ((object.ReferenceEquals(this.surnameField, value) != true)) {
                    this.surnameField = value;
                    this.RaisePropertyChanged("Surname");
                }
            }
        }

        /// <summary>
        /// SystemComment and CustomerComment are separate strings with separate notifications;
        /// neither setter touches the other.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SystemComment {
            get {
                return this.systemCommentField;
            }
            set {
                if ((object.ReferenceEquals(this.systemCommentField, value) != true)) {
                    this.systemCommentField = value;
                    this.RaisePropertyChanged("SystemComment");
                }
            }
        }

        /// <summary>
        /// With no Order set on any data member, the data contract serializer writes them in
        /// alphabetical order of name, which matches the declaration order here, ending with
        /// TakeProfitPrice.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public double TakeProfitPrice {
            get {
                return this.takeProfitPriceField;
            }
            set {
                if ((this.takeProfitPriceField.Equals(value) != true)) {
                    this.takeProfitPriceField = value;
                    this.RaisePropertyChanged("TakeProfitPrice");
                }
            }
        }

        /// <summary>
        /// Add and remove combine and detach handlers on propertyChangedHandler; removing a handler
        /// that was never added leaves the delegate unchanged, and adding one twice makes it run
        /// twice per change.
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
        /// Takes a snapshot of the handler field before testing it for null, so a concurrent
        /// removal of the last handler cannot turn the call into a null invocation. Protected, so a
        /// derived class can raise notifications for its own properties; the name passed goes into
        /// the event arguments unchecked.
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
