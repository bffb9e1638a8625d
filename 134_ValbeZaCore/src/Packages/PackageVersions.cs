/*
 * Maps a JSON object whose "packageVersions" array holds a name and version string for each
 * package.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ValbeZa.Core.Packages
{
    class PackageVersions
    {
        #region Properties

        [JsonProperty("packageVersions")]
        public List<PackageVersion> List { get; set; }

        #endregion
    }

    class PackageVersion
    {
        #region Properties

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("version")]
        public string Version { get; set; }

        #endregion
    }
}
