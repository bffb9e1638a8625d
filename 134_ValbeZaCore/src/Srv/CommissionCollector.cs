using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.ServiceModel;
using ValbeZa.Plugins;

namespace ValbeZa.Core.Srv
{
    #region Data Contract

	[Serializable]
	[DataContractAttribute(Name = "CommissionCollectorUploadStateRequest",
		Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[DebuggerStepThrough]
	internal class CommissionCollectorUploadStateRequest : IExtensibleDataObject, INotifyPropertyChanged
	{
		[NonSerialized]
		private ExtensionDataObject extensionDataField;
		[OptionalField]
		private string accountNameField;
		[OptionalField]
		private Guid datafeedIdField;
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
		internal string AccountName
		{
			get
			{
				return this.accountNameField;
			}
			set
			{
				this.accountNameField = value;
			}
		}
		
		[DataMemberAttribute()]
		internal Guid DatafeedId
		{
			get
			{
				return this.datafeedIdField;
			}
			set
			{
				this.datafeedIdField = value;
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
	[DataContractAttribute(Name = "CommissionCollectorUploadState",
		Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
	internal class CommissionCollectorUploadState : IExtensibleDataObject, INotifyPropertyChanged
	{
		[NonSerialized]
		private ExtensionDataObject extensionDataField;
		[OptionalField]
		private DateTime lastReportedDateField;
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
		internal DateTime LastReportedDate
		{
			get
			{
				return this.lastReportedDateField;
			}
			set
			{
				this.lastReportedDateField = value;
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
	[DataContractAttribute(Name = "CommissionCollectorUploadRequest",
		Namespace = "http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels")]
	internal class CommissionCollectorUploadRequest : IExtensibleDataObject, INotifyPropertyChanged
	{
		[NonSerialized]
		private ExtensionDataObject extensionDataField;
		[OptionalField]
		private string accountNameField;
		[OptionalField]
		private Guid datafeedIdField;
		[OptionalField]
		private List<CommissionCollectorUploadForDate> datesField;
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
		internal string AccountName
		{
			get
			{
				return this.accountNameField;
			}
			set
			{
				this.accountNameField = value;
			}
		}

		[DataMemberAttribute()]
		internal Guid DatafeedId
		{
			get
			{
				return this.datafeedIdField;
			}
			set
			{
				this.datafeedIdField = value;
			}
		}

		[DataMemberAttribute()]
		internal List<CommissionCollectorUploadForDate> Dates
		{
			get
			{
				return this.datesField;
			}
			set
			{
				this.datesField = value;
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
