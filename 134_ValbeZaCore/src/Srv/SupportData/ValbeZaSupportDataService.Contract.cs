namespace ValbeZa.Core.Srv.SupportData
{
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    using System.CodeDom.Compiler;
    using System.Threading.Tasks;
    

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    public enum DataFormat {
        
        /// <remarks/>
        Zip,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    public enum ServiceErrorInfoType {
        
        /// <remarks/>
        Unknown,
        
        /// <remarks/>
        IncorectLoginInfomation,
        
        /// <remarks/>
        NotLogined,
        
        /// <remarks/>
        AccessDenied,
        
        /// <remarks/>
        EmptyString,
        
        /// <remarks/>
        EmptyList,
        
        /// <remarks/>
        NotSupport,
        
        /// <remarks/>
        NotConnected,
        
        /// <remarks/>
        DatabaseFault,
        
        /// <remarks/>
        InternalError,
        
        /// <remarks/>
        ServiceArgumentIncorrect,
        
        /// <remarks/>
        ActivationKeyDoesNotExists,
        
        /// <remarks/>
        BadRequest,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Srv.SupportData.ValbeZaSupportDataService", SessionMode=System.ServiceModel.SessionMode.NotAllowed)]
    internal interface ValbeZaSupportDataService {
        
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValbeZaSupportDataService/UploadSupportData", ReplyAction="http://tempuri.org/ValbeZaSupportDataService/UploadSupportDataResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceErrorInfo), Action="http://tempuri.org/ValbeZaSupportDataService/UploadSupportDataServiceErrorInfoFaul" +
            "t", Name="ServiceErrorInfo", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
        UploadSupportDataResponse UploadSupportData(SupportData request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ValbeZaSupportDataService/UploadSupportData", ReplyAction="http://tempuri.org/ValbeZaSupportDataService/UploadSupportDataResponse")]
        System.Threading.Tasks.Task<UploadSupportDataResponse> UploadSupportDataAsync(SupportData request);
    }
}
