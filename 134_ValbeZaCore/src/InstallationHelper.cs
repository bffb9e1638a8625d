using System;
using Microsoft.Win32;

namespace ValbeZa.Core
{
	internal static class InstallationHelper
	{
		public const string BaseSettingsKeyPath = @"Software\ValbeZa";
		public const string BaseSettingsKeyPath4Wow64 = @"Software\Wow6432Node\ValbeZa";
		public const string UserBaseSettingsKeyName = @"HKEY_CURRENT_USER\Software\ValbeZa";
		public const string UserBaseSettingsKeyName4Wow64 = @"HKEY_CURRENT_USER\Software\Wow6432Node\ValbeZa";
		public const string UserDirectoryValueName = "BaseSettingsDir";
		public const string DataDirectoryValueName = "DataDir";
		public const string GlobalBaseSettingsKeyName = @"HKEY_LOCAL_MACHINE\Software\ValbeZa";
		public const string GlobalBaseSettingsKeyNameWow64 = @"HKEY_LOCAL_MACHINE\Software\Wow6432Node\ValbeZa";
		public const string InstallIdValueName = "InstallID";

		public const string ValbeZaName = "ValbeZa";

		public static string GetUserDirectory()
		{
			return (string)Registry.GetValue(UserBaseSettingsKeyName, UserDirectoryValueName, null) ??
					(string)Registry.GetValue(UserBaseSettingsKeyName4Wow64, UserDirectoryValueName, null) ??
					(string)new SystemRegistry().GetValueInDefaultDir(UserDirectoryValueName, null);
		}

		public static string GetUserDirectoryForWhitelabel(string programName)
		{
			try
			{
				return (string)Registry.GetValue(UserBaseSettingsKeyName + @"\" + programName + @"\", UserDirectoryValueName, null) ??
					   (string)Registry.GetValue(UserBaseSettingsKeyName4Wow64 + @"\" + programName + @"\", UserDirectoryValueName, null) ??
					   (string)new SystemRegistry().GetValueInDefaultDir(UserDirectoryValueName, null);
			}
			catch (Exception exception)
			{
#if DEBUG
				System.Diagnostics.Debug.WriteLine(exception);
#endif
				return @"\";
			}

		}

		public static void SetUserDirectory(string dir)
		{
			new SystemRegistry().SetValueInDefaultDir(UserDirectoryValueName, dir);
		}

		public static string GetDataDirectory()
		{
			return (string)Registry.GetValue(UserBaseSettingsKeyName, DataDirectoryValueName, null) ??
					(string)Registry.GetValue(UserBaseSettingsKeyName4Wow64, DataDirectoryValueName, null) ??
					(string)new SystemRegistry().GetValueInDefaultDir(DataDirectoryValueName, null);
		}

		public static void SetDataDirectory(string dir)
		{
			new SystemRegistry().SetValueInDefaultDir(DataDirectoryValueName, dir);
		}
	}
}
