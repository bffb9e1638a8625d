namespace ValbeZa.Core.Srv.SupportData
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.2102.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")] 
    public class ServiceErrorInfo : object, System.ComponentModel.INotifyPropertyChanged {
        private ServiceErrorInfoType errTypeField;

        private string messageField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ServiceErrorInfoType ErrType {
            get {
                return this.errTypeField;
            }
            set {
                this.errTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ErrTypeSpecified {
            get {
                return true;
            }
            set {
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Order=1)]
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="SupportData", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    internal class SupportData {

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ActivationKey;

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ApplicationToken;

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ComputerId;

        [System.ServiceModel.MessageHeaderAttribute(Namespace="http://tempuri.org/")]
        public DataFormat DataFormat;

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.IO.Stream Data;

        public SupportData() {
        }
        
        public SupportData(string ActivationKey, string ApplicationToken, string ComputerId, DataFormat DataFormat, System.IO.Stream Data) {
            this.ActivationKey = ActivationKey;
            this.ApplicationToken = ApplicationToken;
            this.ComputerId = ComputerId;
            this.DataFormat = DataFormat;
            this.Data = Data;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class UploadSupportDataResponse {

        public UploadSupportDataResponse() {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal class ValbeZaSupportDataServiceClient : System.ServiceModel.ClientBase<ValbeZaSupportDataService>, ValbeZaSupportDataService {
        
        public ValbeZaSupportDataServiceClient() {
        }
        
        public ValbeZaSupportDataServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ValbeZaSupportDataServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ValbeZaSupportDataServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ValbeZaSupportDataServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UploadSupportDataResponse ValbeZaSupportDataService.UploadSupportData(SupportData request) {
            return base.Channel.UploadSupportData(request);
        }
        
        public void UploadSupportData(string ActivationKey, string ApplicationToken, string ComputerId, DataFormat DataFormat, System.IO.Stream Data) {
            ((ValbeZaSupportDataService)this).UploadSupportData(new SupportData(ActivationKey, ApplicationToken, ComputerId, DataFormat, Data));
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UploadSupportDataResponse> ValbeZaSupportDataService.UploadSupportDataAsync(SupportData request) {
            return base.Channel.UploadSupportDataAsync(request);
        }
        
        public System.Threading.Tasks.Task<UploadSupportDataResponse> UploadSupportDataAsync(string ActivationKey, string ApplicationToken, string ComputerId, DataFormat DataFormat, System.IO.Stream Data) {
            return ((ValbeZaSupportDataService)this).UploadSupportDataAsync(new SupportData(ActivationKey, ApplicationToken, ComputerId, DataFormat, Data));
        }
    }
}
