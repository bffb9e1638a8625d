/*
 * Declares the data contracts for subscriptions. The base Subscription has no data members of its
 * own, EconobSubscription adds a list of averaging periods, and EconobSubscriptionAvgPeriod holds
 * one period made of a news classification filter, an integer Period and a sentiment type. The
 * KnownType attribute on the base lets the serializer read or write an EconobSubscription wherever
 * a Subscription is declared. Setters store a value and raise PropertyChanged only when it
 * changed, and EconobSubscription reuses the base's event and protected RaisePropertyChanged.
 * EconobSubscriptionAvgPeriod overrides Equals to compare field values.
 */
#pragma warning disable 1591

namespace ValbeZa.Core.Srv {
    
    
    /// <summary>
    /// The namespace literal is split in two but joined at compile time into one constant; the
    /// joined text is what must match the contract.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(Name="Subscription", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels.Sub" +
        "scriptions")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ValbeZa.Core.Srv.EconobSubscription))]
    internal class Subscription : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Derived classes share this single extension store, so unknown members of an
        /// EconobSubscription are preserved here too.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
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
        /// EconobSubscription raises through this same event, so a handler attached through a
        /// Subscription reference also receives AvgPeriods changes.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataContractAttribute(Name="EconobSubscription", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels.Sub" +
        "scriptions")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    internal class EconobSubscription : ValbeZa.Core.Srv.Subscription {
        
        /// <summary>
        /// Base data members serialize before derived ones, and Subscription has none, so
        /// AvgPeriods is the only element. Absent data leaves the list null.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Collections.Generic.List<ValbeZa.Core.Srv.EconobSubscriptionAvgPeriod> AvgPeriodsField;
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal System.Collections.Generic.List<ValbeZa.Core.Srv.EconobSubscriptionAvgPeriod> AvgPeriods {
            get {
                return this.AvgPeriodsField;
            }
            set {
                // Reference comparison means a new list with equal contents still raises the
                // event, while editing the held list raises none.
                if ((object.ReferenceEquals(this.AvgPeriodsField, value) != true)) {
                    this.AvgPeriodsField = value;
                    this.RaisePropertyChanged("AvgPeriods");
                }
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataContractAttribute(Name="EconobSubscriptionAvgPeriod", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels.Sub" +
        "scriptions")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    internal partial class EconobSubscriptionAvgPeriod : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// The setter for this filter compares by reference, but Equals compares it through
        /// object.Equals, so two distinct filter objects can count as equal periods while still
        /// both triggering PropertyChanged on assignment.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private ValbeZa.Core.Srv.EconobNewsClassificationFilter NewsClassificationField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PeriodField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private ValbeZa.Core.Srv.EconobSentimentType TypeField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal ValbeZa.Core.Srv.EconobNewsClassificationFilter NewsClassification {
            get {
                return this.NewsClassificationField;
            }
            set {
                if ((object.ReferenceEquals(this.NewsClassificationField, value) != true)) {
                    this.NewsClassificationField = value;
                    this.RaisePropertyChanged("NewsClassification");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal int Period {
            get {
                return this.PeriodField;
            }
            set {
                // int.Equals means re-assigning the same Period, say 30 over 30, stores nothing
                // and raises nothing.
                if ((this.PeriodField.Equals(value) != true)) {
                    this.PeriodField = value;
                    this.RaisePropertyChanged("Period");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal ValbeZa.Core.Srv.EconobSentimentType Type {
            get {
                return this.TypeField;
            }
            set {
                // The sentiment type is an enum compared by value, so only a different member is
                // stored and announced.
                if ((this.TypeField.Equals(value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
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
        
        public override string ToString() {
            return null;
        }
        
        /// <summary>
        /// Two periods are equal when the argument is an EconobSubscriptionAvgPeriod and
        /// NewsClassification, Period, TicksOffset and Type all match. NewsClassification goes
        /// through object.Equals, so two nulls match. A null or differently typed argument yields
        /// false.
        /// </summary>
        public override bool Equals(object obj) {
            ValbeZa.Core.Srv.EconobSubscriptionAvgPeriod other = obj as ValbeZa.Core.Srv.EconobSubscriptionAvgPeriod;
            return ((other != null)
                        && object.Equals(this.NewsClassificationField, other.NewsClassificationField)
                        && (this.PeriodField == other.PeriodField)
                        && (this.TicksOffset == other.TicksOffset)
                        && this.TypeField.Equals(other.TypeField));
        }
        
        public override int GetHashCode() {
            return default(int);
        }
    }
}

#pragma warning restore 1591
