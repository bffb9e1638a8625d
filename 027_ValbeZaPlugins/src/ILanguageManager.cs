using System.Collections.Generic;
using System.Globalization;

namespace ValbeZa.Plugins
{

    /// <summary>
    /// represents a service that controls language aspects of the user's interface.
    /// </summary>
    public interface ILanguageManager : IPlugin
    {
        /// <summary>
        /// gets the current culture name (delimited by hyphen) that is parsed from the current UI culture.
        /// </summary>
        string CurrentCulture { get; }

		/// <summary>
		/// The languages offered to the user; CurrentUICulture is the one now in effect.
		/// </summary>
		IEnumerable<LanguageDesc> SupportedCustomerLanguages { get; }

        /// <summary>
        /// gets the current user interface culture.
        /// </summary>
        CultureInfo CurrentUICulture { get; }

        /// <summary>
        /// changes UI culture by using specified culture settings.
        /// </summary>
        void SelectLanguage(CultureInfo cultureInfo);
    }
}
