using System.Collections;
using System.Collections.Generic;

namespace ValbeZa.Plugins.Configuration
{
	/// <summary>
	/// Checks of a configuration section: a missing or empty value is reported as an
	/// InvalidConfigurationException naming the section and the property.
	/// </summary>
	internal static class ValidationHelper
	{
		public static void ThrowIfNull(object value, string property, object section)
		{
			if (value == null)
				throw new InvalidConfigurationException(section?.GetType().Name, property);
		}

		public static void ThrowIfEmpty(IEnumerable value, string property, object section)
		{
			if (value == null || !value.GetEnumerator().MoveNext())
				throw new InvalidConfigurationException(section?.GetType().Name, property);
		}

		public static void ThrowIfDefault<T>(T value, string property, object section)
		{
			if (EqualityComparer<T>.Default.Equals(value, default(T)))
				throw new InvalidConfigurationException(section?.GetType().Name, property);
		}
	}
}
