using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace ValbeZa.Core.Packages
{
    /// <summary>
    /// The user's packages: the folder they are kept in and the packages imported, read back from packages.json
    /// ("path;workspace" lines) on the first use.
    /// </summary>
    internal sealed class UserPackageManager
    {
        private List<Package> _importedPackages;

        public string PackagesPath
        {
            get
            {
                var path = Path.Combine(Core.CurrentDataDirectory, "Packages");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// The program's folder, whose Packages folder holds the packages it ships.
        /// </summary>
        public string ProductPackagesPath
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        public List<Package> ImportedPackages
        {
            get { return _importedPackages ?? (_importedPackages = ReadImportedPackages()); }
        }

        private static List<Package> ReadImportedPackages()
        {
            var result = new List<Package>();
            var fileName = Core.CurrentDataDirectory + Core.ConfigPath + "packages.json";
            if (!File.Exists(fileName))
                return result;

            foreach (var line in JsonConvert.DeserializeObject<List<string>>(File.ReadAllText(fileName)) ?? new List<string>())
            {
                var columns = line.Split(';');
                if (!File.Exists(columns[0]))
                    continue;
                var package = PackageDeconstructor.Deconstruct(columns[0]);
                if (package == null)
                    continue;
                package.Workspace = columns.Length > 1 ? columns[1] : null;
                result.Add(package);
            }
            return result;
        }
    }
}
