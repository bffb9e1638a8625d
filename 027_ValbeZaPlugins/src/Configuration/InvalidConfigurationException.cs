using System;

namespace ValbeZa.Plugins.Configuration
{
	/// <summary>
	/// Thrown when configuration is invalid
	/// </summary>
	[Serializable]
	public class InvalidConfigurationException : Exception
	{
		/// <summary>
		/// Creates a new exception for an invalid configuration
		/// </summary>
		/// <param name="message">The error message</param>
		public InvalidConfigurationException(string message) : base(message)
		{
			// ErrorMessage is only set by this constructor and the three-argument one; the
			// section/property constructor leaves it null.
			ErrorMessage = message;
		}

		/// <summary>
		/// Creates a new exception for an invalid configuration section property
		/// </summary>
		/// <param name="section">The configuration section (e.g. "accounts/account")</param>
		/// <param name="property">The invalid property (e.g. "name")</param>
		public InvalidConfigurationException(string section, string property)
		{
			// Base Message keeps the framework default here, so callers should read Section and
			// Property rather than Message.
			Section = section;
			Property = property;
		}

		/// <summary>
		/// Sets both base Message and ErrorMessage to the same text along with the section and
		/// property.
		/// </summary>
		public InvalidConfigurationException(string section, string property, string errorMessage) : base(errorMessage)
		{
			Section = section;
			Property = property;
			ErrorMessage = errorMessage;
		}

		/// <summary>
		/// The configuration section
		/// </summary>
		public string Section { get; }
		/// <summary>
		/// The invalid property
		/// </summary>
		public string Property { get; }
		/// <summary>
		/// The error message providing some details of the error
		/// </summary>
		public string ErrorMessage { get; }
	}
}
