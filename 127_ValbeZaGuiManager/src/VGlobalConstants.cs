using System;
using System.Configuration;

namespace ValbeZa.GuiManager
{
    /// <summary>
    /// Addresses of the vendor's web pages that the GUI shows.
    /// </summary>
    internal static class VGlobalConstants
    {
        /// <summary>
        /// The root of the vendor's web pages (terms and conditions, ...): the program's appSettings
        /// "ASPServerRootPath"; this machine when it is not set.
        /// </summary>
        internal static Uri ASPServerRootPath
        {
            get { return new Uri(ConfigurationManager.AppSettings["ASPServerRootPath"] ?? "http://127.0.0.1/"); }
        }

        /// <summary>
        /// The address of a page below the root.
        /// </summary>
        internal static Uri AppendUri(this Uri root, string relativePath)
        {
            return new Uri(root, relativePath);
        }
    }
}
