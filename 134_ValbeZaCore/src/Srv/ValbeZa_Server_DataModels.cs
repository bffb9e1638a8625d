namespace ValbeZa.Core.Srv
{
    using System.Runtime.Serialization;
    using System;
    

    /// <summary>
    /// http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="DisconnectReason", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    internal enum DisconnectReason : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Logout = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServerShutdown = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AlreadyConnected = 3,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AuthenticationProblem = 4,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IdleTimeout = 5,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidAddressesConfiguration = 6,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InternalServerError = 7,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RecoverableError = 8,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ProtectedApplicationNotFoundAsParent = 9,
    }
    
    /// <summary>
    /// http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="Language", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    internal enum Language : byte {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        English = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        German = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Spanish = 3,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        French = 4,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Italian = 5,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Greek = 6,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Russian = 7,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Ukrainian = 8,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Chinese = 9,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Japanese = 10,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Hindi = 11,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="EventType", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    internal enum EventType : byte {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        System = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Notify = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserJoined = 3,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserLeave = 4,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ChatMessage = 5,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AlroniaOrders = 6,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AlroniaSetup = 7,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserBanned = 8,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ServiceErrorInfoType", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    internal enum ServiceErrorInfoType : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IncorectLoginInfomation = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotLogined = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AccessDenied = 3,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmptyString = 4,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EmptyList = 5,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotSupport = 6,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotConnected = 7,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DatabaseFault = 8,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InternalError = 9,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServiceArgumentIncorrect = 10,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ActivationKeyDoesNotExists = 11,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BadRequest = 12,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ValbeZaMessageType", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    internal enum ValbeZaMessageType : byte {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Activation = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Message = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MessageRemoved = 3,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Shutdown = 4,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Chart = 5,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Watchlist = 6,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Portfolio = 7,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Generic = 8,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Invalid = 9,
    }
    
    /// <summary>
    /// http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="DatafeedAccountType", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    internal enum DatafeedAccountType : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Real = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Demo = 2,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="LogLevel", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    internal enum LogLevel : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Info = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Debug = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Trace = 3,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Fatal = 4,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="LogLevelEx", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    internal enum LogLevelEx : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Info = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Warning = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Message = 3,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Alert = 4,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AlertLog = 5,
    }
    
    /// <summary>
    /// http://schemas.datacontract.org/2004/07/ValbeZa.Plugins
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="InstrumentType", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Plugins")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    internal enum InstrumentType : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Future = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Stock = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Index = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Currency = 3,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Option = 4,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        CFD = 5,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 99,
    }
    
    /// <summary>
    /// http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels.Econob
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="EconobSentimentType", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels.Econob")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    internal enum EconobSentimentType : short {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BusinessSentimentRefined = 446,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AnalystRatingPatterns = 888,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TradingEventPatterns = 890,
    }
    
    /// <summary>
    /// http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="MobileNotificationType", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    internal enum MobileNotificationType : short {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Test = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Signal = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Execution = 3,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PriceAlert = 4,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TimeAlert = 5,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        IndicatorAlert = 6,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConnectionStatus = 7,
    }
    
    /// <summary>
    /// http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="MobileDeviceType", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    internal enum MobileDeviceType : byte {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Android = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        iOS = 2,
    }
    
    /// <summary>
    /// http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="OsCommandsSet", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    internal enum OsCommandsSet : byte {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        X32 = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        X64 = 1,
    }
    
    /// <summary>
    /// http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Name="OsType", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    internal enum OsType : byte {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Windows = 0,
    }
}
