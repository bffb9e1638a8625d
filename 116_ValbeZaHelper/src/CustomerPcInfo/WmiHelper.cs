/*
 * Groups static helpers typed around System.Management WMI objects: installed services, a map from
 * int keys to strings, and query results either untyped or projected by a selector; as shown, each
 * method returns default, which is null for these reference types.
 */
using ValbeZa.Helper.Text;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Management;
using Debug = System.Diagnostics.Debug;

namespace ValbeZa.Helper.CustomerPcInfo
{
    public static class WmiHelper
    {
        internal static IEnumerable<ManagementBaseObject> GetInstalledServices()
        {
            return default;
        }

        internal static Dictionary<int, string> GetProcessCommandLineArgs()
        {
            return default;
        }

		public static List<ManagementBaseObject>
			QueryWmi( string query )
		{
            return default;
		}

		public static List<T>
			QueryWmi<T>( string query, Func<ManagementBaseObject, T> selector )
		{
			return default;
		}
	}
}
