using System;

namespace ValbeZa.Server.DataModels
{
    public partial class TargetClientVersion
    {
        /// <summary>
        /// The set parts as a version; missing parts count as 0.
        /// </summary>
        private Version ConvertFields()
        {
            return new Version(Major ?? 0, Minor ?? 0, Build ?? 0, Revision ?? 0);
        }

        /// <summary>
        /// True when every part the target sets equals the same part of the version; a part the
        /// target leaves unset matches any value.
        /// </summary>
        private static bool CompareVersions(TargetClientVersion targetVersion, Version version)
        {
            if (targetVersion == null || version == null)
                return false;

            return (targetVersion.Major == null || targetVersion.Major == version.Major)
                && (targetVersion.Minor == null || targetVersion.Minor == version.Minor)
                && (targetVersion.Build == null || targetVersion.Build == version.Build)
                && (targetVersion.Revision == null || targetVersion.Revision == version.Revision);
        }
    }
}
