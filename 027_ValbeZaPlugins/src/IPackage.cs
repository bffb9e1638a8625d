using System;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// plugin's container.
    /// </summary>
    public interface IPackage
    {
        /// <summary>
        /// Name and Version together form GetPackageNameWithVersion.
        /// </summary>
        string Name { get; set; }

        Version Version { get; set; }

        string Description { get; set; }

        string UpdateUrl { get; set; }

        string ReleaseNotesUrl { get; set; }

        string DocumentationUrl { get; set; }

        string SupportEmail { get; set; }

        /// <summary>
        /// When true, ProductNumber, EncryptionKey and AuthorisationKey are used for the license
        /// check.
        /// </summary>
        bool EnableLicenseValidation { get; set; }

        string ProductNumber { get; set; }

        string EncryptionKey { get; set; }

        string AuthorisationKey { get; set; }

        /// <summary>
        /// Removes the package from the platform.
        /// </summary>
        void Remove();

        string GetPackageNameWithVersion();

        /// <summary>
        /// The package file: its name, full path, and the package's full name and version text.
        /// </summary>
        string FileName { get; }

        string FilePath { get; }

        string FullName { get; }

        string VersionInfo { get; }

        /// <summary>
        /// The newer package found for this one (null: none), and whether its file is there to import.
        /// </summary>
        IPackage UpdatePackage { get; }

        bool IsUpdateReady { get; }
    }
}
