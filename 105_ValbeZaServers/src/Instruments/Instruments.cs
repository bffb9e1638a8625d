using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;
namespace ValbeZa.Servers.Instruments
{
	[DebuggerStepThrough]
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[DataContract(Name = "InstrumentsListNameWithVersion", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
	[Serializable]
	public class InstrumentsListNameWithVersion : IExtensibleDataObject, INotifyPropertyChanged
	{
		[NonSerialized]
		private ExtensionDataObject extensionDataField;

		[OptionalField]
		private string nameField;

		[OptionalField]
		private int versionField;

		private PropertyChangedEventHandler propertyChangedHandler;

		[Browsable(false)]
		public ExtensionDataObject ExtensionData
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.extensionDataField;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.extensionDataField = value;
			}
		}

		[DataMember]
		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.nameField;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.nameField = value;
				this.RaisePropertyChanged("Name");
			}
		}

		[DataMember]
		public int Version
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.versionField;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.versionField = value;
				this.RaisePropertyChanged("Version");
			}
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				this.propertyChangedHandler += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				this.propertyChangedHandler -= value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void RaisePropertyChanged(string propertyName)
		{
			this.propertyChangedHandler?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}
	}
	[DataContract(Name = "InstrumentsMappingsRevisionsRequest", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[DebuggerStepThrough]
	[Serializable]
	public class InstrumentsMappingsRevisionsRequest : IExtensibleDataObject, INotifyPropertyChanged
	{
		[NonSerialized]
		private ExtensionDataObject extensionDataField;

		[OptionalField]
		private List<Guid> datafeedsField;

		private PropertyChangedEventHandler propertyChangedHandler;

		[Browsable(false)]
		public ExtensionDataObject ExtensionData
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.extensionDataField;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.extensionDataField = value;
			}
		}

		[DataMember]
		public List<Guid> Datafeeds
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.datafeedsField;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.datafeedsField = value;
				this.RaisePropertyChanged("Datafeeds");
			}
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				this.propertyChangedHandler += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				this.propertyChangedHandler -= value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void RaisePropertyChanged(string propertyName)
		{
			this.propertyChangedHandler?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}
	}
	[DataContract(Name = "InstrumentsMappingsRevisionsResult", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
	[DebuggerStepThrough]
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[Serializable]
	public class InstrumentsMappingsRevisionsResult : IExtensibleDataObject, INotifyPropertyChanged
	{
		[NonSerialized]
		private ExtensionDataObject extensionDataField;

		[OptionalField]
		private List<InstrumentsMappingsRevision> revisionsField;

		private PropertyChangedEventHandler propertyChangedHandler;

		[Browsable(false)]
		public ExtensionDataObject ExtensionData
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.extensionDataField;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.extensionDataField = value;
			}
		}

		[DataMember]
		public List<InstrumentsMappingsRevision> Revisions
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.revisionsField;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.revisionsField = value;
				this.RaisePropertyChanged("Revisions");
			}
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				this.propertyChangedHandler += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				this.propertyChangedHandler -= value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void RaisePropertyChanged(string propertyName)
		{
			this.propertyChangedHandler?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}
	}
	[DataContract(Name = "InstrumentsMappingsRevision", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
	[DebuggerStepThrough]
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[Serializable]
	public class InstrumentsMappingsRevision : IExtensibleDataObject, INotifyPropertyChanged
	{
		[NonSerialized]
		private ExtensionDataObject extensionDataField;

		[OptionalField]
		private Guid datafeedField;

		[OptionalField]
		private ulong revisionField;

		private PropertyChangedEventHandler propertyChangedHandler;

		[Browsable(false)]
		public ExtensionDataObject ExtensionData
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.extensionDataField;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.extensionDataField = value;
			}
		}

		[DataMember]
		public Guid Datafeed
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return datafeedField;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[DataMember]
		public ulong Revision
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0uL;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				this.propertyChangedHandler += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				this.propertyChangedHandler -= value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void RaisePropertyChanged(string propertyName)
		{
			this.propertyChangedHandler?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}
	}
	[DebuggerStepThrough]
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[DataContract(Name = "InstrumentFeedbackParams", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
	[Serializable]
	public class InstrumentFeedbackParams : IExtensibleDataObject, INotifyPropertyChanged
	{
		[NonSerialized]
		private ExtensionDataObject extensionDataField;

		[OptionalField]
		private string activationKeyField;

		[OptionalField]
		private int idField;

		[OptionalField]
		private string instrumentDumpField;

		[OptionalField]
		private int? instrumentIdField;

		[OptionalField]
		private string messageField;

		[OptionalField]
		private InstrumentFeedbackState stateField;

		[OptionalField]
		private string symbolField;

		private PropertyChangedEventHandler propertyChangedHandler;

		[Browsable(false)]
		public ExtensionDataObject ExtensionData
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.extensionDataField;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.extensionDataField = value;
			}
		}

		[DataMember]
		public string ActivationKey
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.activationKeyField;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.activationKeyField = value;
				this.RaisePropertyChanged("ActivationKey");
			}
		}

		[DataMember]
		public int Id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.idField;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.idField = value;
				this.RaisePropertyChanged("Id");
			}
		}

		[DataMember]
		public string InstrumentDump
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.instrumentDumpField;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.instrumentDumpField = value;
				this.RaisePropertyChanged("InstrumentDump");
			}
		}

		[DataMember]
		public int? InstrumentId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.instrumentIdField;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.instrumentIdField = value;
				this.RaisePropertyChanged("InstrumentId");
			}
		}

		[DataMember]
		public string Message
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.messageField;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.messageField = value;
				this.RaisePropertyChanged("Message");
			}
		}

		[DataMember]
		public InstrumentFeedbackState State
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return stateField;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[DataMember]
		public string Symbol
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.symbolField;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.symbolField = value;
				this.RaisePropertyChanged("Symbol");
			}
		}

		public event PropertyChangedEventHandler PropertyChanged
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			add
			{
				this.propertyChangedHandler += value;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
				this.propertyChangedHandler -= value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void RaisePropertyChanged(string propertyName)
		{
			this.propertyChangedHandler?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}
	}
	[DebuggerStepThrough]
	[DataContract(Name = "ClientInstrumentsVersion", Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[Serializable]
	public class ClientInstrumentsVersion
	{
		private int? instrumentTypeVersionField;

		private int? exchangeVersionField;

		private int? currencyVersionField;

		[DataMember]
		public int? InstrumentTypeVersion
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.instrumentTypeVersionField;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.instrumentTypeVersionField = value;
			}
		}

		[DataMember]
		public int? ExchangeVersion
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.exchangeVersionField;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.exchangeVersionField = value;
			}
		}

		[DataMember]
		public int? CurrencyVersion
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.currencyVersionField;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.currencyVersionField = value;
			}
		}

		[DataMember]
		public bool IsDb64 { get; set; }

		[DataMember]
		public string WindowsLanguageIdHex { get; set; }

		[DataMember]
		public int Revision { get; set; }

		[DataMember]
		public string UserDisplayName { get; set; }

		[DataMember]
		public DateTime BuildDate { get; set; }
	}
	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	public class ValbeZaInstrumentsServiceClient : ClientBase<ValbeZaInstrumentsService>, ValbeZaInstrumentsService
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ValbeZaInstrumentsServiceClient()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ValbeZaInstrumentsServiceClient(string endpointConfigurationName) : base(endpointConfigurationName)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ValbeZaInstrumentsServiceClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ValbeZaInstrumentsServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ValbeZaInstrumentsServiceClient(Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public InstrumentsSearchResult GetInstruments(string appToken, InstrumentsSearchParams parameters)
		{
			return base.Channel.GetInstruments(appToken, parameters);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Task<InstrumentsSearchResult> GetInstrumentsAsync(string appToken, InstrumentsSearchParams parameters)
		{
			return base.Channel.GetInstrumentsAsync(appToken, parameters);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public InstrumentsMappingsCategoriesResult GetInstrumentMappingsCategories(string appToken)
		{
			return base.Channel.GetInstrumentMappingsCategories(appToken);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Task<InstrumentsMappingsCategoriesResult> GetInstrumentMappingsCategoriesAsync(string appToken)
		{
			return base.Channel.GetInstrumentMappingsCategoriesAsync(appToken);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public InstrumentMappingsSearchResult GetInstrumentMappings(string appToken, InstrumentMappingsSearchParams parameters)
		{
			return base.Channel.GetInstrumentMappings(appToken, parameters);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Task<InstrumentMappingsSearchResult> GetInstrumentMappingsAsync(string appToken, InstrumentMappingsSearchParams parameters)
		{
			return base.Channel.GetInstrumentMappingsAsync(appToken, parameters);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AvailableInstrumentsParams GetAvailableInstrumentsParams4Datafeed(string appToken, Guid datafeedId, ClientInstrumentsVersion clientVersion = null)
		{
			return base.Channel.GetAvailableInstrumentsParams4Datafeed(appToken, datafeedId, clientVersion);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Task<AvailableInstrumentsParams> GetAvailableInstrumentsParams4DatafeedAsync(string appToken, Guid datafeedId, ClientInstrumentsVersion clientVersion = null)
		{
			return base.Channel.GetAvailableInstrumentsParams4DatafeedAsync(appToken, datafeedId, clientVersion);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public InstrumentsListsSearchResult SearchInstrumentsLists(string appToken, InstrumentsListsSearchParams parameters)
		{
			return base.Channel.SearchInstrumentsLists(appToken, parameters);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Task<InstrumentsListsSearchResult> SearchInstrumentsListsAsync(string appToken, InstrumentsListsSearchParams parameters)
		{
			return base.Channel.SearchInstrumentsListsAsync(appToken, parameters);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public InstrumentsListsResult GetInstrumentLists(string appToken, List<string> listNames)
		{
			return base.Channel.GetInstrumentLists(appToken, listNames);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Task<InstrumentsListsResult> GetInstrumentListsAsync(string appToken, List<string> listNames)
		{
			return base.Channel.GetInstrumentListsAsync(appToken, listNames);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public InstrumentsListsResult GetInstrumentListsIfNewer(string appToken, List<InstrumentsListNameWithVersion> listNames)
		{
			return base.Channel.GetInstrumentListsIfNewer(appToken, listNames);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Task<InstrumentsListsResult> GetInstrumentListsIfNewerAsync(string appToken, List<InstrumentsListNameWithVersion> listNames)
		{
			return base.Channel.GetInstrumentListsIfNewerAsync(appToken, listNames);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public InstrumentsMappingsRevisionsResult GetInstrumentsMappingsRevisions(string appToken, InstrumentsMappingsRevisionsRequest parameters)
		{
			return base.Channel.GetInstrumentsMappingsRevisions(appToken, parameters);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Task<InstrumentsMappingsRevisionsResult> GetInstrumentsMappingsRevisionsAsync(string appToken, InstrumentsMappingsRevisionsRequest parameters)
		{
			return base.Channel.GetInstrumentsMappingsRevisionsAsync(appToken, parameters);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SendInstrumentFeedback(string appToken, InstrumentFeedbackParams feedback)
		{
			base.Channel.SendInstrumentFeedback(appToken, feedback);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Task SendInstrumentFeedbackAsync(string appToken, InstrumentFeedbackParams feedback)
		{
			return base.Channel.SendInstrumentFeedbackAsync(appToken, feedback);
		}
	}
}
