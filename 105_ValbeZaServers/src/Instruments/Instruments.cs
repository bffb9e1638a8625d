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
				return default(ExtensionDataObject);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[DataMember]
		public string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (string)null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[DataMember]
		public int Version
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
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
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void RaisePropertyChanged(string propertyName)
		{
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
				return default(ExtensionDataObject);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[DataMember]
		public List<Guid> Datafeeds
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (List<Guid>)null;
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
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void RaisePropertyChanged(string propertyName)
		{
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
				return default(ExtensionDataObject);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[DataMember]
		public List<InstrumentsMappingsRevision> Revisions
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (List<InstrumentsMappingsRevision>)null;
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
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void RaisePropertyChanged(string propertyName)
		{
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
				return default(ExtensionDataObject);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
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
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void RaisePropertyChanged(string propertyName)
		{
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
				return default(ExtensionDataObject);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[DataMember]
		public string ActivationKey
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (string)null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[DataMember]
		public int Id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return 0;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[DataMember]
		public string InstrumentDump
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (string)null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[DataMember]
		public int? InstrumentId
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(int?);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[DataMember]
		public string Message
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return (string)null;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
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
				return (string)null;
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
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			remove
			{
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void RaisePropertyChanged(string propertyName)
		{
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
				return default(int?);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[DataMember]
		public int? ExchangeVersion
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(int?);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}

		[DataMember]
		public int? CurrencyVersion
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return default(int?);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
			}
		}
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
		public ValbeZaInstrumentsServiceClient(string endpointConfigurationName)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ValbeZaInstrumentsServiceClient(string endpointConfigurationName, string remoteAddress)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ValbeZaInstrumentsServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ValbeZaInstrumentsServiceClient(Binding binding, EndpointAddress remoteAddress)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public InstrumentsSearchResult GetInstruments(string appToken, InstrumentsSearchParams parameters)
		{
			return (InstrumentsSearchResult)null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Task<InstrumentsSearchResult> GetInstrumentsAsync(string appToken, InstrumentsSearchParams parameters)
		{
			return default(Task<InstrumentsSearchResult>);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public InstrumentsMappingsCategoriesResult GetInstrumentMappingsCategories(string appToken)
		{
			return (InstrumentsMappingsCategoriesResult)null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Task<InstrumentsMappingsCategoriesResult> GetInstrumentMappingsCategoriesAsync(string appToken)
		{
			return default(Task<InstrumentsMappingsCategoriesResult>);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public InstrumentMappingsSearchResult GetInstrumentMappings(string appToken, InstrumentMappingsSearchParams parameters)
		{
			return (InstrumentMappingsSearchResult)null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Task<InstrumentMappingsSearchResult> GetInstrumentMappingsAsync(string appToken, InstrumentMappingsSearchParams parameters)
		{
			return default(Task<InstrumentMappingsSearchResult>);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public AvailableInstrumentsParams GetAvailableInstrumentsParams4Datafeed(string appToken, Guid datafeedId, ClientInstrumentsVersion clientVersion = null)
		{
			return (AvailableInstrumentsParams)null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Task<AvailableInstrumentsParams> GetAvailableInstrumentsParams4DatafeedAsync(string appToken, Guid datafeedId, ClientInstrumentsVersion clientVersion = null)
		{
			return default(Task<AvailableInstrumentsParams>);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public InstrumentsListsSearchResult SearchInstrumentsLists(string appToken, InstrumentsListsSearchParams parameters)
		{
			return (InstrumentsListsSearchResult)null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Task<InstrumentsListsSearchResult> SearchInstrumentsListsAsync(string appToken, InstrumentsListsSearchParams parameters)
		{
			return default(Task<InstrumentsListsSearchResult>);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public InstrumentsListsResult GetInstrumentLists(string appToken, List<string> listNames)
		{
			return (InstrumentsListsResult)null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Task<InstrumentsListsResult> GetInstrumentListsAsync(string appToken, List<string> listNames)
		{
			return default(Task<InstrumentsListsResult>);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public InstrumentsListsResult GetInstrumentListsIfNewer(string appToken, List<InstrumentsListNameWithVersion> listNames)
		{
			return (InstrumentsListsResult)null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Task<InstrumentsListsResult> GetInstrumentListsIfNewerAsync(string appToken, List<InstrumentsListNameWithVersion> listNames)
		{
			return default(Task<InstrumentsListsResult>);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public InstrumentsMappingsRevisionsResult GetInstrumentsMappingsRevisions(string appToken, InstrumentsMappingsRevisionsRequest parameters)
		{
			return (InstrumentsMappingsRevisionsResult)null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Task<InstrumentsMappingsRevisionsResult> GetInstrumentsMappingsRevisionsAsync(string appToken, InstrumentsMappingsRevisionsRequest parameters)
		{
			return default(Task<InstrumentsMappingsRevisionsResult>);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SendInstrumentFeedback(string appToken, InstrumentFeedbackParams feedback)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Task SendInstrumentFeedbackAsync(string appToken, InstrumentFeedbackParams feedback)
		{
			return default(Task);
		}
	}
}
