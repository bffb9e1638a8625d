#pragma warning disable 1591

namespace ValbeZa.Servers.Instruments {
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Instruments.ValbeZaInstrumentsService", SessionMode=System.ServiceModel.SessionMode.NotAllowed)]
    public interface ValbeZaInstrumentsService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValbeZaInstrumentsService/GetInstruments", ReplyAction="http://tempuri.org/ValbeZaInstrumentsService/GetInstrumentsRespo" +
            "nse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValbeZa.Servers.Instruments.ServiceErrorInfo), Action="http://tempuri.org/ValbeZaInstrumentsService/GetInstrumentsServiceErrorInfoFaul" +
            "t", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        ValbeZa.Servers.Instruments.InstrumentsSearchResult GetInstruments(string appToken, ValbeZa.Servers.Instruments.InstrumentsSearchParams parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValbeZaInstrumentsService/GetInstruments", ReplyAction="http://tempuri.org/ValbeZaInstrumentsService/GetInstrumentsRespo" +
            "nse")]
        System.Threading.Tasks.Task<ValbeZa.Servers.Instruments.InstrumentsSearchResult> GetInstrumentsAsync(string appToken, ValbeZa.Servers.Instruments.InstrumentsSearchParams parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValbeZaInstrumentsService/GetInstrumentMappingsCategories", ReplyAction="http://tempuri.org/ValbeZaInstrumentsService/GetInstrumentMappingsCa" +
            "tegoriesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValbeZa.Servers.Instruments.ServiceErrorInfo), Action="http://tempuri.org/ValbeZaInstrumentsService/GetInstrumentMappingsCategoriesService" +
            "ErrorInfoFault", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        ValbeZa.Servers.Instruments.InstrumentsMappingsCategoriesResult GetInstrumentMappingsCategories(string appToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValbeZaInstrumentsService/GetInstrumentMappingsCategories", ReplyAction="http://tempuri.org/ValbeZaInstrumentsService/GetInstrumentMappingsCa" +
            "tegoriesResponse")]
        System.Threading.Tasks.Task<ValbeZa.Servers.Instruments.InstrumentsMappingsCategoriesResult> GetInstrumentMappingsCategoriesAsync(string appToken);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValbeZaInstrumentsService/GetInstrumentMappings", ReplyAction="http://tempuri.org/ValbeZaInstrumentsService/GetInstrumentMappingsResp" +
            "onse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValbeZa.Servers.Instruments.ServiceErrorInfo), Action="http://tempuri.org/ValbeZaInstrumentsService/GetInstrumentMappingsServiceErrorInfoF" +
            "ault", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        ValbeZa.Servers.Instruments.InstrumentMappingsSearchResult GetInstrumentMappings(string appToken, ValbeZa.Servers.Instruments.InstrumentMappingsSearchParams parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValbeZaInstrumentsService/GetInstrumentMappings", ReplyAction="http://tempuri.org/ValbeZaInstrumentsService/GetInstrumentMappingsResp" +
            "onse")]
        System.Threading.Tasks.Task<ValbeZa.Servers.Instruments.InstrumentMappingsSearchResult> GetInstrumentMappingsAsync(string appToken, ValbeZa.Servers.Instruments.InstrumentMappingsSearchParams parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValbeZaInstrumentsService/GetAvailableInstrumentsParams4Datafeed", ReplyAction="http://tempuri.org/ValbeZaInstrumentsService/GetAvailableInstrumentsP" +
            "arams4DatafeedResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValbeZa.Servers.Instruments.ServiceErrorInfo), Action="http://tempuri.org/ValbeZaInstrumentsService/GetAvailableInstrumentsParams4Datafeed" +
            "ServiceErrorInfoFault", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        ValbeZa.Servers.Instruments.AvailableInstrumentsParams GetAvailableInstrumentsParams4Datafeed(string appToken, System.Guid datafeedId, ValbeZa.Servers.Instruments.ClientInstrumentsVersion clientVersion = null);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValbeZaInstrumentsService/GetAvailableInstrumentsParams4Datafeed", ReplyAction="http://tempuri.org/ValbeZaInstrumentsService/GetAvailableInstrumentsP" +
            "arams4DatafeedResponse")]
        System.Threading.Tasks.Task<ValbeZa.Servers.Instruments.AvailableInstrumentsParams> GetAvailableInstrumentsParams4DatafeedAsync(string appToken, System.Guid datafeedId, ValbeZa.Servers.Instruments.ClientInstrumentsVersion clientVersion = null);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValbeZaInstrumentsService/SearchInstrumentsLists", ReplyAction="http://tempuri.org/ValbeZaInstrumentsService/SearchInstrumentsListsRespons" +
            "e")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValbeZa.Servers.Instruments.ServiceErrorInfo), Action="http://tempuri.org/ValbeZaInstrumentsService/SearchInstrumentsListsServiceErrorInfoFaul" +
            "t", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        ValbeZa.Servers.Instruments.InstrumentsListsSearchResult SearchInstrumentsLists(string appToken, ValbeZa.Servers.Instruments.InstrumentsListsSearchParams parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValbeZaInstrumentsService/SearchInstrumentsLists", ReplyAction="http://tempuri.org/ValbeZaInstrumentsService/SearchInstrumentsListsRespons" +
            "e")]
        System.Threading.Tasks.Task<ValbeZa.Servers.Instruments.InstrumentsListsSearchResult> SearchInstrumentsListsAsync(string appToken, ValbeZa.Servers.Instruments.InstrumentsListsSearchParams parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValbeZaInstrumentsService/GetInstrumentLists", ReplyAction="http://tempuri.org/ValbeZaInstrumentsService/GetInstrumentListsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValbeZa.Servers.Instruments.ServiceErrorInfo), Action="http://tempuri.org/ValbeZaInstrumentsService/GetInstrumentListsServiceErrorInfoFault" +
            "", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        ValbeZa.Servers.Instruments.InstrumentsListsResult GetInstrumentLists(string appToken, System.Collections.Generic.List<string> listNames);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValbeZaInstrumentsService/GetInstrumentLists", ReplyAction="http://tempuri.org/ValbeZaInstrumentsService/GetInstrumentListsResponse")]
        System.Threading.Tasks.Task<ValbeZa.Servers.Instruments.InstrumentsListsResult> GetInstrumentListsAsync(string appToken, System.Collections.Generic.List<string> listNames);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValbeZaInstrumentsService/GetInstrumentListsIfNewer", ReplyAction="http://tempuri.org/ValbeZaInstrumentsService/GetInstrumentListsIfNewe" +
            "rResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValbeZa.Servers.Instruments.ServiceErrorInfo), Action="http://tempuri.org/ValbeZaInstrumentsService/GetInstrumentListsIfNewerServiceError" +
            "InfoFault", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        ValbeZa.Servers.Instruments.InstrumentsListsResult GetInstrumentListsIfNewer(string appToken, System.Collections.Generic.List<ValbeZa.Servers.Instruments.InstrumentsListNameWithVersion> listNames);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValbeZaInstrumentsService/GetInstrumentListsIfNewer", ReplyAction="http://tempuri.org/ValbeZaInstrumentsService/GetInstrumentListsIfNewe" +
            "rResponse")]
        System.Threading.Tasks.Task<ValbeZa.Servers.Instruments.InstrumentsListsResult> GetInstrumentListsIfNewerAsync(string appToken, System.Collections.Generic.List<ValbeZa.Servers.Instruments.InstrumentsListNameWithVersion> listNames);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValbeZaInstrumentsService/GetInstrumentsMappingsRevisions", ReplyAction="http://tempuri.org/ValbeZaInstrumentsService/GetInstrumentsMappin" +
            "gsRevisionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValbeZa.Servers.Instruments.ServiceErrorInfo), Action="http://tempuri.org/ValbeZaInstrumentsService/GetInstrumentsMappingsRevisionsServic" +
            "eErrorInfoFault", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        ValbeZa.Servers.Instruments.InstrumentsMappingsRevisionsResult GetInstrumentsMappingsRevisions(string appToken, ValbeZa.Servers.Instruments.InstrumentsMappingsRevisionsRequest parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValbeZaInstrumentsService/GetInstrumentsMappingsRevisions", ReplyAction="http://tempuri.org/ValbeZaInstrumentsService/GetInstrumentsMappin" +
            "gsRevisionsResponse")]
        System.Threading.Tasks.Task<ValbeZa.Servers.Instruments.InstrumentsMappingsRevisionsResult> GetInstrumentsMappingsRevisionsAsync(string appToken, ValbeZa.Servers.Instruments.InstrumentsMappingsRevisionsRequest parameters);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValbeZaInstrumentsService/SendInstrumentFeedback", ReplyAction="http://tempuri.org/ValbeZaInstrumentsService/SendInstrumentFeedbackR" +
            "esponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ValbeZa.Servers.Instruments.ServiceErrorInfo), Action="http://tempuri.org/ValbeZaInstrumentsService/SendInstrumentFeedbackServiceErrorInf" +
            "oFault", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        void SendInstrumentFeedback(string appToken, ValbeZa.Servers.Instruments.InstrumentFeedbackParams feedback);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValbeZaInstrumentsService/SendInstrumentFeedback", ReplyAction="http://tempuri.org/ValbeZaInstrumentsService/SendInstrumentFeedbackR" +
            "esponse")]
        System.Threading.Tasks.Task SendInstrumentFeedbackAsync(string appToken, ValbeZa.Servers.Instruments.InstrumentFeedbackParams feedback);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InstrumentFeedbackState", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    public enum InstrumentFeedbackState {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        New = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Processed = 1,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InstrumentsSearchParamsMappingDeliveryMode", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    [System.FlagsAttribute()]
    public enum InstrumentsSearchParamsMappingDeliveryMode {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AllMappings = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoMappings = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OneDatafeedMappings = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AllCategories = 256,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="InstrumentsSearchParamsPatterContext", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    public enum InstrumentsSearchParamsPatterContext {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Symbol = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Name = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SymbolMapping = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MainSector = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DetailSector = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ISIN = 5,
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
