/*
 * Carries the email and two name parts of a demo credentials request through data contract or
 * field-based binary serialization, in the same shape as the other records: fields behind
 * properties, setters that store a differing value and then call RaisePropertyChanged, and
 * ExtensionData keeping unrecognized members for the next write.
 */
namespace ValbeZa.Servers.DatafeedsExtentions
{
    [global::System.Runtime.Serialization.DataContractAttribute(Name="QuareviaDemoCredentialsRequest", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels.QUAREVIA")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public partial class QuareviaDemoCredentialsRequest : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// NonSerialized, so only data contract round trips keep what ExtensionData captured.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        /// <summary>
        /// All three string fields are optional for binary deserialization and default to null when
        /// absent; a payload without Email leaves it null, not empty.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string emailField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string firstNameField;
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string secondNameField;

        /// <summary>
        /// Holds the handlers added through PropertyChanged; it carries no NonSerialized attribute,
        /// so field-based binary serialization includes it.
        /// </summary>
        private global::System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;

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
        /// No format check is made on Email; any string, empty or null, is stored, and a new
        /// instance with the same text still raises a change because the comparison is by
        /// reference.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Email {
            get {
                return this.emailField;
            }
            set {
                if ((object.ReferenceEquals(this.emailField, value) != true)) {
                    this.emailField = value;
                    this.RaisePropertyChanged("Email");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FirstName {
            get {
                return this.firstNameField;
            }
            set {
                if ((object.ReferenceEquals(this.firstNameField, value) != true)) {
                    this.firstNameField = value;
                    this.RaisePropertyChanged("FirstName");
                }
            }
        }

        /// <summary>
        /// FirstName and SecondName raise separate notifications, so setting both yields two
        /// PropertyChanged calls.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SecondName {
            get {
                return this.secondNameField;
            }
            set {
                if ((object.ReferenceEquals(this.secondNameField, value) != true)) {
                    this.secondNameField = value;
                    this.RaisePropertyChanged("SecondName");
                }
            }
        }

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
        /// Snapshots the handler before the null test, so removing the last handler on another
        /// thread cannot lead to invoking null; handlers run synchronously inside the setter.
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
