namespace ValbeZa.Core.Srv {
	using System;
	
	
	[System.ComponentModel.DesignerCategoryAttribute("code")]
	[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.valbeza.com/SrvContract")]
	internal partial class SendMobileNotificationParams : object {
        public string ComputerId { get; set; }
        public string NotificationContentText { get; set; }
        public string NotificationContentHash { get; set; }
        public string NotificationTopic { get; set; }
        public string NotificationHeadline { get; set; }
        public string NotificationGroup { get; set; }
        public string NotificationPayload { get; set; }
        public string NotificationPayloadFormat { get; set; }
        public bool MergedAlerts { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[global::System.ServiceModel.ServiceContractAttribute(ConfigurationName="ValbeZa.Core.Srv.ValbeZaMainService", CallbackContract=typeof(ValbeZaMainServiceCallback))]
	internal partial interface ValbeZaMainService {
        [global::System.ServiceModel.OperationContractAttribute(ReplyAction="http://www.valbeza.com/SrvContract/ValbeZaMainService/LoginResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/LoginServiceFaultError", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Shared.DataStructures")]
        ValbeZa.Core.Srv.User Login(string applicationToken, string activationKey, string computerId);

        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, ReplyAction="http://www.valbeza.com/SrvContract/ValbeZaMainService/LoginResponse")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/LoginServiceFaultError", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Shared.DataStructures")]
        System.IAsyncResult BeginLogin(string applicationToken, string activationKey, string computerId, System.AsyncCallback callback, object asyncState);
        
        ValbeZa.Core.Srv.User EndLogin(System.IAsyncResult result);
        [global::System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/Logout")]
        void Logout();

        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/Logout")]
        System.IAsyncResult BeginLogout(System.AsyncCallback callback, object asyncState);
        
        void EndLogout(System.IAsyncResult result);
        [global::System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/Heartbeet")]
        void Heartbeet();

        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/Heartbeet")]
        System.IAsyncResult BeginHeartbeet(System.AsyncCallback callback, object asyncState);
        
        void EndHeartbeet(System.IAsyncResult result);
        [global::System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/SetSessionInfo")]
        void SetSessionInfo(ValbeZa.Core.Srv.SessionStatisticInformation info);

        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/SetSessionInfo")]
        System.IAsyncResult BeginSetSessionInfo(ValbeZa.Core.Srv.SessionStatisticInformation info, System.AsyncCallback callback, object asyncState);
        
        void EndSetSessionInfo(System.IAsyncResult result);
        [global::System.ServiceModel.OperationContractAttribute(ReplyAction="http://www.valbeza.com/SrvContract/ValbeZaMainService/GetVersionResponse")]
        ValbeZa.Core.Srv.ServerVersion GetVersion();

        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, ReplyAction="http://www.valbeza.com/SrvContract/ValbeZaMainService/GetVersionResponse")]
        System.IAsyncResult BeginGetVersion(System.AsyncCallback callback, object asyncState);
        
        ValbeZa.Core.Srv.ServerVersion EndGetVersion(System.IAsyncResult result);
        [global::System.ServiceModel.OperationContractAttribute(ReplyAction="http://www.valbeza.com/SrvContract/ValbeZaMainService/GetMyAccountRespons" +
            "e")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/GetMyAccountServiceF" +
            "aultError", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Shared.DataStructures")]
        ValbeZa.Core.Srv.UserEx GetMyAccount();

        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, ReplyAction="http://www.valbeza.com/SrvContract/ValbeZaMainService/GetMyAccountRespons" +
            "e")]
        [global::System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/GetMyAccountServiceF" +
            "aultError", Name="ServiceFault", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Shared.DataStructures")]
        System.IAsyncResult BeginGetMyAccount(System.AsyncCallback callback, object asyncState);
        
        ValbeZa.Core.Srv.UserEx EndGetMyAccount(System.IAsyncResult result);
        [global::System.ServiceModel.OperationContractAttribute(ReplyAction="http://www.valbeza.com/SrvContract/ValbeZaMainService/GetConfigurationRespo" +
            "nse")]
        string GetConfiguration();

        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, ReplyAction="http://www.valbeza.com/SrvContract/ValbeZaMainService/GetConfigurationRespo" +
            "nse")]
        System.IAsyncResult BeginGetConfiguration(System.AsyncCallback callback, object asyncState);
        
        string EndGetConfiguration(System.IAsyncResult result);
        [global::System.ServiceModel.OperationContractAttribute(ReplyAction="http://www.valbeza.com/SrvContract/ValbeZaMainService/GetConfigurationByN" +
            "ameResponse")]
        string GetConfigurationByName(string configName);

        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, ReplyAction="http://www.valbeza.com/SrvContract/ValbeZaMainService/GetConfigurationByN" +
            "ameResponse")]
        System.IAsyncResult BeginGetConfigurationByName(string configName, System.AsyncCallback callback, object asyncState);
        
