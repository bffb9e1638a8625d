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
    internal class User : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged, ValbeZa.Plugins.TelteNor.IUser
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
                return null;
            }
            set
            {
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string DisplayName
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal long Id
        {
            get
            {
                return 0L;
            }
            set
            {
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
        }

        public override bool Equals(object obj)
        {
            return true;
        }

        public override int GetHashCode()
        {
            return 0;
        }

        public override string ToString()
        {
            return null;
        }

        long ValbeZa.Plugins.TelteNor.IUser.Id
        {
            get
            {
                return 0;
            }
        }

        string ValbeZa.Plugins.TelteNor.IUser.DisplayName
        {
            get
            {
                return null;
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
                return null;
            }
            set
            {
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Email
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime LastLoginDt
        {
            get
            {
                return LastLoginDtField;
            }
            set
            {
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime OrderDate
        {
            get
            {
                return OrderDateField;
            }
            set
            {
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
                return null;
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
                return null;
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
                return extensionDataField;
            }
            set
            {
                extensionDataField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal ServiceErrorInfoType ErrType
        {
            get
            {
                return ErrTypeField;
            }
            set
            {
                ErrTypeField = value;
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string Message
        {
            get
            {
                return MessageField;
            }
            set
            {
                MessageField = value;
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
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
                return null;
            }
            set
            {
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string ClientLanguage
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal System.Version ClientVersion
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal string IpAddress
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal bool IsFirstCallFromAppStart
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal OsCommandsSet OsCommandsSet
        {
            get
            {
                return OsCommandsSetField;
            }
            set
            {
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal OsType OsType
        {
            get
            {
                return OsTypeField;
            }
            set
            {
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal System.Version OsVersion
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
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
                return null;
            }
            set
            {
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal int Major
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        internal int Minor
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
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
    internal class Event : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged
    {

        [NonSerialized]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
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
                return null;
            }
            set
            {
            }
        }
    }

    #endregion
}
