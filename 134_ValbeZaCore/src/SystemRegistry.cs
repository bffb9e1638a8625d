/*
 * Wraps Microsoft.Win32.Registry reads and writes; the "InDefaultDir" variants are fixed to the
 * current user's base settings key. The typed getters convert the raw registry value with
 * Convert.ChangeType. GetInstalledPrograms is a lazy iterator, so its registry keys are opened
 * only during enumeration and stay open until the enumeration ends or is disposed.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using ValbeZa.Plugins;
using Microsoft.Win32;

namespace ValbeZa.Core
{
	internal class SystemRegistry : ISystemRegistry
	{
		public object GetValue(string keyName, string valueName, object defaultValue)
		{
			return Registry.GetValue(keyName, valueName, defaultValue);
		}

		public T GetValue<T>(string keyName, string valueName, T defaultValue)
		{
			// The default goes to Registry.GetValue, which returns it for a missing value name; a
			// null result becomes default(T).
			object value = Registry.GetValue(keyName, valueName, defaultValue);
			// Convert.ChangeType throws when the stored value cannot become T, such as non-numeric
			// text read as int.
			return value == null ? default(T) : (T)Convert.ChangeType(value, typeof(T));
		}

		public object GetValueInDefaultDir(string valueName, object defaultValue)
		{
			return Registry.GetValue(InstallationHelper.UserBaseSettingsKeyName, valueName, defaultValue);
		}

		public T GetValueInDefaultDir<T>(string valueName, T defaultValue)
		{
			object value = Registry.GetValue(InstallationHelper.UserBaseSettingsKeyName, valueName, defaultValue);
			return value == null ? default(T) : (T)Convert.ChangeType(value, typeof(T));
		}

		public void SetValue<T>(string keyName, string valueName, T value)
		{
			// Registry.SetValue creates a missing key and infers the value kind from the runtime
			// type of value.
			Registry.SetValue(keyName, valueName, value);
		}

		public void SetValue<T>(string keyName, string valueName, T value, RegistryValueKind valueKind)
		{
			Registry.SetValue(keyName, valueName, value, valueKind);
		}

		public void SetValueInDefaultDir<T>(string valueName, T value)
		{
			Registry.SetValue(InstallationHelper.UserBaseSettingsKeyName, valueName, value);
		}

		public void SetValueInDefaultDir<T>(string valueName, T value, RegistryValueKind valueKind)
		{
			Registry.SetValue(InstallationHelper.UserBaseSettingsKeyName, valueName, value, valueKind);
		}

		public IEnumerable<T> GetInstalledPrograms<T>(Func<Func<string, object>, T> converter)
		{
            // An empty machine name opens the local machine's hive rather than a remote one.
            using (var localMachineKey = Microsoft.Win32.RegistryKey.OpenRemoteBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, string.Empty))
			{
                using (var uninstallKey = localMachineKey.OpenSubKey(Core.WHITELABEL_KEYNAME+@"\"))
				{
					// Entries from the product's own settings keys are produced only when the
					// whitelabel key is absent; when that key exists, nothing is yielded.
					if (uninstallKey == null)
					{
						// The Wow6432Node path is tried first, so a machine with both keys yields
						// two entries in that order.
						foreach (var application in new[] { InstallationHelper.BaseSettingsKeyPath4Wow64, InstallationHelper.BaseSettingsKeyPath })
						{
                            using (var key = Microsoft.Win32.RegistryKey.OpenRemoteBaseKey(Microsoft.Win32.RegistryHive.LocalMachine, string.Empty))
							{
                                using (var applicationKey = key.OpenSubKey(application))
								{
                                    if (applicationKey == null)
                                    {
                                        Trace.TraceInformation("No application key found.");
                                        // Each pass over the array opens its own application key, so a
                                        // missing key is skipped for that iteration only.
                                        continue;
                                    }

									var applicationName = applicationKey.GetValue("AppName") as string;
									var installLocation = string.Empty;
									// Both the application name and the display name come from
									// AppName, and the install location stays empty.
									var displayName = applicationKey.GetValue("AppName") as string;
									var displayVersion = applicationKey.GetValue("InstallationVersion") as string;
									var installDate = applicationKey.GetValue("Install_Date") as string;
									var displayIcon = applicationKey.GetValue("AppIconFile") as string;
									var uninstallString = applicationKey.GetValue("UninstallString") as string;
									var webSite = "http://www.valbeza.example";

									// The converter receives a lookup from uninstall-style field
									// names to the values read here; any unlisted name maps to
									// null.
									yield return converter(
										name =>
										name == "DisplayName" ? displayName :
										name == "DisplayVersion" ? displayVersion :
										name == "Publisher" ? "Example Trading Software" :
										name == "InstallLocation" ? installLocation :
										name == "InstallDate" ? installDate :
										name == "DisplayIcon" ? displayIcon :
										name == "UninstallString" ? uninstallString :
										name == "WebSite" ? webSite :
										null);
								}
							}
						}
					}
				}
			}
		}
	}
}
