namespace ValbeZa.Core.Srv {
    using System;


    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Srv.ValbeZaMainService", CallbackContract=typeof(ValbeZaMainServiceCallback), SessionMode=System.ServiceModel.SessionMode.Required)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal interface ValbeZaMainService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValbeZaMainService/Login", ReplyAction="http://tempuri.org/ValbeZaMainService/LoginResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://tempuri.org/ValbeZaMainService/LoginServiceErrorInfoFault", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels"
            )]
        User Login(string applicationToken, string activationKey, string computerId);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="http://tempuri.org/ValbeZaMainService/Login", ReplyAction="http://tempuri.org/ValbeZaMainService/LoginResponse")]
        System.IAsyncResult BeginLogin(string applicationToken, string activationKey, string computerId, System.AsyncCallback callback, object asyncState);
        
        User EndLogin(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, IsTerminating=true, IsInitiating=false, Action="http://tempuri.org/ValbeZaMainService/Logout")]
        void Logout();
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, IsTerminating=true, IsInitiating=false, AsyncPattern=true, Action="http://tempuri.org/ValbeZaMainService/Logout")]
        System.IAsyncResult BeginLogout(System.AsyncCallback callback, object asyncState);
        
        void EndLogout(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, Action="http://tempuri.org/ValbeZaMainService/Heartbeet", ReplyAction="http://tempuri.org/ValbeZaMainService/HeartbeetResponse")]
        void Heartbeet();
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, AsyncPattern=true, Action="http://tempuri.org/ValbeZaMainService/Heartbeet", ReplyAction="http://tempuri.org/ValbeZaMainService/HeartbeetResponse")]
        System.IAsyncResult BeginHeartbeet(System.AsyncCallback callback, object asyncState);
        
        void EndHeartbeet(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, IsInitiating=false, Action="http://tempuri.org/ValbeZaMainService/SetSessionInfo")]
        void SetSessionInfo(SessionStatisticInformation info);
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, IsInitiating=false, AsyncPattern=true, Action="http://tempuri.org/ValbeZaMainService/SetSessionInfo")]
        System.IAsyncResult BeginSetSessionInfo(SessionStatisticInformation info, System.AsyncCallback callback, object asyncState);
        
        void EndSetSessionInfo(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, Action="http://tempuri.org/ValbeZaMainService/GetVersion", ReplyAction="http://tempuri.org/ValbeZaMainService/GetVersionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://tempuri.org/ValbeZaMainService/GetVersionServiceErrorInfoFault", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels"
            )]
        ServerVersion GetVersion();
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, AsyncPattern=true, Action="http://tempuri.org/ValbeZaMainService/GetVersion", ReplyAction="http://tempuri.org/ValbeZaMainService/GetVersionResponse")]
        System.IAsyncResult BeginGetVersion(System.AsyncCallback callback, object asyncState);
        
        ServerVersion EndGetVersion(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, Action="http://tempuri.org/ValbeZaMainService/GetMyAccount", ReplyAction="http://tempuri.org/ValbeZaMainService/GetMyAccountResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://tempuri.org/ValbeZaMainService/GetMyAccountServiceErrorInfoFault", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels"
            )]
        UserEx GetMyAccount();
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, AsyncPattern=true, Action="http://tempuri.org/ValbeZaMainService/GetMyAccount", ReplyAction="http://tempuri.org/ValbeZaMainService/GetMyAccountResponse")]
        System.IAsyncResult BeginGetMyAccount(System.AsyncCallback callback, object asyncState);
        
        UserEx EndGetMyAccount(System.IAsyncResult result);
        
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://tempuri.org/ValbeZaMainService/GetConfigurationServiceErrorInfoFault", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, Action="http://tempuri.org/ValbeZaMainService/GetConfiguration", ReplyAction="http://tempuri.org/ValbeZaMainService/GetConfigurationResponse")]
        string GetConfiguration();
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, AsyncPattern=true, Action="http://tempuri.org/ValbeZaMainService/GetConfiguration", ReplyAction="http://tempuri.org/ValbeZaMainService/GetConfigurationResponse")]
        System.IAsyncResult BeginGetConfiguration(System.AsyncCallback callback, object asyncState);
        
        string EndGetConfiguration(System.IAsyncResult result);
        
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://tempuri.org/ValbeZaMainService/GetConfigurationByNameServiceErrorInfoFault" +
            "", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, Action="http://tempuri.org/ValbeZaMainService/GetConfigurationByName", ReplyAction="http://tempuri.org/ValbeZaMainService/GetConfigurationByNameResponse")]
        string GetConfigurationByName(string configName);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, AsyncPattern=true, Action="http://tempuri.org/ValbeZaMainService/GetConfigurationByName", ReplyAction="http://tempuri.org/ValbeZaMainService/GetConfigurationByNameResponse")]
        System.IAsyncResult BeginGetConfigurationByName(string configName, System.AsyncCallback callback, object asyncState);
        
        string EndGetConfigurationByName(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, Action="http://tempuri.org/ValbeZaMainService/SendActivationMessage", ReplyAction="http://tempuri.org/ValbeZaMainService/SendActivationMessageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://tempuri.org/ValbeZaMainService/SendActivationMessageServiceErrorInfoFault" +
            "", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        void SendActivationMessage(string targetComputerId, string details);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, AsyncPattern=true, Action="http://tempuri.org/ValbeZaMainService/SendActivationMessage", ReplyAction="http://tempuri.org/ValbeZaMainService/SendActivationMessageResponse")]
        System.IAsyncResult BeginSendActivationMessage(string targetComputerId, string details, System.AsyncCallback callback, object asyncState);
        
        void EndSendActivationMessage(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, Action="http://tempuri.org/ValbeZaMainService/SendActivationMessage2ActivationKey", ReplyAction="http://tempuri.org/ValbeZaMainService/SendActivationMessage2ActivationKeyResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://tempuri.org/ValbeZaMainService/SendActivationMessage2ActivationKeySer" +
            "viceErrorInfoFault", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        void SendActivationMessage2ActivationKey(string activationKey, string targetComputerId, string details);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, AsyncPattern=true, Action="http://tempuri.org/ValbeZaMainService/SendActivationMessage2ActivationKey", ReplyAction="http://tempuri.org/ValbeZaMainService/SendActivationMessage2ActivationKeyResponse")]
        System.IAsyncResult BeginSendActivationMessage2ActivationKey(string activationKey, string targetComputerId, string details, System.AsyncCallback callback, object asyncState);
        
        void EndSendActivationMessage2ActivationKey(System.IAsyncResult result);
        
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://tempuri.org/ValbeZaMainService/GetActivationMessageServiceErrorInfoFault" +
            "", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, Action="http://tempuri.org/ValbeZaMainService/GetActivationMessage", ReplyAction="http://tempuri.org/ValbeZaMainService/GetActivationMessageResponse")]
        ValbeZaMessage GetActivationMessage();
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, AsyncPattern=true, Action="http://tempuri.org/ValbeZaMainService/GetActivationMessage", ReplyAction="http://tempuri.org/ValbeZaMainService/GetActivationMessageResponse")]
        System.IAsyncResult BeginGetActivationMessage(System.AsyncCallback callback, object asyncState);
        
        ValbeZaMessage EndGetActivationMessage(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, Action="http://tempuri.org/ValbeZaMainService/MarkMessagesAsReaded", ReplyAction="http://tempuri.org/ValbeZaMainService/MarkMessagesAsReadedResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://tempuri.org/ValbeZaMainService/MarkMessagesAsReadedServiceErrorInfoFault" +
            "", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        void MarkMessagesAsReaded(System.Collections.Generic.List<long> msgIds);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, AsyncPattern=true, Action="http://tempuri.org/ValbeZaMainService/MarkMessagesAsReaded", ReplyAction="http://tempuri.org/ValbeZaMainService/MarkMessagesAsReadedResponse")]
        System.IAsyncResult BeginMarkMessagesAsReaded(System.Collections.Generic.List<long> msgIds, System.AsyncCallback callback, object asyncState);
        
        void EndMarkMessagesAsReaded(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, Action="http://tempuri.org/ValbeZaMainService/MarkMessagesAsDeleted", ReplyAction="http://tempuri.org/ValbeZaMainService/MarkMessagesAsDeletedResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://tempuri.org/ValbeZaMainService/MarkMessagesAsDeletedServiceErrorInfo" +
            "Fault", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        void MarkMessagesAsDeleted(System.Collections.Generic.List<long> msgIds);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, AsyncPattern=true, Action="http://tempuri.org/ValbeZaMainService/MarkMessagesAsDeleted", ReplyAction="http://tempuri.org/ValbeZaMainService/MarkMessagesAsDeletedResponse")]
        System.IAsyncResult BeginMarkMessagesAsDeleted(System.Collections.Generic.List<long> msgIds, System.AsyncCallback callback, object asyncState);
        
        void EndMarkMessagesAsDeleted(System.IAsyncResult result);
        
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://tempuri.org/ValbeZaMainService/RequestOpenedMessagesServiceErrorInfo" +
            "Fault", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, Action="http://tempuri.org/ValbeZaMainService/RequestOpenedMessages", ReplyAction="http://tempuri.org/ValbeZaMainService/RequestOpenedMessagesResponse")]
        void RequestOpenedMessages(System.DateTime startDt, int requestId);
        
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://tempuri.org/ValbeZaMainService/RequestOpenedMessagesWithPackage" +
            "ServiceErrorInfoFault", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, Action="http://tempuri.org/ValbeZaMainService/RequestOpenedMessagesWithPackage", ReplyAction="http://tempuri.org/ValbeZaMainService/RequestOpenedMessagesWithPackageResponse")]
        void RequestOpenedMessagesWithPackage(System.DateTime startDt, int requestId, System.Collections.Generic.List<string> userPackagesList);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, Action="http://tempuri.org/ValbeZaMainService/UpdateInstalledPackages", ReplyAction="http://tempuri.org/ValbeZaMainService/UpdateInstalledPackagesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://tempuri.org/ValbeZaMainService/UpdateInstalledPackagesServiceErrorInfoFault" +
            "", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        void UpdateInstalledPackages(System.Collections.Generic.List<string> userPackagesList);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, AsyncPattern=true, Action="http://tempuri.org/ValbeZaMainService/RequestOpenedMessages", ReplyAction="http://tempuri.org/ValbeZaMainService/RequestOpenedMessagesResponse")]
        System.IAsyncResult BeginRequestOpenedMessages(System.DateTime startDt, int requestId, System.AsyncCallback callback, object asyncState);
        
        void EndRequestOpenedMessages(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, Action="http://tempuri.org/ValbeZaMainService/SetUserDataDatafeedUsage", ReplyAction="http://tempuri.org/ValbeZaMainService/SetUserDataDatafeedUsageResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://tempuri.org/ValbeZaMainService/SetUserDataDatafeedUsageServiceErrorI" +
            "nfoFault", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        void SetUserDataDatafeedUsage(DatafeedUsageInfo info);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, AsyncPattern=true, Action="http://tempuri.org/ValbeZaMainService/SetUserDataDatafeedUsage", ReplyAction="http://tempuri.org/ValbeZaMainService/SetUserDataDatafeedUsageResponse")]
        System.IAsyncResult BeginSetUserDataDatafeedUsage(DatafeedUsageInfo info, System.AsyncCallback callback, object asyncState);
        
        void EndSetUserDataDatafeedUsage(System.IAsyncResult result);
        
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://tempuri.org/ValbeZaMainService/SendUsageStatisticsServiceErrorInfoFault", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, Action="http://tempuri.org/ValbeZaMainService/SendUsageStatistics", ReplyAction="http://tempuri.org/ValbeZaMainService/SendUsageStatisticsResponse")]
        void SendUsageStatistics(SendUsageStatisticsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, AsyncPattern=true, Action="http://tempuri.org/ValbeZaMainService/SendUsageStatistics", ReplyAction="http://tempuri.org/ValbeZaMainService/SendUsageStatisticsResponse")]
        System.IAsyncResult BeginSendUsageStatistics(SendUsageStatisticsRequest request, System.AsyncCallback callback, object asyncState);
        
        void EndSendUsageStatistics(System.IAsyncResult result);
        
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://tempuri.org/ValbeZaMainService/GetLogsCollectorIgnoreListServiceErrorInfoFa" +
            "ult", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, Action="http://tempuri.org/ValbeZaMainService/GetLogsCollectorIgnoreList", ReplyAction="http://tempuri.org/ValbeZaMainService/GetLogsCollectorIgnoreListResponse")]
        LogsCollectorIgnoreList GetLogsCollectorIgnoreList(PagingPageDescriptor page);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, AsyncPattern=true, Action="http://tempuri.org/ValbeZaMainService/GetLogsCollectorIgnoreList", ReplyAction="http://tempuri.org/ValbeZaMainService/GetLogsCollectorIgnoreListResponse")]
        System.IAsyncResult BeginGetLogsCollectorIgnoreList(PagingPageDescriptor page, System.AsyncCallback callback, object asyncState);
        
        LogsCollectorIgnoreList EndGetLogsCollectorIgnoreList(System.IAsyncResult result);
        
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://tempuri.org/ValbeZaMainService/GetLogsCollectorUploadStateS" +
            "erviceErrorInfoFault", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, Action="http://tempuri.org/ValbeZaMainService/GetLogsCollectorUploadState", ReplyAction="http://tempuri.org/ValbeZaMainService/GetLogsCollectorUploadStateResponse")]
        LogsCollectorUploadState GetLogsCollectorUploadState();
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, AsyncPattern=true, Action="http://tempuri.org/ValbeZaMainService/GetLogsCollectorUploadState", ReplyAction="http://tempuri.org/ValbeZaMainService/GetLogsCollectorUploadStateResponse")]
        System.IAsyncResult BeginGetLogsCollectorUploadState(System.AsyncCallback callback, object asyncState);
        
        LogsCollectorUploadState EndGetLogsCollectorUploadState(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, Action="http://tempuri.org/ValbeZaMainService/UploadLogsCollectorLogs", ReplyAction="http://tempuri.org/ValbeZaMainService/UploadLogsCollectorLogsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://tempuri.org/ValbeZaMainService/UploadLogsCollectorLogsServiceErrorI" +
            "nfoFault", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        void UploadLogsCollectorLogs(LogsCollectorUploadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, AsyncPattern=true, Action="http://tempuri.org/ValbeZaMainService/UploadLogsCollectorLogs", ReplyAction="http://tempuri.org/ValbeZaMainService/UploadLogsCollectorLogsResponse")]
        System.IAsyncResult BeginUploadLogsCollectorLogs(LogsCollectorUploadRequest request, System.AsyncCallback callback, object asyncState);
        
        void EndUploadLogsCollectorLogs(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, Action="http://tempuri.org/ValbeZaMainService/GetCommissionCollectorUploadState", ReplyAction="http://tempuri.org/ValbeZaMainService/GetCommissionCollectorUploadStateResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://tempuri.org/ValbeZaMainService/GetCommissionCollectorUploadState" +
            "ServiceErrorInfoFault", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        CommissionCollectorUploadState GetCommissionCollectorUploadState(CommissionCollectorUploadStateRequest request);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, AsyncPattern=true, Action="http://tempuri.org/ValbeZaMainService/GetCommissionCollectorUploadState", ReplyAction="http://tempuri.org/ValbeZaMainService/GetCommissionCollectorUploadStateResponse")]
        System.IAsyncResult BeginGetCommissionCollectorUploadState(CommissionCollectorUploadStateRequest request, System.AsyncCallback callback, object asyncState);
        
        CommissionCollectorUploadState EndGetCommissionCollectorUploadState(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, Action="http://tempuri.org/ValbeZaMainService/UploadCommissionCollectorLogs", ReplyAction="http://tempuri.org/ValbeZaMainService/UploadCommissionCollectorLogsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://tempuri.org/ValbeZaMainService/UploadCommissionCollectorLogsSer" +
            "viceErrorInfoFault", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        void UploadCommissionCollectorLogs(CommissionCollectorUploadRequest request);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, AsyncPattern=true, Action="http://tempuri.org/ValbeZaMainService/UploadCommissionCollectorLogs", ReplyAction="http://tempuri.org/ValbeZaMainService/UploadCommissionCollectorLogsResponse")]
        System.IAsyncResult BeginUploadCommissionCollectorLogs(CommissionCollectorUploadRequest request, System.AsyncCallback callback, object asyncState);
        
        void EndUploadCommissionCollectorLogs(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, Action="http://tempuri.org/ValbeZaMainService/CheckNewProductName", ReplyAction="http://tempuri.org/ValbeZaMainService/CheckNewProductNameResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://tempuri.org/ValbeZaMainService/CheckNewProductNameServiceErrorInfoF" +
            "ault", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        bool CheckNewProductName(string productName);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, AsyncPattern=true, Action="http://tempuri.org/ValbeZaMainService/CheckNewProductName", ReplyAction="http://tempuri.org/ValbeZaMainService/CheckNewProductNameResponse")]
        System.IAsyncResult BeginCheckNewProductName(string productName, System.AsyncCallback callback, object asyncState);
        
        bool EndCheckNewProductName(System.IAsyncResult result);
        
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://tempuri.org/ValbeZaMainService/GetMyProductsServiceErrorInfoF" +
            "ault", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, Action="http://tempuri.org/ValbeZaMainService/GetMyProducts", ReplyAction="http://tempuri.org/ValbeZaMainService/GetMyProductsResponse")]
        System.Collections.Generic.List<ProductDesc> GetMyProducts();
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, AsyncPattern=true, Action="http://tempuri.org/ValbeZaMainService/GetMyProducts", ReplyAction="http://tempuri.org/ValbeZaMainService/GetMyProductsResponse")]
        System.IAsyncResult BeginGetMyProducts(System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ProductDesc> EndGetMyProducts(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, Action="http://tempuri.org/ValbeZaMainService/TrialTopLicense", ReplyAction="http://tempuri.org/ValbeZaMainService/TrialTopLicenseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://tempuri.org/ValbeZaMainService/TrialTopLicenseServiceErrorInfoFau" +
            "lt", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        bool TrialTopLicense();
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, AsyncPattern=true, Action="http://tempuri.org/ValbeZaMainService/TrialTopLicense", ReplyAction="http://tempuri.org/ValbeZaMainService/TrialTopLicenseResponse")]
        System.IAsyncResult BeginTrialTopLicense(System.AsyncCallback callback, object asyncState);
        
        bool EndTrialTopLicense(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, Action="http://tempuri.org/ValbeZaMainService/SendMobileNotification", ReplyAction="http://tempuri.org/ValbeZaMainService/SendMobileNotificationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://tempuri.org/ValbeZaMainService/SendMobileNotificationServiceErrorI" +
            "nfoFault", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        void SendMobileNotification(SendMobileNotificationParams parameters);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, AsyncPattern=true, Action="http://tempuri.org/ValbeZaMainService/SendMobileNotification", ReplyAction="http://tempuri.org/ValbeZaMainService/SendMobileNotificationResponse")]
        System.IAsyncResult BeginSendMobileNotification(SendMobileNotificationParams parameters, System.AsyncCallback callback, object asyncState);
        
        void EndSendMobileNotification(System.IAsyncResult result);
        
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://tempuri.org/ValbeZaMainService/SubscribeServiceErrorInfoFault", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, Action="http://tempuri.org/ValbeZaMainService/Subscribe", ReplyAction="http://tempuri.org/ValbeZaMainService/SubscribeResponse")]
        void Subscribe(Subscription subscription, SubscriptionInitialRequest request);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, AsyncPattern=true, Action="http://tempuri.org/ValbeZaMainService/Subscribe", ReplyAction="http://tempuri.org/ValbeZaMainService/SubscribeResponse")]
        System.IAsyncResult BeginSubscribe(Subscription subscription, SubscriptionInitialRequest request, System.AsyncCallback callback, object asyncState);
        
        void EndSubscribe(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, Action="http://tempuri.org/ValbeZaMainService/Unsubscribe", ReplyAction="http://tempuri.org/ValbeZaMainService/UnsubscribeResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://tempuri.org/ValbeZaMainService/UnsubscribeServiceErrorInfoFault" +
            "", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        void Unsubscribe(Subscription subscription);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, AsyncPattern=true, Action="http://tempuri.org/ValbeZaMainService/Unsubscribe", ReplyAction="http://tempuri.org/ValbeZaMainService/UnsubscribeResponse")]
        System.IAsyncResult BeginUnsubscribe(Subscription subscription, System.AsyncCallback callback, object asyncState);
        
        void EndUnsubscribe(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, Action="http://tempuri.org/ValbeZaMainService/RequestEconobLastSentiments", ReplyAction="http://tempuri.org/ValbeZaMainService/RequestEconobLastSentimentsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://tempuri.org/ValbeZaMainService/RequestEconobLastSentimentsServiceEr" +
            "rorInfoFault", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        void RequestEconobLastSentiments(EconobLastSentimentsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, AsyncPattern=true, Action="http://tempuri.org/ValbeZaMainService/RequestEconobLastSentiments", ReplyAction="http://tempuri.org/ValbeZaMainService/RequestEconobLastSentimentsResponse")]
        System.IAsyncResult BeginRequestEconobLastSentiments(EconobLastSentimentsRequest request, System.AsyncCallback callback, object asyncState);
        
        void EndRequestEconobLastSentiments(System.IAsyncResult result);
        
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://tempuri.org/ValbeZaMainService/RequestEconobSentimentsServiceError" +
            "InfoFault", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, Action="http://tempuri.org/ValbeZaMainService/RequestEconobSentiments", ReplyAction="http://tempuri.org/ValbeZaMainService/RequestEconobSentimentsResponse")]
        void RequestEconobSentiments(EconobSentimentsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, AsyncPattern=true, Action="http://tempuri.org/ValbeZaMainService/RequestEconobSentiments", ReplyAction="http://tempuri.org/ValbeZaMainService/RequestEconobSentimentsResponse")]
        System.IAsyncResult BeginRequestEconobSentiments(EconobSentimentsRequest request, System.AsyncCallback callback, object asyncState);
        
        void EndRequestEconobSentiments(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, Action="http://tempuri.org/ValbeZaMainService/RequestEconobSentimentsAvg", ReplyAction="http://tempuri.org/ValbeZaMainService/RequestEconobSentimentsAvgResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://tempuri.org/ValbeZaMainService/RequestEconobSentimentsAvgServiceE" +
            "rrorInfoFault", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        void RequestEconobSentimentsAvg(EconobSentimentsAvgRequest request);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, AsyncPattern=true, Action="http://tempuri.org/ValbeZaMainService/RequestEconobSentimentsAvg", ReplyAction="http://tempuri.org/ValbeZaMainService/RequestEconobSentimentsAvgResponse")]
        System.IAsyncResult BeginRequestEconobSentimentsAvg(EconobSentimentsAvgRequest request, System.AsyncCallback callback, object asyncState);
        
        void EndRequestEconobSentimentsAvg(System.IAsyncResult result);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, Action="http://tempuri.org/ValbeZaMainService/GetEconobClassifications", ReplyAction="http://tempuri.org/ValbeZaMainService/GetEconobClassificationsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://tempuri.org/ValbeZaMainService/GetEconobClassificationsServiceE" +
            "rrorInfoFault", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        EconobNewsClassificationsDesc GetEconobClassifications();
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, AsyncPattern=true, Action="http://tempuri.org/ValbeZaMainService/GetEconobClassifications", ReplyAction="http://tempuri.org/ValbeZaMainService/GetEconobClassificationsResponse")]
        System.IAsyncResult BeginGetEconobClassifications(System.AsyncCallback callback, object asyncState);
        
        EconobNewsClassificationsDesc EndGetEconobClassifications(System.IAsyncResult result);
        
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://tempuri.org/ValbeZaMainService/GetPrivateLabelServiceErrorInfoF" +
            "ault", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, Action="http://tempuri.org/ValbeZaMainService/GetPrivateLabel", ReplyAction="http://tempuri.org/ValbeZaMainService/GetPrivateLabelResponse")]
        PrivateLabel GetPrivateLabel(PrivateLabelQuery query);
        
        [System.ServiceModel.OperationContractAttribute(IsInitiating=false, AsyncPattern=true, Action="http://tempuri.org/ValbeZaMainService/GetPrivateLabel", ReplyAction="http://tempuri.org/ValbeZaMainService/GetPrivateLabelResponse")]
        System.IAsyncResult BeginGetPrivateLabel(PrivateLabelQuery query, System.AsyncCallback callback, object asyncState);
        
        PrivateLabel EndGetPrivateLabel(System.IAsyncResult result);
    }
}
