using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Collections.Generic;
using ValbeZa.Core;
using ValbeZa.Plugins;

namespace ValbeZa.Core.Srv
{
	#region Data Contract

	[Serializable]
	[DebuggerStepThrough]
	[DataContractAttribute(Name = "LogsCollectorIgnoreListEntry",
		Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	internal partial class LogsCollectorIgnoreListEntry : IExtensibleDataObject, INotifyPropertyChanged
	{
		[NonSerialized]
		private ExtensionDataObject extensionDataField;
		[OptionalField]
		private LogLevel logLevelField;
		[OptionalField]
		private LogLevelEx logLevelExField;
		[OptionalField]
		private string messagePatternField;
		[OptionalField]
		private string sourcePatternField;
		private PropertyChangedEventHandler PropertyChangedEvent;

		[Browsable(false)]
		public ExtensionDataObject ExtensionData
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

		[DataMemberAttribute()]
		internal LogLevel LogLevel
		{
			get
			{
				return this.logLevelField;
			}
			set
			{
				this.logLevelField = value;
			}
		}

		[DataMemberAttribute()]
		internal LogLevelEx LogLevelEx
		{
			get
			{
				return this.logLevelExField;
			}
			set
			{
				
				this.logLevelExField = value;
			}
		}

		[DataMemberAttribute()]
		internal string MessagePattern
		{
			get
			{
				return this.messagePatternField;
			}
			set
			{
				this.messagePatternField = value;
			}
		}
		
		[DataMemberAttribute()]
		internal string SourcePattern
		{
			get
			{
				return this.sourcePatternField;
			}
			set
			{
				this.sourcePatternField = value;
			}
		}
		
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				this.PropertyChangedEvent += value;
			}
			remove
			{
				this.PropertyChangedEvent -= value;
			}
		}

		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEvent?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}
	}
	
	[Serializable]
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[DebuggerStepThrough]
	[DataContractAttribute(Name = "LogsCollectorUploadState",
		Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
	internal class LogsCollectorUploadState : IExtensibleDataObject, INotifyPropertyChanged
	{
		[NonSerialized]
		private ExtensionDataObject extensionDataField;
		[OptionalField]
		private long lastLogIdField;
		[OptionalField]
		private DateTime lastLogTimestampField;
		private PropertyChangedEventHandler PropertyChangedEvent;

		[Browsable(false)]
		public ExtensionDataObject ExtensionData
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

		[DataMemberAttribute()]
		internal long LastLogId
		{
			get
			{
				return this.lastLogIdField;
			}
			set
			{
				this.lastLogIdField = value;
			}
		}

		[DataMemberAttribute()]
		internal DateTime LastLogTimestamp
		{
			get
			{
				return this.lastLogTimestampField;
			}
			set
			{
				this.lastLogTimestampField = value;
			}
		}
		
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				this.PropertyChangedEvent += value;
			}
			remove
			{
				this.PropertyChangedEvent -= value;
			}
		}

		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEvent?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}
	}
	
	[Serializable]
	[DataContractAttribute(Name = "LogsCollectorUploadRequest",
		Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[DebuggerStepThrough]
	internal class LogsCollectorUploadRequest : IExtensibleDataObject, INotifyPropertyChanged
	{
		[NonSerialized]
		private ExtensionDataObject extensionDataField;
		[OptionalField]
		private List<LogsCollectorUploadRequestEntry> entriesField;
		[OptionalField]
		private DateTime logDateField;
		[OptionalField]
		private LogsCollectorUploadState uploadStateField;
		private PropertyChangedEventHandler PropertyChangedEvent;

		[Browsable(false)]
		public ExtensionDataObject ExtensionData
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

		[DataMemberAttribute()]
		internal List<LogsCollectorUploadRequestEntry> Entries
		{
			get
			{
				return this.entriesField;
			}
			set
			{
				this.entriesField = value;
			}
		}
		
		[DataMemberAttribute()]
		internal DateTime LogDate
		{
			get
			{
				return this.logDateField;
			}
			set
			{
				this.logDateField = value;
			}
		}
		
		[DataMemberAttribute()]
		internal LogsCollectorUploadState UploadState
		{
			get
			{
				return this.uploadStateField;
			}
			set
			{
				this.uploadStateField = value;
			}
		}
		
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				this.PropertyChangedEvent += value;
			}
			remove
			{
				this.PropertyChangedEvent -= value;
			}
		}

		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEvent?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}
	}
	
	[Serializable]
	[DebuggerStepThrough]
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[DataContractAttribute(Name = "LogsCollectorUploadRequestEntry",
		Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
	internal class LogsCollectorUploadRequestEntry : IExtensibleDataObject, INotifyPropertyChanged
	{
		[NonSerialized]
		private ExtensionDataObject extensionDataField;
		[OptionalField]
		private string exceptionField;
		[OptionalField]
		private LogLevel logLevelField;
		[OptionalField]
		private LogLevelEx logLevelExField;
		[OptionalField]
		private string messageField;
		[OptionalField]
		private int occurredField;
		[OptionalField]
		private string sourceField;
		private PropertyChangedEventHandler PropertyChangedEvent;

		[Browsable(false)]
		public ExtensionDataObject ExtensionData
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

		[DataMemberAttribute()]
		internal string Exception
		{
			get
			{
				return this.exceptionField;
			}
			set
			{
				this.exceptionField = value;
			}
		}
		
		[DataMemberAttribute()]
		internal LogLevel LogLevel
		{
			get
			{
				return this.logLevelField;
			}
			set
			{
				this.logLevelField = value;
			}
		}

		[DataMemberAttribute()]
		internal LogLevelEx LogLevelEx
		{
			get
			{
				return this.logLevelExField;
			}
			set
			{
				this.logLevelExField = value;
			}
		}

		[DataMemberAttribute()]
		internal string Message
		{
			get
			{
				return this.messageField;
			}
			set
			{
				this.messageField = value;
			}
		}
		
		[DataMemberAttribute()]
		internal int Occurred
		{
			get
			{
				return this.occurredField;
			}
			set
			{
				this.occurredField = value;
			}
		}
		
		[DataMemberAttribute()]
		internal string Source
		{
			get
			{
				return this.sourceField;
			}
			set
			{
				this.sourceField = value;
			}
		}
		
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				this.PropertyChangedEvent += value;
			}
			remove
			{
				this.PropertyChangedEvent -= value;
			}
		}

		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEvent?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}
	}

	#endregion
}
