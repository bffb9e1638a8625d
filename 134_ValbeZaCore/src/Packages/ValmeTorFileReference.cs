namespace ValbeZa.Core.Packages
{
    class ValmeTorFileReference : FileReference
    {
        /// <summary>
        /// Prefix for file names belonging to ValmeTor references.
        /// </summary>
        public const string ValmeTorPrefix = "ValmeTor.";

        public ValmeTorFileReference(string fullFilePath, string baseDir = null) : base(fullFilePath, baseDir)
        {
        }
    }
}
