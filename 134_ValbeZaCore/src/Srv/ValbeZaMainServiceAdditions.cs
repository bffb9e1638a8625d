using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System;
using ValbeZa.Plugins.TelteNor.Econob;
using System.Collections.Generic;
namespace ValbeZa.Core.Srv
{
	[DebuggerStepThrough]
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[Serializable]
	[DataContract(Name="EconobNewsClassificationsDesc", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels.Econ" +
		"ob")]
	internal partial class EconobNewsClassificationsDesc : IExtensibleDataObject, INotifyPropertyChanged, IEconobNewsClassificationsDesc
	{
		[NonSerialized]
		private ExtensionDataObject extensionDataField;

		[OptionalField]
		private List<EconobNewsClassificationDesc> MainField;

		[OptionalField]
		private List<EconobNewsClassificationDesc> SubField;

		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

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
		internal List<EconobNewsClassificationDesc> Main
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.MainField;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!object.ReferenceEquals(this.MainField, value))
				{
					this.MainField = value;
					this.RaisePropertyChanged("Main");
				}
			}
		}

		[DataMember]
		internal List<EconobNewsClassificationDesc> Sub
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.SubField;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!object.ReferenceEquals(this.SubField, value))
				{
					this.SubField = value;
					this.RaisePropertyChanged("Sub");
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		IEnumerable<IEconobNewsClassificationDesc> global::ValbeZa.Plugins.TelteNor.Econob.IEconobNewsClassificationsDesc.Main
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.Main;
			}
		}

		IEnumerable<IEconobNewsClassificationDesc> global::ValbeZa.Plugins.TelteNor.Econob.IEconobNewsClassificationsDesc.Sub
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.Sub;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public EconobNewsClassificationsDesc()
		{
		}
	}
	[Serializable]
	[DebuggerStepThrough]
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[DataContract(Name="EconobNewsClassificationDesc", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels.Econ" +
		"ob")]
	internal class EconobNewsClassificationDesc : IExtensibleDataObject, INotifyPropertyChanged, IEconobNewsClassificationDesc
	{
		[NonSerialized]
		private ExtensionDataObject extensionDataField;

		[OptionalField]
		private int IdField;

		[OptionalField]
		private string NameField;

		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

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
		internal int Id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.IdField;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!this.IdField.Equals(value))
				{
					this.IdField = value;
					this.RaisePropertyChanged("Id");
				}
			}
		}

		[DataMember]
		internal string Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.NameField;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!object.ReferenceEquals(this.NameField, value))
				{
					this.NameField = value;
					this.RaisePropertyChanged("Name");
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		int global::ValbeZa.Plugins.TelteNor.Econob.IEconobNewsClassificationDesc.Id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.Id;
			}
		}

		string global::ValbeZa.Plugins.TelteNor.Econob.IEconobNewsClassificationDesc.Name
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.Name;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public EconobNewsClassificationDesc()
		{
		}
	}
	[DebuggerStepThrough]
	[Serializable]
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[DataContract(Name="PrivateLabelQuery", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels.Private" +
		"Label")]
	internal class PrivateLabelQuery : IExtensibleDataObject, INotifyPropertyChanged
	{
		[NonSerialized]
		private ExtensionDataObject extensionDataField;

		[OptionalField]
		private string ConsumerField;

		[OptionalField]
		private int TypeField;

		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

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
		internal string Consumer
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.ConsumerField;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!object.ReferenceEquals(this.ConsumerField, value))
				{
					this.ConsumerField = value;
					this.RaisePropertyChanged("Consumer");
				}
			}
		}

		[DataMember]
		internal int Type
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.TypeField;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!this.TypeField.Equals(value))
				{
					this.TypeField = value;
					this.RaisePropertyChanged("Type");
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PrivateLabelQuery()
		{
		}
	}
	[Serializable]
	[DebuggerStepThrough]
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
	[DataContract(Name="PrivateLabel", Namespace="http://schemas.datacontract.org/2004/07/ValbeZa.Server.DataModels.Private" +
		"Label")]
	internal class PrivateLabel : IExtensibleDataObject, INotifyPropertyChanged
	{
		[NonSerialized]
		private ExtensionDataObject extensionDataField;

		[OptionalField]
		private string ClientField;

		[OptionalField]
		private string ConsumerField;

		[OptionalField]
		private int IdField;

		[OptionalField]
		private int TypeField;

		[OptionalField]
		private string ValueField;

		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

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
		internal string Client
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.ClientField;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!object.ReferenceEquals(this.ClientField, value))
				{
					this.ClientField = value;
					this.RaisePropertyChanged("Client");
				}
			}
		}

		[DataMember]
		internal string Consumer
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.ConsumerField;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!object.ReferenceEquals(this.ConsumerField, value))
				{
					this.ConsumerField = value;
					this.RaisePropertyChanged("Consumer");
				}
			}
		}

		[DataMember]
		internal int Id
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.IdField;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!this.IdField.Equals(value))
				{
					this.IdField = value;
					this.RaisePropertyChanged("Id");
				}
			}
		}

		[DataMember]
		internal int Type
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.TypeField;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!this.TypeField.Equals(value))
				{
					this.TypeField = value;
					this.RaisePropertyChanged("Type");
				}
			}
		}

		[DataMember]
		internal string Value
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.ValueField;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (!object.ReferenceEquals(this.ValueField, value))
				{
					this.ValueField = value;
					this.RaisePropertyChanged("Value");
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected void RaisePropertyChanged(string propertyName)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PrivateLabel()
		{
		}
	}
	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	internal class LoginCompletedEventArgs : AsyncCompletedEventArgs
	{
		private object[] results;

		public LoginCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public User Result
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}
	}
	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	internal class GetVersionCompletedEventArgs : AsyncCompletedEventArgs
	{
		private object[] results;

		public GetVersionCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public ServerVersion Result
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}
	}
	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	internal class GetMyAccountCompletedEventArgs : AsyncCompletedEventArgs
	{
		private object[] results;

		public GetMyAccountCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public UserEx Result
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}
	}
	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	internal class GetConfigurationCompletedEventArgs : AsyncCompletedEventArgs
	{
		private object[] results;

		public GetConfigurationCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public string Result
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}
	}
	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	internal class GetConfigurationByNameCompletedEventArgs : AsyncCompletedEventArgs
	{
		private object[] results;

		public GetConfigurationByNameCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public string Result
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}
	}
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	internal class GetActivationMessageCompletedEventArgs : AsyncCompletedEventArgs
	{
		private object[] results;

		public GetActivationMessageCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public ValbeZaMessage Result
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}
	}
	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	internal class GetLogsCollectorIgnoreListCompletedEventArgs : AsyncCompletedEventArgs
	{
		private object[] results;

		public GetLogsCollectorIgnoreListCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public LogsCollectorIgnoreList Result
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}
	}
	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	internal class GetLogsCollectorUploadStateCompletedEventArgs : AsyncCompletedEventArgs
	{
		private object[] results;

		public GetLogsCollectorUploadStateCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public LogsCollectorUploadState Result
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}
	}
	[DebuggerStepThrough]
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	internal class GetCommissionCollectorUploadStateCompletedEventArgs : AsyncCompletedEventArgs
	{
		private object[] results;

		public GetCommissionCollectorUploadStateCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public CommissionCollectorUploadState Result
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}
	}
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	internal class CheckNewProductNameCompletedEventArgs : AsyncCompletedEventArgs
	{
		private object[] results;

		public CheckNewProductNameCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public bool Result
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}
	}
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	internal class GetMyProductsCompletedEventArgs : AsyncCompletedEventArgs
	{
		private object[] results;

		public GetMyProductsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public List<ProductDesc> Result
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}
	}
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	internal class TrialTopLicenseCompletedEventArgs : AsyncCompletedEventArgs
	{
		private object[] results;

		public TrialTopLicenseCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public bool Result
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return true;
			}
		}
	}
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	internal class GetEconobClassificationsCompletedEventArgs : AsyncCompletedEventArgs
	{
		private object[] results;

		public GetEconobClassificationsCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public EconobNewsClassificationsDesc Result
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}
	}
	[GeneratedCode("System.ServiceModel", "4.0.0.0")]
	[DebuggerStepThrough]
	internal class GetPrivateLabelCompletedEventArgs : AsyncCompletedEventArgs
	{
		private object[] results;

		public GetPrivateLabelCompletedEventArgs(object[] results, Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState)
		{
			this.results = results;
		}

		public PrivateLabel Result
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return null;
			}
		}
	}
}
