/*
 * Declares data-contract classes exchanged with a server. ProductDesc describes a licensed product
 * by id, name, two keys, a token and a demo and a real license-request URL.
 * SendMobileNotificationParams bundles a device id and type, an expiry, notification text and a
 * notification type. Each class stores values in private fields and exposes them through internal
 * DataMember properties; a setter raises PropertyChanged only when the new value differs from the
 * held one. ProductDesc also implements ILicensedProductDesc explicitly, giving a read-only view
 * whose getters forward to its internal properties. Unrecognised XML members are kept in
 * ExtensionData across a read and write cycle.
 */
#pragma warning disable 1591

namespace ValbeZa.Core.Srv {
    using System.Runtime.Serialization;
    using System;
    
    
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ProductDesc", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    internal class ProductDesc : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged, global::ValbeZa.Plugins.TelteNor.ILicensedProductDesc {
        
        /// <summary>
        /// As in the other contracts, NonSerialized keeps unknown XML members out of binary
        /// serialization; they travel only through the data-contract path.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// Every backing field here is OptionalField. Binary deserialization of a stream missing
        /// some of them leaves those strings null and Id at zero instead of failing.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string AuthorisationKeyField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DemoLicenseRequestUrlField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EncryptionKeyField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int IdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProductTokenField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RealLicenseRequestUrlField;
        
        /// <summary>
        /// Browsable(false) hides this property from property grids. The serializer fills it with
        /// elements it cannot map to a DataMember and emits them again when writing.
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
        /// Data members without an explicit Order are serialized alphabetically, which is the order
        /// from AuthorisationKey to RealLicenseRequestUrl. Renaming a property changes both its
        /// element name and its expected position, and the reader does not map an element that
        /// arrives out of order.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string AuthorisationKey {
            get {
                return this.AuthorisationKeyField;
            }
            set {
                // Strings compare by reference here, not by content. Assigning an equal string
                // held in a different instance, such as one just read from input, replaces the
                // field and raises PropertyChanged.
                if ((object.ReferenceEquals(this.AuthorisationKeyField, value) != true)) {
                    this.AuthorisationKeyField = value;
                    this.RaisePropertyChanged("AuthorisationKey");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string DemoLicenseRequestUrl {
            get {
                return this.DemoLicenseRequestUrlField;
            }
            set {
                if ((object.ReferenceEquals(this.DemoLicenseRequestUrlField, value) != true)) {
                    this.DemoLicenseRequestUrlField = value;
                    this.RaisePropertyChanged("DemoLicenseRequestUrl");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string EncryptionKey {
            get {
                return this.EncryptionKeyField;
            }
            set {
                if ((object.ReferenceEquals(this.EncryptionKeyField, value) != true)) {
                    this.EncryptionKeyField = value;
                    this.RaisePropertyChanged("EncryptionKey");
                }
            }
        }

        /// <summary>
        /// Id uses int.Equals, so assigning 5 over 5 raises nothing. An absent element leaves 0.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal int Id {
            get {
                return this.IdField;
            }
            set {
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Name {
            get {
                return this.NameField;
            }
            set {
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ProductToken {
            get {
                return this.ProductTokenField;
            }
            set {
                if ((object.ReferenceEquals(this.ProductTokenField, value) != true)) {
                    this.ProductTokenField = value;
                    this.RaisePropertyChanged("ProductToken");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string RealLicenseRequestUrl {
            get {
                return this.RealLicenseRequestUrlField;
            }
            set {
                if ((object.ReferenceEquals(this.RealLicenseRequestUrlField, value) != true)) {
                    this.RealLicenseRequestUrlField = value;
                    this.RaisePropertyChanged("RealLicenseRequestUrl");
                }
            }
        }

        /// <summary>
        /// Every setter in this class raises this event with its own property name as the argument
        /// and this instance as the sender.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Copying the event to a local first means a handler removed concurrently after the null
        /// check cannot turn the call into a null invocation.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Forwards to the internal Id getter, so the interface sees whatever value the setter last
        /// stored. No setter is offered, so interface callers can only read.
        /// </summary>
        int global::ValbeZa.Plugins.TelteNor.ILicensedProductDesc.Id {
            get {
                return this.Id;
            }
        }

        string global::ValbeZa.Plugins.TelteNor.ILicensedProductDesc.Name {
            get {
                return this.Name;
            }
        }

        /// <summary>
        /// The key strings are returned as the same references the class holds; this getter neither
        /// copies nor transforms them.
        /// </summary>
        string global::ValbeZa.Plugins.TelteNor.ILicensedProductDesc.EncryptionKey {
            get {
                return this.EncryptionKey;
            }
        }
        
        string global::ValbeZa.Plugins.TelteNor.ILicensedProductDesc.AuthorisationKey {
            get {
                return this.AuthorisationKey;
            }
        }

        /// <summary>
        /// This getter and the one for the real URL return the stored strings as they are,
        /// including null when the member was absent from the data.
        /// </summary>
        string global::ValbeZa.Plugins.TelteNor.ILicensedProductDesc.DemoLicenseRequestUrl {
            get {
                return this.DemoLicenseRequestUrl;
            }
        }

        string global::ValbeZa.Plugins.TelteNor.ILicensedProductDesc.RealLicenseRequestUrl {
            get {
                return this.RealLicenseRequestUrl;
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataContractAttribute(Name="SendMobileNotificationParams", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    internal partial class SendMobileNotificationParams : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// SendMobileNotificationParams is partial, so other declarations can add members. Its
        /// extension store follows the same NonSerialized rule as ProductDesc.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DeviceIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private ValbeZa.Core.Srv.MobileDeviceType DeviceTypeField;
        
        /// <summary>
        /// Expiry defaults to DateTime.MinValue when not supplied. Its setter uses DateTime.Equals,
        /// which ignores Kind, so a Utc value with the same ticks as a stored Local value is not
        /// stored.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ExpiryField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NotificationField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private ValbeZa.Core.Srv.MobileNotificationType NotificationTypeField;
        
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
        internal string DeviceId {
            get {
                return this.DeviceIdField;
            }
            set {
                if ((object.ReferenceEquals(this.DeviceIdField, value) != true)) {
                    this.DeviceIdField = value;
                    this.RaisePropertyChanged("DeviceId");
                }
            }
        }
        
        /// <summary>
        /// DeviceType and NotificationType are enums compared by their underlying value, so setting
        /// the member already held raises nothing.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal ValbeZa.Core.Srv.MobileDeviceType DeviceType {
            get {
                return this.DeviceTypeField;
            }
            set {
                if ((this.DeviceTypeField.Equals(value) != true)) {
                    this.DeviceTypeField = value;
                    this.RaisePropertyChanged("DeviceType");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime Expiry {
            get {
                return this.ExpiryField;
            }
            set {
                if ((this.ExpiryField.Equals(value) != true)) {
                    this.ExpiryField = value;
                    this.RaisePropertyChanged("Expiry");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Notification {
            get {
                return this.NotificationField;
            }
            set {
                // Comparison by reference means a content-equal notification string in another
                // instance still replaces the field and fires PropertyChanged.
                if ((object.ReferenceEquals(this.NotificationField, value) != true)) {
                    this.NotificationField = value;
                    this.RaisePropertyChanged("Notification");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal ValbeZa.Core.Srv.MobileNotificationType NotificationType {
            get {
                return this.NotificationTypeField;
            }
            set {
                if ((this.NotificationTypeField.Equals(value) != true)) {
                    this.NotificationTypeField = value;
                    this.RaisePropertyChanged("NotificationType");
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