        string EndGetConfigurationByName(System.IAsyncResult result);
        [global::System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/SendActivation" +
            "Message")]
        void SendActivationMessage(string targetComputerId, string details);

        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/SendActivation" +
            "Message")]
        System.IAsyncResult BeginSendActivationMessage(string targetComputerId, string details, System.AsyncCallback callback, object asyncState);
        
        void EndSendActivationMessage(System.IAsyncResult result);
        [global::System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/SendActivation" +
            "Message2ActivationKey")]
        void SendActivationMessage2ActivationKey(string activationKey, string targetComputerId, string details);

        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/SendActivation" +
            "Message2ActivationKey")]
        System.IAsyncResult BeginSendActivationMessage2ActivationKey(string activationKey, string targetComputerId, string details, System.AsyncCallback callback, object asyncState);
        
        void EndSendActivationMessage2ActivationKey(System.IAsyncResult result);
        [global::System.ServiceModel.OperationContractAttribute(ReplyAction="http://www.valbeza.com/SrvContract/ValbeZaMainService/GetActivationMessag" +
            "eResponse")]
        ValbeZaMessage GetActivationMessage();
        
        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, ReplyAction="http://www.valbeza.com/SrvContract/ValbeZaMainService/GetActivationMessag" +
            "eResponse")]
        System.IAsyncResult BeginGetActivationMessage(System.AsyncCallback callback, object asyncState);
        
        ValbeZaMessage EndGetActivationMessage(System.IAsyncResult result);
        [global::System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/MarkMessage" +
            "sAsReaded")]
        void MarkMessagesAsReaded(System.Collections.Generic.List<long> msgIds);

        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/MarkMessage" +
            "sAsReaded")]
        System.IAsyncResult BeginMarkMessagesAsReaded(System.Collections.Generic.List<long> msgIds, System.AsyncCallback callback, object asyncState);
        
        void EndMarkMessagesAsReaded(System.IAsyncResult result);
        [global::System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/MarkMessage" +
            "sAsDeleted")]
        void MarkMessagesAsDeleted(System.Collections.Generic.List<long> msgIds);

        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/MarkMessage" +
            "sAsDeleted")]
        System.IAsyncResult BeginMarkMessagesAsDeleted(System.Collections.Generic.List<long> msgIds, System.AsyncCallback callback, object asyncState);
        
        void EndMarkMessagesAsDeleted(System.IAsyncResult result);
        [global::System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/RequestOpene" +
            "dMessages")]
        void RequestOpenedMessages(System.DateTime startDt, int requestId);
        [global::System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/RequestOpene" +
            "dMessagesWithPackage")]
        void RequestOpenedMessagesWithPackage(System.DateTime startDt, int requestId, System.Collections.Generic.List<string> userPackagesList);
        [global::System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/UpdateInsta" +
            "lledPackages")]
        void UpdateInstalledPackages(System.Collections.Generic.List<string> userPackagesList);

        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/RequestOpene" +
            "dMessages")]
        System.IAsyncResult BeginRequestOpenedMessages(System.DateTime startDt, int requestId, System.AsyncCallback callback, object asyncState);
        
        void EndRequestOpenedMessages(System.IAsyncResult result);
        [global::System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/SetUserData" +
            "DatafeedUsage")]
        void SetUserDataDatafeedUsage(ValbeZa.Core.Srv.DatafeedUsageInfo info);

        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/SetUserData" +
            "DatafeedUsage")]
        System.IAsyncResult BeginSetUserDataDatafeedUsage(ValbeZa.Core.Srv.DatafeedUsageInfo info, System.AsyncCallback callback, object asyncState);
        
        void EndSetUserDataDatafeedUsage(System.IAsyncResult result);
        [global::System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/SendUsageS" +
            "tatistics")]
        void SendUsageStatistics(ValbeZa.Core.Srv.SendUsageStatisticsRequest request);

        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/SendUsageS" +
            "tatistics")]
        System.IAsyncResult BeginSendUsageStatistics(ValbeZa.Core.Srv.SendUsageStatisticsRequest request, System.AsyncCallback callback, object asyncState);
        
        void EndSendUsageStatistics(System.IAsyncResult result);
        [global::System.ServiceModel.OperationContractAttribute(ReplyAction="http://www.valbeza.com/SrvContract/ValbeZaMainService/GetLogsCollectorIg" +
            "noreListResponse")]
        ValbeZa.Core.Srv.LogsCollectorIgnoreList GetLogsCollectorIgnoreList(ValbeZa.Core.Srv.PagingPageDescriptor page);

        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, ReplyAction="http://www.valbeza.com/SrvContract/ValbeZaMainService/GetLogsCollectorIg" +
            "noreListResponse")]
        System.IAsyncResult BeginGetLogsCollectorIgnoreList(ValbeZa.Core.Srv.PagingPageDescriptor page, System.AsyncCallback callback, object asyncState);
        
        ValbeZa.Core.Srv.LogsCollectorIgnoreList EndGetLogsCollectorIgnoreList(System.IAsyncResult result);
        [global::System.ServiceModel.OperationContractAttribute(ReplyAction="http://www.valbeza.com/SrvContract/ValbeZaMainService/GetLogsCollectorUp" +
            "loadStateResponse")]
        ValbeZa.Core.Srv.LogsCollectorUploadState GetLogsCollectorUploadState();

        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, ReplyAction="http://www.valbeza.com/SrvContract/ValbeZaMainService/GetLogsCollectorUp" +
            "loadStateResponse")]
        System.IAsyncResult BeginGetLogsCollectorUploadState(System.AsyncCallback callback, object asyncState);
        
        ValbeZa.Core.Srv.LogsCollectorUploadState EndGetLogsCollectorUploadState(System.IAsyncResult result);
        [global::System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/UploadLogsC" +
            "ollectorLogs")]
        void UploadLogsCollectorLogs(ValbeZa.Core.Srv.LogsCollectorUploadRequest request);

        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/UploadLogsC" +
            "ollectorLogs")]
        System.IAsyncResult BeginUploadLogsCollectorLogs(ValbeZa.Core.Srv.LogsCollectorUploadRequest request, System.AsyncCallback callback, object asyncState);
        
        void EndUploadLogsCollectorLogs(System.IAsyncResult result);
        [global::System.ServiceModel.OperationContractAttribute(ReplyAction="http://www.valbeza.com/SrvContract/ValbeZaMainService/GetCommissionColle" +
            "ctorUploadStateResponse")]
        ValbeZa.Core.Srv.CommissionCollectorUploadState GetCommissionCollectorUploadState(ValbeZa.Core.Srv.CommissionCollectorUploadStateRequest request);

        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, ReplyAction="http://www.valbeza.com/SrvContract/ValbeZaMainService/GetCommissionColle" +
            "ctorUploadStateResponse")]
        System.IAsyncResult BeginGetCommissionCollectorUploadState(ValbeZa.Core.Srv.CommissionCollectorUploadStateRequest request, System.AsyncCallback callback, object asyncState);
        
        ValbeZa.Core.Srv.CommissionCollectorUploadState EndGetCommissionCollectorUploadState(System.IAsyncResult result);
        [global::System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/UploadCommis" +
            "sionCollectorLogs")]
        void UploadCommissionCollectorLogs(ValbeZa.Core.Srv.CommissionCollectorUploadRequest request);

        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/UploadCommis" +
            "sionCollectorLogs")]
        System.IAsyncResult BeginUploadCommissionCollectorLogs(ValbeZa.Core.Srv.CommissionCollectorUploadRequest request, System.AsyncCallback callback, object asyncState);
        
        void EndUploadCommissionCollectorLogs(System.IAsyncResult result);
        [global::System.ServiceModel.OperationContractAttribute(ReplyAction="http://www.valbeza.com/SrvContract/ValbeZaMainService/CheckNewProductNam" +
            "eResponse")]
        bool CheckNewProductName(string productName);
        
        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, ReplyAction="http://www.valbeza.com/SrvContract/ValbeZaMainService/CheckNewProductNam" +
            "eResponse")]
        System.IAsyncResult BeginCheckNewProductName(string productName, System.AsyncCallback callback, object asyncState);
        
        bool EndCheckNewProductName(System.IAsyncResult result);
        [global::System.ServiceModel.OperationContractAttribute(ReplyAction="http://www.valbeza.com/SrvContract/ValbeZaMainService/GetMyProductsRespo" +
            "nse")]
        System.Collections.Generic.List<ValbeZa.Core.Srv.ProductDesc> GetMyProducts();

        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, ReplyAction="http://www.valbeza.com/SrvContract/ValbeZaMainService/GetMyProductsRespo" +
            "nse")]
        System.IAsyncResult BeginGetMyProducts(System.AsyncCallback callback, object asyncState);
        
        System.Collections.Generic.List<ValbeZa.Core.Srv.ProductDesc> EndGetMyProducts(System.IAsyncResult result);
        [global::System.ServiceModel.OperationContractAttribute(ReplyAction="http://www.valbeza.com/SrvContract/ValbeZaMainService/TrialTopLicenseRes" +
            "ponse")]
        bool TrialTopLicense();
        
        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, ReplyAction="http://www.valbeza.com/SrvContract/ValbeZaMainService/TrialTopLicenseRes" +
            "ponse")]
        System.IAsyncResult BeginTrialTopLicense(System.AsyncCallback callback, object asyncState);
        
        bool EndTrialTopLicense(System.IAsyncResult result);
        [global::System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/SendMobile" +
            "Notification")]
        void SendMobileNotification(SendMobileNotificationParams parameters);

        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/SendMobile" +
            "Notification")]
        System.IAsyncResult BeginSendMobileNotification(SendMobileNotificationParams parameters, System.AsyncCallback callback, object asyncState);
        
        void EndSendMobileNotification(System.IAsyncResult result);
        [global::System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/Subscribe")]
        void Subscribe(ValbeZa.Core.Srv.Subscription subscription, ValbeZa.Core.Srv.SubscriptionInitialRequest request);

        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/Subscribe")]
        System.IAsyncResult BeginSubscribe(ValbeZa.Core.Srv.Subscription subscription, ValbeZa.Core.Srv.SubscriptionInitialRequest request, System.AsyncCallback callback, object asyncState);
        
        void EndSubscribe(System.IAsyncResult result);
        [global::System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/Unsubscribe")]
        void Unsubscribe(ValbeZa.Core.Srv.Subscription subscription);

        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/Unsubscribe")]
        System.IAsyncResult BeginUnsubscribe(ValbeZa.Core.Srv.Subscription subscription, System.AsyncCallback callback, object asyncState);
        
        void EndUnsubscribe(System.IAsyncResult result);
        [global::System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/RequestEconobL" +
            "astSentiments")]
        void RequestEconobLastSentiments(ValbeZa.Core.Srv.EconobLastSentimentsRequest request);

        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/RequestEconobL" +
            "astSentiments")]
        System.IAsyncResult BeginRequestEconobLastSentiments(ValbeZa.Core.Srv.EconobLastSentimentsRequest request, System.AsyncCallback callback, object asyncState);
        
        void EndRequestEconobLastSentiments(System.IAsyncResult result);
        [global::System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/RequestEconobS" +
            "entiments")]
        void RequestEconobSentiments(ValbeZa.Core.Srv.EconobSentimentsRequest request);

        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/RequestEconobS" +
            "entiments")]
        System.IAsyncResult BeginRequestEconobSentiments(ValbeZa.Core.Srv.EconobSentimentsRequest request, System.AsyncCallback callback, object asyncState);
        
        void EndRequestEconobSentiments(System.IAsyncResult result);
        [global::System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/RequestEconobS" +
            "entimentsAvg")]
        void RequestEconobSentimentsAvg(ValbeZa.Core.Srv.EconobSentimentsAvgRequest request);

        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, IsOneWay=true, Action="http://www.valbeza.com/SrvContract/ValbeZaMainService/RequestEconobS" +
            "entimentsAvg")]
        System.IAsyncResult BeginRequestEconobSentimentsAvg(ValbeZa.Core.Srv.EconobSentimentsAvgRequest request, System.AsyncCallback callback, object asyncState);
        
        void EndRequestEconobSentimentsAvg(System.IAsyncResult result);
        [global::System.ServiceModel.OperationContractAttribute(ReplyAction="http://www.valbeza.com/SrvContract/ValbeZaMainService/GetEconobClassifica" +
            "tionsResponse")]
        ValbeZa.Core.Srv.EconobNewsClassificationsDesc GetEconobClassifications();

        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, ReplyAction="http://www.valbeza.com/SrvContract/ValbeZaMainService/GetEconobClassifica" +
            "tionsResponse")]
        System.IAsyncResult BeginGetEconobClassifications(System.AsyncCallback callback, object asyncState);
        
        ValbeZa.Core.Srv.EconobNewsClassificationsDesc EndGetEconobClassifications(System.IAsyncResult result);
        [global::System.ServiceModel.OperationContractAttribute(ReplyAction="http://www.valbeza.com/SrvContract/ValbeZaMainService/GetPrivateLabelRes" +
            "ponse")]
        ValbeZa.Core.Srv.PrivateLabel GetPrivateLabel(ValbeZa.Core.Srv.PrivateLabelQuery query);

        [global::System.ServiceModel.OperationContractAttribute(AsyncPattern=true, ReplyAction="http://www.valbeza.com/SrvContract/ValbeZaMainService/GetPrivateLabelRes" +
            "ponse")]
        System.IAsyncResult BeginGetPrivateLabel(ValbeZa.Core.Srv.PrivateLabelQuery query, System.AsyncCallback callback, object asyncState);
        
        ValbeZa.Core.Srv.PrivateLabel EndGetPrivateLabel(System.IAsyncResult result);
    }
	
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	internal partial class ValbeZaMainServiceClient : System.ServiceModel.DuplexClientBase<ValbeZaMainService>, ValbeZaMainService {
		
		public event System.EventHandler<LoginCompletedEventArgs> LoginCompleted;
		
		public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> LogoutCompleted;
		
		public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> HeartbeetCompleted;
		
		public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetSessionInfoCompleted;
		
		public event System.EventHandler<GetVersionCompletedEventArgs> GetVersionCompleted;
		
		public event System.EventHandler<GetMyAccountCompletedEventArgs> GetMyAccountCompleted;
		
		public event System.EventHandler<GetConfigurationCompletedEventArgs> GetConfigurationCompleted;
		
		public event System.EventHandler<GetConfigurationByNameCompletedEventArgs> GetConfigurationByNameCompleted;
		
		public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SendActivationMessageCompleted;
		
		public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SendActivationMessage2ActivationKeyCompleted;
		
		public event System.EventHandler<GetActivationMessageCompletedEventArgs> GetActivationMessageCompleted;
		
		public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> MarkMessagesAsReadedCompleted;
		
		public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> MarkMessagesAsDeletedCompleted;
		
		public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RequestOpenedMessagesCompleted;
		
		public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SetUserDataDatafeedUsageCompleted;
		
		public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SendUsageStatisticsCompleted;
		
		public event System.EventHandler<GetLogsCollectorIgnoreListCompletedEventArgs> GetLogsCollectorIgnoreListCompleted;
		
		public event System.EventHandler<GetLogsCollectorUploadStateCompletedEventArgs> GetLogsCollectorUploadStateCompleted;
		
		public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> UploadLogsCollectorLogsCompleted;
		
		public event System.EventHandler<GetCommissionCollectorUploadStateCompletedEventArgs> GetCommissionCollectorUploadStateCompleted;
		
		public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> UploadCommissionCollectorLogsCompleted;
		
		public event System.EventHandler<CheckNewProductNameCompletedEventArgs> CheckNewProductNameCompleted;
		
		public event System.EventHandler<GetMyProductsCompletedEventArgs> GetMyProductsCompleted;
		
		public event System.EventHandler<TrialTopLicenseCompletedEventArgs> TrialTopLicenseCompleted;
		
		public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SendMobileNotificationCompleted;
		
		public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> SubscribeCompleted;
		
		public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> UnsubscribeCompleted;
		
		public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RequestEconobLastSentimentsCompleted;
		
		public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RequestEconobSentimentsCompleted;
		
		public event System.EventHandler<System.ComponentModel.AsyncCompletedEventArgs> RequestEconobSentimentsAvgCompleted;
		
		public event System.EventHandler<GetEconobClassificationsCompletedEventArgs> GetEconobClassificationsCompleted;
		
		public event System.EventHandler<GetPrivateLabelCompletedEventArgs> GetPrivateLabelCompleted;

		public ValbeZaMainServiceClient(System.ServiceModel.InstanceContext callbackInstance) : base(callbackInstance) {}

		public ValbeZaMainServiceClient(System.ServiceModel.InstanceContext callbackInstance, System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(callbackInstance, binding, remoteAddress) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ValbeZa.Core.Srv.User Login(string applicationToken, string activationKey, string computerId) {
			return base.Channel.Login(applicationToken, activationKey, computerId);
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginLogin(string applicationToken, string activationKey, string computerId, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public ValbeZa.Core.Srv.User EndLogin(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.IAsyncResult OnBeginLogin(object[] inValues, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object[] OnEndLogin(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnLoginCompleted(object state) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void LoginAsync(string applicationToken, string activationKey, string computerId) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void LoginAsync(string applicationToken, string activationKey, string computerId, object userState) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Logout() {
			base.Channel.Logout();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginLogout(System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void EndLogout(System.IAsyncResult result) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.IAsyncResult OnBeginLogout(object[] inValues, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object[] OnEndLogout(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnLogoutCompleted(object state) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void LogoutAsync() {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void LogoutAsync(object userState) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Heartbeet() {
			base.Channel.Heartbeet();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginHeartbeet(System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void EndHeartbeet(System.IAsyncResult result) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.IAsyncResult OnBeginHeartbeet(object[] inValues, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object[] OnEndHeartbeet(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnHeartbeetCompleted(object state) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void HeartbeetAsync() {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void HeartbeetAsync(object userState) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetSessionInfo(ValbeZa.Core.Srv.SessionStatisticInformation info) {
			base.Channel.SetSessionInfo(info);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginSetSessionInfo(ValbeZa.Core.Srv.SessionStatisticInformation info, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void EndSetSessionInfo(System.IAsyncResult result) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.IAsyncResult OnBeginSetSessionInfo(object[] inValues, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object[] OnEndSetSessionInfo(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnSetSessionInfoCompleted(object state) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetSessionInfoAsync(ValbeZa.Core.Srv.SessionStatisticInformation info) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetSessionInfoAsync(ValbeZa.Core.Srv.SessionStatisticInformation info, object userState) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ValbeZa.Core.Srv.ServerVersion GetVersion() {
			return base.Channel.GetVersion();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginGetVersion(System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public ValbeZa.Core.Srv.ServerVersion EndGetVersion(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.IAsyncResult OnBeginGetVersion(object[] inValues, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object[] OnEndGetVersion(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnGetVersionCompleted(object state) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void GetVersionAsync() {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void GetVersionAsync(object userState) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ValbeZa.Core.Srv.UserEx GetMyAccount() {
			return base.Channel.GetMyAccount();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginGetMyAccount(System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public ValbeZa.Core.Srv.UserEx EndGetMyAccount(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.IAsyncResult OnBeginGetMyAccount(object[] inValues, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object[] OnEndGetMyAccount(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnGetMyAccountCompleted(object state) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void GetMyAccountAsync() {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void GetMyAccountAsync(object userState) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetConfiguration() {
			return base.Channel.GetConfiguration();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginGetConfiguration(System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string EndGetConfiguration(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.IAsyncResult OnBeginGetConfiguration(object[] inValues, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object[] OnEndGetConfiguration(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnGetConfigurationCompleted(object state) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void GetConfigurationAsync() {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void GetConfigurationAsync(object userState) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetConfigurationByName(string configName) {
			return base.Channel.GetConfigurationByName(configName);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginGetConfigurationByName(string configName, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public string EndGetConfigurationByName(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.IAsyncResult OnBeginGetConfigurationByName(object[] inValues, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object[] OnEndGetConfigurationByName(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnGetConfigurationByNameCompleted(object state) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void GetConfigurationByNameAsync(string configName) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void GetConfigurationByNameAsync(string configName, object userState) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SendActivationMessage(string targetComputerId, string details) {
			base.Channel.SendActivationMessage(targetComputerId, details);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginSendActivationMessage(string targetComputerId, string details, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void EndSendActivationMessage(System.IAsyncResult result) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.IAsyncResult OnBeginSendActivationMessage(object[] inValues, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object[] OnEndSendActivationMessage(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnSendActivationMessageCompleted(object state) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SendActivationMessageAsync(string targetComputerId, string details) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SendActivationMessageAsync(string targetComputerId, string details, object userState) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SendActivationMessage2ActivationKey(string activationKey, string targetComputerId, string details) {
			base.Channel.SendActivationMessage2ActivationKey(activationKey, targetComputerId, details);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginSendActivationMessage2ActivationKey(string activationKey, string targetComputerId, string details, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void EndSendActivationMessage2ActivationKey(System.IAsyncResult result) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.IAsyncResult OnBeginSendActivationMessage2ActivationKey(object[] inValues, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object[] OnEndSendActivationMessage2ActivationKey(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnSendActivationMessage2ActivationKeyCompleted(object state) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SendActivationMessage2ActivationKeyAsync(string activationKey, string targetComputerId, string details) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SendActivationMessage2ActivationKeyAsync(string activationKey, string targetComputerId, string details, object userState) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ValbeZaMessage GetActivationMessage() {
			return base.Channel.GetActivationMessage();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginGetActivationMessage(System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public ValbeZaMessage EndGetActivationMessage(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.IAsyncResult OnBeginGetActivationMessage(object[] inValues, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object[] OnEndGetActivationMessage(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnGetActivationMessageCompleted(object state) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void GetActivationMessageAsync() {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void GetActivationMessageAsync(object userState) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void MarkMessagesAsReaded(System.Collections.Generic.List<long> msgIds) {
			base.Channel.MarkMessagesAsReaded(msgIds);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginMarkMessagesAsReaded(System.Collections.Generic.List<long> msgIds, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void EndMarkMessagesAsReaded(System.IAsyncResult result) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.IAsyncResult OnBeginMarkMessagesAsReaded(object[] inValues, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object[] OnEndMarkMessagesAsReaded(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnMarkMessagesAsReadedCompleted(object state) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void MarkMessagesAsReadedAsync(System.Collections.Generic.List<long> msgIds) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void MarkMessagesAsReadedAsync(System.Collections.Generic.List<long> msgIds, object userState) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void MarkMessagesAsDeleted(System.Collections.Generic.List<long> msgIds) {
			base.Channel.MarkMessagesAsDeleted(msgIds);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginMarkMessagesAsDeleted(System.Collections.Generic.List<long> msgIds, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void EndMarkMessagesAsDeleted(System.IAsyncResult result) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.IAsyncResult OnBeginMarkMessagesAsDeleted(object[] inValues, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object[] OnEndMarkMessagesAsDeleted(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnMarkMessagesAsDeletedCompleted(object state) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void MarkMessagesAsDeletedAsync(System.Collections.Generic.List<long> msgIds) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void MarkMessagesAsDeletedAsync(System.Collections.Generic.List<long> msgIds, object userState) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void RequestOpenedMessages(System.DateTime startDt, int requestId) {
			base.Channel.RequestOpenedMessages(startDt, requestId);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void RequestOpenedMessagesWithPackage(System.DateTime startDt, int requestId, System.Collections.Generic.List<string> userPackagesList) {
			base.Channel.RequestOpenedMessagesWithPackage(startDt, requestId, userPackagesList);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void UpdateInstalledPackages(System.Collections.Generic.List<string> userPackagesList) {
			base.Channel.UpdateInstalledPackages(userPackagesList);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginRequestOpenedMessages(System.DateTime startDt, int requestId, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void EndRequestOpenedMessages(System.IAsyncResult result) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.IAsyncResult OnBeginRequestOpenedMessages(object[] inValues, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object[] OnEndRequestOpenedMessages(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnRequestOpenedMessagesCompleted(object state) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void RequestOpenedMessagesAsync(System.DateTime startDt, int requestId) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void RequestOpenedMessagesAsync(System.DateTime startDt, int requestId, object userState) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetUserDataDatafeedUsage(ValbeZa.Core.Srv.DatafeedUsageInfo info) {
			base.Channel.SetUserDataDatafeedUsage(info);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginSetUserDataDatafeedUsage(ValbeZa.Core.Srv.DatafeedUsageInfo info, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void EndSetUserDataDatafeedUsage(System.IAsyncResult result) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.IAsyncResult OnBeginSetUserDataDatafeedUsage(object[] inValues, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object[] OnEndSetUserDataDatafeedUsage(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnSetUserDataDatafeedUsageCompleted(object state) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetUserDataDatafeedUsageAsync(ValbeZa.Core.Srv.DatafeedUsageInfo info) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetUserDataDatafeedUsageAsync(ValbeZa.Core.Srv.DatafeedUsageInfo info, object userState) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SendUsageStatistics(ValbeZa.Core.Srv.SendUsageStatisticsRequest request) {
			base.Channel.SendUsageStatistics(request);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginSendUsageStatistics(ValbeZa.Core.Srv.SendUsageStatisticsRequest request, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void EndSendUsageStatistics(System.IAsyncResult result) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.IAsyncResult OnBeginSendUsageStatistics(object[] inValues, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object[] OnEndSendUsageStatistics(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnSendUsageStatisticsCompleted(object state) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SendUsageStatisticsAsync(ValbeZa.Core.Srv.SendUsageStatisticsRequest request) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SendUsageStatisticsAsync(ValbeZa.Core.Srv.SendUsageStatisticsRequest request, object userState) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ValbeZa.Core.Srv.LogsCollectorIgnoreList GetLogsCollectorIgnoreList(ValbeZa.Core.Srv.PagingPageDescriptor page) {
			return base.Channel.GetLogsCollectorIgnoreList(page);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginGetLogsCollectorIgnoreList(ValbeZa.Core.Srv.PagingPageDescriptor page, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public ValbeZa.Core.Srv.LogsCollectorIgnoreList EndGetLogsCollectorIgnoreList(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.IAsyncResult OnBeginGetLogsCollectorIgnoreList(object[] inValues, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object[] OnEndGetLogsCollectorIgnoreList(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnGetLogsCollectorIgnoreListCompleted(object state) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void GetLogsCollectorIgnoreListAsync(ValbeZa.Core.Srv.PagingPageDescriptor page) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void GetLogsCollectorIgnoreListAsync(ValbeZa.Core.Srv.PagingPageDescriptor page, object userState) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ValbeZa.Core.Srv.LogsCollectorUploadState GetLogsCollectorUploadState() {
			return base.Channel.GetLogsCollectorUploadState();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginGetLogsCollectorUploadState(System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public ValbeZa.Core.Srv.LogsCollectorUploadState EndGetLogsCollectorUploadState(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.IAsyncResult OnBeginGetLogsCollectorUploadState(object[] inValues, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object[] OnEndGetLogsCollectorUploadState(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnGetLogsCollectorUploadStateCompleted(object state) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void GetLogsCollectorUploadStateAsync() {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void GetLogsCollectorUploadStateAsync(object userState) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void UploadLogsCollectorLogs(ValbeZa.Core.Srv.LogsCollectorUploadRequest request) {
			base.Channel.UploadLogsCollectorLogs(request);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginUploadLogsCollectorLogs(ValbeZa.Core.Srv.LogsCollectorUploadRequest request, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void EndUploadLogsCollectorLogs(System.IAsyncResult result) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.IAsyncResult OnBeginUploadLogsCollectorLogs(object[] inValues, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object[] OnEndUploadLogsCollectorLogs(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnUploadLogsCollectorLogsCompleted(object state) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void UploadLogsCollectorLogsAsync(ValbeZa.Core.Srv.LogsCollectorUploadRequest request) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void UploadLogsCollectorLogsAsync(ValbeZa.Core.Srv.LogsCollectorUploadRequest request, object userState) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ValbeZa.Core.Srv.CommissionCollectorUploadState GetCommissionCollectorUploadState(ValbeZa.Core.Srv.CommissionCollectorUploadStateRequest request) {
			return base.Channel.GetCommissionCollectorUploadState(request);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginGetCommissionCollectorUploadState(ValbeZa.Core.Srv.CommissionCollectorUploadStateRequest request, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public ValbeZa.Core.Srv.CommissionCollectorUploadState EndGetCommissionCollectorUploadState(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.IAsyncResult OnBeginGetCommissionCollectorUploadState(object[] inValues, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object[] OnEndGetCommissionCollectorUploadState(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnGetCommissionCollectorUploadStateCompleted(object state) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void GetCommissionCollectorUploadStateAsync(ValbeZa.Core.Srv.CommissionCollectorUploadStateRequest request) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void GetCommissionCollectorUploadStateAsync(ValbeZa.Core.Srv.CommissionCollectorUploadStateRequest request, object userState) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void UploadCommissionCollectorLogs(ValbeZa.Core.Srv.CommissionCollectorUploadRequest request) {
			base.Channel.UploadCommissionCollectorLogs(request);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginUploadCommissionCollectorLogs(ValbeZa.Core.Srv.CommissionCollectorUploadRequest request, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void EndUploadCommissionCollectorLogs(System.IAsyncResult result) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.IAsyncResult OnBeginUploadCommissionCollectorLogs(object[] inValues, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object[] OnEndUploadCommissionCollectorLogs(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnUploadCommissionCollectorLogsCompleted(object state) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void UploadCommissionCollectorLogsAsync(ValbeZa.Core.Srv.CommissionCollectorUploadRequest request) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void UploadCommissionCollectorLogsAsync(ValbeZa.Core.Srv.CommissionCollectorUploadRequest request, object userState) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool CheckNewProductName(string productName) {
			return base.Channel.CheckNewProductName(productName);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginCheckNewProductName(string productName, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public bool EndCheckNewProductName(System.IAsyncResult result) {
			return true;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.IAsyncResult OnBeginCheckNewProductName(object[] inValues, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object[] OnEndCheckNewProductName(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnCheckNewProductNameCompleted(object state) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void CheckNewProductNameAsync(string productName) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void CheckNewProductNameAsync(string productName, object userState) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public System.Collections.Generic.List<ValbeZa.Core.Srv.ProductDesc> GetMyProducts() {
			return base.Channel.GetMyProducts();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginGetMyProducts(System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.Collections.Generic.List<ValbeZa.Core.Srv.ProductDesc> EndGetMyProducts(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.IAsyncResult OnBeginGetMyProducts(object[] inValues, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object[] OnEndGetMyProducts(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnGetMyProductsCompleted(object state) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void GetMyProductsAsync() {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void GetMyProductsAsync(object userState) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool TrialTopLicense() {
			return base.Channel.TrialTopLicense();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginTrialTopLicense(System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public bool EndTrialTopLicense(System.IAsyncResult result) {
			return true;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.IAsyncResult OnBeginTrialTopLicense(object[] inValues, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object[] OnEndTrialTopLicense(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnTrialTopLicenseCompleted(object state) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void TrialTopLicenseAsync() {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void TrialTopLicenseAsync(object userState) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SendMobileNotification(SendMobileNotificationParams parameters) {
			base.Channel.SendMobileNotification(parameters);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginSendMobileNotification(SendMobileNotificationParams parameters, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void EndSendMobileNotification(System.IAsyncResult result) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.IAsyncResult OnBeginSendMobileNotification(object[] inValues, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object[] OnEndSendMobileNotification(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnSendMobileNotificationCompleted(object state) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SendMobileNotificationAsync(SendMobileNotificationParams parameters) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SendMobileNotificationAsync(SendMobileNotificationParams parameters, object userState) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Subscribe(ValbeZa.Core.Srv.Subscription subscription, ValbeZa.Core.Srv.SubscriptionInitialRequest request) {
			base.Channel.Subscribe(subscription, request);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginSubscribe(ValbeZa.Core.Srv.Subscription subscription, ValbeZa.Core.Srv.SubscriptionInitialRequest request, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void EndSubscribe(System.IAsyncResult result) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.IAsyncResult OnBeginSubscribe(object[] inValues, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object[] OnEndSubscribe(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnSubscribeCompleted(object state) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SubscribeAsync(ValbeZa.Core.Srv.Subscription subscription, ValbeZa.Core.Srv.SubscriptionInitialRequest request) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SubscribeAsync(ValbeZa.Core.Srv.Subscription subscription, ValbeZa.Core.Srv.SubscriptionInitialRequest request, object userState) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Unsubscribe(ValbeZa.Core.Srv.Subscription subscription) {
			base.Channel.Unsubscribe(subscription);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginUnsubscribe(ValbeZa.Core.Srv.Subscription subscription, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void EndUnsubscribe(System.IAsyncResult result) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.IAsyncResult OnBeginUnsubscribe(object[] inValues, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object[] OnEndUnsubscribe(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnUnsubscribeCompleted(object state) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void UnsubscribeAsync(ValbeZa.Core.Srv.Subscription subscription) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void UnsubscribeAsync(ValbeZa.Core.Srv.Subscription subscription, object userState) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void RequestEconobLastSentiments(ValbeZa.Core.Srv.EconobLastSentimentsRequest request) {
			base.Channel.RequestEconobLastSentiments(request);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginRequestEconobLastSentiments(ValbeZa.Core.Srv.EconobLastSentimentsRequest request, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void EndRequestEconobLastSentiments(System.IAsyncResult result) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.IAsyncResult OnBeginRequestEconobLastSentiments(object[] inValues, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object[] OnEndRequestEconobLastSentiments(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnRequestEconobLastSentimentsCompleted(object state) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void RequestEconobLastSentimentsAsync(ValbeZa.Core.Srv.EconobLastSentimentsRequest request) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void RequestEconobLastSentimentsAsync(ValbeZa.Core.Srv.EconobLastSentimentsRequest request, object userState) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void RequestEconobSentiments(ValbeZa.Core.Srv.EconobSentimentsRequest request) {
			base.Channel.RequestEconobSentiments(request);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginRequestEconobSentiments(ValbeZa.Core.Srv.EconobSentimentsRequest request, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void EndRequestEconobSentiments(System.IAsyncResult result) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.IAsyncResult OnBeginRequestEconobSentiments(object[] inValues, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object[] OnEndRequestEconobSentiments(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnRequestEconobSentimentsCompleted(object state) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void RequestEconobSentimentsAsync(ValbeZa.Core.Srv.EconobSentimentsRequest request) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void RequestEconobSentimentsAsync(ValbeZa.Core.Srv.EconobSentimentsRequest request, object userState) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void RequestEconobSentimentsAvg(ValbeZa.Core.Srv.EconobSentimentsAvgRequest request) {
			base.Channel.RequestEconobSentimentsAvg(request);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginRequestEconobSentimentsAvg(ValbeZa.Core.Srv.EconobSentimentsAvgRequest request, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public void EndRequestEconobSentimentsAvg(System.IAsyncResult result) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.IAsyncResult OnBeginRequestEconobSentimentsAvg(object[] inValues, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object[] OnEndRequestEconobSentimentsAvg(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnRequestEconobSentimentsAvgCompleted(object state) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void RequestEconobSentimentsAvgAsync(ValbeZa.Core.Srv.EconobSentimentsAvgRequest request) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void RequestEconobSentimentsAvgAsync(ValbeZa.Core.Srv.EconobSentimentsAvgRequest request, object userState) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ValbeZa.Core.Srv.EconobNewsClassificationsDesc GetEconobClassifications() {
			return base.Channel.GetEconobClassifications();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginGetEconobClassifications(System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public ValbeZa.Core.Srv.EconobNewsClassificationsDesc EndGetEconobClassifications(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.IAsyncResult OnBeginGetEconobClassifications(object[] inValues, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object[] OnEndGetEconobClassifications(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnGetEconobClassificationsCompleted(object state) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void GetEconobClassificationsAsync() {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void GetEconobClassificationsAsync(object userState) {}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ValbeZa.Core.Srv.PrivateLabel GetPrivateLabel(ValbeZa.Core.Srv.PrivateLabelQuery query) {
			return base.Channel.GetPrivateLabel(query);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public System.IAsyncResult BeginGetPrivateLabel(ValbeZa.Core.Srv.PrivateLabelQuery query, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		[System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
		public ValbeZa.Core.Srv.PrivateLabel EndGetPrivateLabel(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private System.IAsyncResult OnBeginGetPrivateLabel(object[] inValues, System.AsyncCallback callback, object asyncState) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private object[] OnEndGetPrivateLabel(System.IAsyncResult result) {
			return null;
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void OnGetPrivateLabelCompleted(object state) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void GetPrivateLabelAsync(ValbeZa.Core.Srv.PrivateLabelQuery query) {}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void GetPrivateLabelAsync(ValbeZa.Core.Srv.PrivateLabelQuery query, object userState) {}
	}
}
