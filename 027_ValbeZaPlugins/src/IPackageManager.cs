using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// provider of access to imported packages.
    /// </summary>
    public interface IPackageManager : IPlugin
    {
        /// <summary>
        /// determines whether a specified package is available.
        /// </summary>
        /// <remarks>
        /// This method always returns FALSE if there were no licensed packages imported.
        /// The packages availability depends on imported license that indicates
        /// the list of available packages.
        /// </remarks>
        /// <param name="packageName">package name</param>
        /// <returns>true - package is available; otherwise, false</returns>
        bool IsPackageAvailable(string packageName);

        /// <summary>
        /// Determines whether a specified package is available.
        /// </summary>
        /// <remarks>
        /// This method checks availability of package name and its license data
        /// </remarks>
        /// <param name="packageName">package name</param>
        /// <param name="licenseData">license data (product number and keys)</param>
        /// <returns>true - package is available; otherwise, false</returns>
        bool IsPackageAvailable(string packageName, string licenseData);

        /// <summary>
        /// gets the list of imported packages.
        /// </summary>
        /// <returns>packages</returns>
        IEnumerable<IPackage> GetImportedPackages();

        /// <summary>
        /// checks for package updates manually.
        /// </summary>
        void CheckUpdates();

        /// <summary>
        /// imports new packages from files.
        /// </summary>
        /// <param name="files">package files to import</param>
        /// <param name="deleteFiles">if TRUE then source package files will be deleted; otherwise, will be copied (by default).</param>
        Task ImportPackagesAsync(IEnumerable<string> files, bool deleteFiles = false);

        /// <summary>
        /// gets the list of all packages presets (key - target package, value - source package).
        /// </summary>
        /// <returns>collection of all packages presets</returns>
        IEnumerable<Tuple<string, string>> GetAllPackagePresets();

        /// <summary>
        /// gets the string pattern of packages presets of target package
        /// </summary>
        /// <returns>pattern</returns>
        string GetDefaultPackagePresetsPatch();
    }
}
