using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.ServiceModel;
using ValbeZa.Servers.Instruments;

namespace ValbeZa.Servers.InstrumentsV2
{
    [DebuggerStepThrough]
    [DataContract(Name = "InstrumentsV2SearchParams", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    [Serializable]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    public class InstrumentsV2SearchParams : IExtensibleDataObject, INotifyPropertyChanged
    {
        [OptionalField]
        private List<int> _categoryIdsField;
        [OptionalField]
        private List<int> _currenciesField;
        [OptionalField]
        private List<DatafeedInstrumentsVersion> _datafeedsWithVersionsField;
        [OptionalField]
        private List<int> _exchangesField;
        [OptionalField]
        private bool? _ignoreCacheField;
        [OptionalField]
        private List<int> _instrumentTypesField;
        [OptionalField]
        private ClientInstrumentsVersion _instrumentsVersionField;
        [OptionalField]
        private InstrumentsSearchParamsMappingDeliveryMode _mappingDeliveryModeField;
        [OptionalField]
        private Paging _pagingField;
        [OptionalField]
        private InstrumentsSearchParamsPatterContext _searchPatterContextField;
        [OptionalField]
        private string _searchPatternField;
        [OptionalField]
        private Dictionary<string, int?> _symbolsWithVersionField;

        [NonSerialized]
        private ExtensionDataObject _extensionData;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get
            {
                return _extensionData;
            }
            set
            {
                _extensionData = value;
            }
        }

        [DataMember]
        public List<int> CategoryIds
        {
            get
            {
                return _categoryIdsField;
            }
            set
            {
                _categoryIdsField = value;
            }
        }

        [DataMember]
        public List<int> Currencies
        {
            get
            {
                return _currenciesField;
            }
            set
            {
                _currenciesField = value;
            }
        }

        [DataMember]
        public List<DatafeedInstrumentsVersion> DatafeedsWithVersions
        {
            get
            {
                return _datafeedsWithVersionsField;
            }
            set
            {
                _datafeedsWithVersionsField = value;
            }
        }

        [DataMember]
        public List<int> Exchanges
        {
            get
            {
                return _exchangesField;
            }
            set
            {
                _exchangesField = value;
            }
        }

        [DataMember]
        public bool? IgnoreCache
        {
            get
            {
                return _ignoreCacheField;
            }
            set
            {
                _ignoreCacheField = value;
            }
        }

        [DataMember]
        public List<int> InstrumentTypes
        {
            get
            {
                return _instrumentTypesField;
            }
            set
            {
                _instrumentTypesField = value;
            }
        }

        [DataMember]
        public ClientInstrumentsVersion InstrumentsVersion
        {
            get
            {
                return _instrumentsVersionField;
            }
            set
            {
                _instrumentsVersionField = value;
            }
        }

        [DataMember]
        public InstrumentsSearchParamsMappingDeliveryMode MappingDeliveryMode
        {
            get
            {
                return _mappingDeliveryModeField;
            }
            set
            {
                _mappingDeliveryModeField = value;
            }
        }

        [DataMember]
        public Paging Paging
        {
            get
            {
                return _pagingField;
            }
            set
            {
                _pagingField = value;
            }
        }

        [DataMember]
        public InstrumentsSearchParamsPatterContext SearchPatterContext
        {
            get
            {
                return _searchPatterContextField;
            }
            set
            {
                _searchPatterContextField = value;
            }
        }

        [DataMember]
        public string SearchPattern
        {
            get
            {
                return _searchPatternField;
            }
            set
            {
                _searchPatternField = value;
            }
        }

        [DataMember]
        public Dictionary<string, int?> SymbolsWithVersion
        {
            get
            {
                return _symbolsWithVersionField;
            }
            set
            {
                _symbolsWithVersionField = value;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
        protected void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [DebuggerStepThrough]
    [DataContract(Name = "DatafeedInstrumentsVersion", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    [Serializable]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    public class DatafeedInstrumentsVersion : IExtensibleDataObject, INotifyPropertyChanged
    {

        [OptionalField]
        private System.Guid DatafeedIdField;

        [OptionalField]
        private System.Nullable<ulong> InstrumentsRevisionField;

        [OptionalField]
        private System.Nullable<ulong> MappingsRevisionField;

        [NonSerialized]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;

        [Browsable(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData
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

        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Guid DatafeedId
        {
            get
            {
                return this.DatafeedIdField;
            }
            set
            {
                this.DatafeedIdField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<ulong> InstrumentsRevision
        {
            get
            {
                return this.InstrumentsRevisionField;
            }
            set
            {
                this.InstrumentsRevisionField = value;
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false)]
        public System.Nullable<ulong> MappingsRevision
        {
            get
            {
                return this.MappingsRevisionField;
            }
            set
            {
                this.MappingsRevisionField = value;
            }
        }
        
        public event PropertyChangedEventHandler PropertyChanged;

        [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
        protected void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [DebuggerStepThrough]
    [DataContract(Name = "InstrumentsV2SearchResult", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
    [Serializable]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    public class InstrumentsV2SearchResult : IExtensibleDataObject, INotifyPropertyChanged
    {
        [OptionalField]
        private bool? _hasMoreField;
        [OptionalField]
        private List<Instrument> _instrumentsField;
        [OptionalField]
        private int? _totalCountField;
        [OptionalField]
        private List<DatafeedInstrumentsVersion> _versionsField;

        [NonSerialized]
        private ExtensionDataObject _extensionData;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get
            {
                return _extensionData;
            }
            set
            {
                _extensionData = value;
            }
        }

        [DataMember]
        public bool? HasMore
        {
            get
            {
                return _hasMoreField;
            }
            set
            {
                _hasMoreField = value;
            }
        }

        [DataMember]
        public List<Instrument> Instruments
        {
            get
            {
                return _instrumentsField;
            }
            set
            {
                _instrumentsField = value;
            }
        }

        [DataMember]
        public int? TotalCount
        {
            get
            {
                return _totalCountField;
            }
            set
            {
                _totalCountField = value;
            }
        }

        [DataMember]
        public List<DatafeedInstrumentsVersion> Versions
        {
            get
            {
                return _versionsField;
            }
            set
            {
                _versionsField = value;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
        protected void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }

    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class ValbeZaInstrumentsV2ServiceClient : ClientBase<ValbeZaInstrumentsV2Service>, ValbeZaInstrumentsV2Service
    {
        public ValbeZaInstrumentsV2ServiceClient()
        {
        }

        public ValbeZaInstrumentsV2ServiceClient(string endpointConfigurationName) :
            base(endpointConfigurationName)
        {

        }

        public ValbeZaInstrumentsV2ServiceClient(string endpointConfigurationName, string remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }

        public ValbeZaInstrumentsV2ServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
            base(endpointConfigurationName, remoteAddress)
        {
        }

        public ValbeZaInstrumentsV2ServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
            base(binding, remoteAddress)
        {
        }

        public InstrumentsV2SearchResult GetInstruments(string appToken, InstrumentsV2SearchParams parameters)
        {
            return Channel.GetInstruments(appToken, parameters);
        }

        public System.Threading.Tasks.Task<InstrumentsV2SearchResult> GetInstrumentsAsync(string appToken, InstrumentsV2SearchParams parameters)
        {
            return Channel.GetInstrumentsAsync(appToken, parameters);
        }
    }

}
