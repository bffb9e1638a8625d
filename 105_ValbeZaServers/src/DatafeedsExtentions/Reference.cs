#pragma warning disable 1591

namespace ValbeZa.Servers.DatafeedsExtentions {
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="DatafeedsExtentions.ValbeZaDatafeedsExtentionsService", SessionMode=System.ServiceModel.SessionMode.NotAllowed)]
    public interface ValbeZaDatafeedsExtentionsService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValbeZaDatafeedsExtentionsService/GetAvailableDatafeeds", ReplyAction="http://tempuri.org/ValbeZaDatafeedsExtentionsService/GetAvailableDatafeeds" +
            "Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValbeZa.Servers.DatafeedsExtentions.ServiceErrorInfo), Action="http://tempuri.org/ValbeZaDatafeedsExtentionsService/GetAvailableDatafeedsServiceErro" +
            "rInfoFault", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        System.Collections.Generic.List<ValbeZa.Servers.DatafeedsExtentions.DatafeedDesc> GetAvailableDatafeeds(string applicationToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValbeZaDatafeedsExtentionsService/GetAvailableDatafeeds", ReplyAction="http://tempuri.org/ValbeZaDatafeedsExtentionsService/GetAvailableDatafeeds" +
            "Response")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ValbeZa.Servers.DatafeedsExtentions.DatafeedDesc>> GetAvailableDatafeedsAsync(string applicationToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValbeZaDatafeedsExtentionsService/GetXOpenHubTradingHistData", ReplyAction="http://tempuri.org/ValbeZaDatafeedsExtentionsService/GetXOpenHubTradingHist" +
            "DataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValbeZa.Servers.DatafeedsExtentions.ServiceErrorInfo), Action="http://tempuri.org/ValbeZaDatafeedsExtentionsService/GetXOpenHubTradingHistDataServic" +
            "eErrorInfoFault", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        ValbeZa.Servers.DatafeedsExtentions.XOpenHubTradingHistData GetXOpenHubTradingHistData(string applicationToken, ValbeZa.Servers.DatafeedsExtentions.XOpenHubTradingHistParams requestParams);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValbeZaDatafeedsExtentionsService/GetXOpenHubTradingHistData", ReplyAction="http://tempuri.org/ValbeZaDatafeedsExtentionsService/GetXOpenHubTradingHist" +
            "DataResponse")]
        System.Threading.Tasks.Task<ValbeZa.Servers.DatafeedsExtentions.XOpenHubTradingHistData> GetXOpenHubTradingHistDataAsync(string applicationToken, ValbeZa.Servers.DatafeedsExtentions.XOpenHubTradingHistParams requestParams);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValbeZaDatafeedsExtentionsService/CreateDemoAccount", ReplyAction="http://tempuri.org/ValbeZaDatafeedsExtentionsService/CreateDemoAccountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValbeZa.Servers.DatafeedsExtentions.ServiceErrorInfo), Action="http://tempuri.org/ValbeZaDatafeedsExtentionsService/CreateDemoAccountServiceError" +
            "InfoFault", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        ValbeZa.Servers.DatafeedsExtentions.QuareviaDemoCredentialsResponse CreateDemoAccount(string applicationToken, ValbeZa.Servers.DatafeedsExtentions.QuareviaDemoCredentialsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValbeZaDatafeedsExtentionsService/CreateDemoAccount", ReplyAction="http://tempuri.org/ValbeZaDatafeedsExtentionsService/CreateDemoAccountResponse")]
        System.Threading.Tasks.Task<ValbeZa.Servers.DatafeedsExtentions.QuareviaDemoCredentialsResponse> CreateDemoAccountAsync(string applicationToken, ValbeZa.Servers.DatafeedsExtentions.QuareviaDemoCredentialsRequest request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ServiceErrorInfoType", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    public enum ServiceErrorInfoType {
        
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
}

#pragma warning restore 1591
