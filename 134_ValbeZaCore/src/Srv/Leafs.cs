using System;
using System.ComponentModel;
using System.ServiceModel;

namespace ValbeZa.Core.Srv
{
    #region User Model

    /// <summary>
    /// Represents user model 
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "User", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(UserEx))]
    internal partial class User : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged, ValbeZa.Plugins.TelteNor.IUser
    {

        [NonSerialized]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DisplayNameField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private long IdField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string DisplayName
        {
            get
            {
                return this.DisplayNameField;
            }
            set
            {
                this.DisplayNameField = value;
                this.RaisePropertyChanged("DisplayName");
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal long Id
        {
            get
            {
                return this.IdField;
            }
            set
            {
                this.IdField = value;
                this.RaisePropertyChanged("Id");
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public override bool Equals(object obj)
        {
            var user = obj as User;
            return user != null && user.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public override string ToString()
        {
            return DisplayName;
        }

        long ValbeZa.Plugins.TelteNor.IUser.Id
        {
            get
            {
                return Id;
            }
        }

        string ValbeZa.Plugins.TelteNor.IUser.DisplayName
        {
            get
            {
                return DisplayName;
            }
        }
    }
  

    /// <summary>
    /// Represents user extended model 
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "UserEx", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    internal class UserEx : User, ValbeZa.Plugins.TelteNor.IUserEx
    {

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ActivationKeyField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EmailField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime LastLoginDtField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime OrderDateField;

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ActivationKey
        {
            get
            {
                return this.ActivationKeyField;
            }
            set
            {
                this.ActivationKeyField = value;
                this.RaisePropertyChanged("ActivationKey");
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Email
        {
            get
            {
                return this.EmailField;
            }
            set
            {
                this.EmailField = value;
                this.RaisePropertyChanged("Email");
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime LastLoginDt
        {
            get
            {
                return this.LastLoginDtField;
            }
            set
            {
                this.LastLoginDtField = value;
                this.RaisePropertyChanged("LastLoginDt");
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime OrderDate
        {
            get
            {
                return this.OrderDateField;
            }
            set
            {
                this.OrderDateField = value;
                this.RaisePropertyChanged("OrderDate");
            }
        }

        public bool IsDemo
        {
            get
            {
                return true;
            }
        }

        string ValbeZa.Plugins.TelteNor.IUserEx.ActivationKey
        {
            get
            {
                return ActivationKey;
            }
        }

        System.DateTime ValbeZa.Plugins.TelteNor.IUserEx.OrderDate
        {
            get
            {
                return OrderDate;
            }
        }

        string ValbeZa.Plugins.TelteNor.IUserEx.Email
        {
            get
            {
                return Email;
            }
        }

        System.DateTime ValbeZa.Plugins.TelteNor.IUserEx.LastLoginDt
        {
            get
            {
                return LastLoginDt;
            }
        }
    }

    #endregion

    #region ServiceErrorInfo Model

    /// <summary>
    /// Represents service error info model
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "ServiceErrorInfo", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    internal class ServiceErrorInfo : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [NonSerialized]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private ServiceErrorInfoType ErrTypeField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string MessageField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal ServiceErrorInfoType ErrType
        {
            get
            {
                return this.ErrTypeField;
            }
            set
            {
                this.ErrTypeField = value;
                this.RaisePropertyChanged("ErrType");
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Message
        {
            get
            {
                return this.MessageField;
            }
            set
            {
                this.MessageField = value;
                this.RaisePropertyChanged("Message");
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }

    #endregion

    #region SessionStatisticInformation Model

    /// <summary>
    /// Represents session statistic info model 
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "SessionStatisticInformation", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    internal class SessionStatisticInformation : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [NonSerialized]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClientLanguageField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Version ClientVersionField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IpAddressField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool IsFirstCallFromAppStartField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private OsCommandsSet OsCommandsSetField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private OsType OsTypeField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.Version OsVersionField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ClientLanguage
        {
            get
            {
                return this.ClientLanguageField;
            }
            set
            {
                this.ClientLanguageField = value;
                this.RaisePropertyChanged("ClientLanguage");
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal System.Version ClientVersion
        {
            get
            {
                return this.ClientVersionField;
            }
            set
            {
                this.ClientVersionField = value;
                this.RaisePropertyChanged("ClientVersion");
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string IpAddress
        {
            get
            {
                return this.IpAddressField;
            }
            set
            {
                this.IpAddressField = value;
                this.RaisePropertyChanged("IpAddress");
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal bool IsFirstCallFromAppStart
        {
            get
            {
                return this.IsFirstCallFromAppStartField;
            }
            set
            {
                this.IsFirstCallFromAppStartField = value;
                this.RaisePropertyChanged("IsFirstCallFromAppStart");
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal OsCommandsSet OsCommandsSet
        {
            get
            {
                return this.OsCommandsSetField;
            }
            set
            {
                this.OsCommandsSetField = value;
                this.RaisePropertyChanged("OsCommandsSet");
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal OsType OsType
        {
            get
            {
                return this.OsTypeField;
            }
            set
            {
                this.OsTypeField = value;
                this.RaisePropertyChanged("OsType");
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal System.Version OsVersion
        {
            get
            {
                return this.OsVersionField;
            }
            set
            {
                this.OsVersionField = value;
                this.RaisePropertyChanged("OsVersion");
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }

    #endregion

    #region ServerVersion Model

    /// <summary>
    /// Represents server version model 
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "ServerVersion", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    internal class ServerVersion : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [NonSerialized]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MajorField;

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int MinorField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal int Major
        {
            get
            {
                return this.MajorField;
            }
            set
            {
                this.MajorField = value;
                this.RaisePropertyChanged("Major");
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal int Minor
        {
            get
            {
                return this.MinorField;
            }
            set
            {
                this.MinorField = value;
                this.RaisePropertyChanged("Minor");
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
    #endregion

    #region Event Model

    /// <summary>
    /// Base event class
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "Event", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels", IsReference = true)]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MessageEvent))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(DisconnectEvent))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ValbeZaMessage))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(MessageHistoryEvent))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(LoginFailurEvent))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(SubscriptedEvent))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(EconobSentimentsSubscriptedEvent))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(EconobSentimentsAvgEvent))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(ValbeZaMessage4Request))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(EconobSentimentsResponse))]
    internal partial class Event : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [NonSerialized]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return this.extensionDataField;
            }
            set
            {
                this.extensionDataField = value;
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }

    /// <summary>
    /// Represents a login failure event
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name = "LoginFailurEvent", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels", IsReference = true)]
    internal class LoginFailurEvent : Event
    {

        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private ServiceErrorInfo ErrorField;

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal ServiceErrorInfo Error
        {
            get
            {
                return this.ErrorField;
            }
            set
            {
                this.ErrorField = value;
                this.RaisePropertyChanged("Error");
            }
        }
    }

    #endregion
}
