namespace ValbeZa.MDSAPIWrapper.Properties
{
	[System.Diagnostics.DebuggerNonUserCodeAttribute]
	[System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
	internal class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal Resources()
		{
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Resources.ResourceManager ResourceManager
		{
			get { return null; }
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		internal static global::System.Globalization.CultureInfo Culture
		{
			get { return null; ;}
			set { }
		}

		internal static string HistoryLoadError
		{
			get { return null; }
		}

		internal static string NoAccessPermission
		{
			get { return null; }
		}

		internal static string Str_TeleTrader_CannotSubscribeOverLimit
		{
			get { return null; }
		}

		internal static string Str_TeleTrader_ConnectionError
		{
			get { return null; }
		}

		internal static string Str_TeleTrader_ConnectionErrorCodeAndDescription
		{
			get { return null; }
		}

		internal static string Str_TeleTrader_LoginFailed
		{
			get { return null; }
		}

		internal static string Str_TeleTrader_NoHistory
		{
			get { return null; }
		}

		internal static string Str_TeleTrader_NoTicksForDateRange
		{
			get { return null; }
		}

		internal static string Str_TeleTrader_NotSubscribed_RequestIgnored
		{
			get { return null; }
		}

		internal static string Str_TeleTrader_ProcessHistoryFailed
		{
			get { return null; }
		}

		internal static string Str_TeleTrader_ProcessRequestsFailed
		{
			get { return null; }
		}

		internal static string Str_TeleTrader_ProcessTicksHistoryFailed
		{
			get { return null; }
		}

		internal static string Str_TeleTrader_UnhandledExceptionInProcessMessagesThread
		{
			get { return null; }
		}

		internal static string Str_TeleTrader_UnknownConnectionError
		{
			get { return null; }
		}

		internal static string Str_TeleTrader_UnknownServerResponse
		{
			get { return null; }
		}
	}
}
