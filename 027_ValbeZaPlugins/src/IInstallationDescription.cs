using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// Describes an installed application as listed by the system's installer data.
    /// </summary>
    public interface IInstallationDescription
    {
        /// <summary>
        /// Gets the application name.
        /// </summary>
        /// <value>
        /// The name of the display.
        /// </value>
        string DisplayName
        {
            get;
        }
        /// <summary>
        /// Gets the publisher.
        /// </summary>
        /// <value>
        /// The publisher.
        /// </value>
        string Publisher
        {
            get;
        }
        /// <summary>
        /// Gets the version.
        /// </summary>
        /// <value>
        /// The version.
        /// </value>
        Version Version
        {
            get;
        }
        /// <summary>
        /// Gets the staged version.
        /// </summary>
        /// <value>
        /// The staged version.
        /// </value>
        string StagedVersion
        {
            // Kept as a string, unlike Version, so it need not be parseable.
            get;
        }
        /// <summary>
        /// Gets the copyright.
        /// </summary>
        /// <value>
        /// The copyright.
        /// </value>
        string Copyright
        {
            get;
        }
        /// <summary>
        /// Gets the executable location.
        /// </summary>
        /// <value>
        /// The executable location.
        /// </value>
        string ExecutableLocation
        {
            get; 
        }
        /// <summary>
        /// Descriptor to SaveTo version
        /// </summary>
        UserFilesDataVersionDescription UserFileDataVersion
        {
            // The only member that can be set; it says which version user files are saved in.
            get; set;
        }
    }
}
