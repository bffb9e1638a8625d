using System.IO;
using System.Xml.Serialization;

namespace ValbeZa.Core.Packages
{
    /// <summary>
    /// Names of the entries a package zip holds besides its files.
    /// </summary>
    public static class DeconstructorItemNames
    {
        public const string Metadata = "metadata.xml";
        public const string Content = "content.xml";
    }

    public sealed class PackageType
    {
        public static readonly PackageType Workspace = new PackageType("Workspace");
        public static readonly PackageType Module = new PackageType("Module");

        private PackageType(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }

    public enum LicenseCheck
    {
        Yes,
        No,
        Expired
    }

    /// <summary>
    /// A package's name, version and type, as its metadata entry holds them.
    /// </summary>
    [XmlRoot("PackageMetadata")]
    public class PackageMetadata
    {
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(PackageMetadata));

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Version { get; set; }

        [XmlAttribute]
        public string PackageType { get; set; }

        [XmlAttribute]
        public string Description { get; set; }

        [XmlAttribute]
        public string UpdateUrl { get; set; }

        /// <summary>
        /// When true, the package is imported only with a licence the licence validator accepts for it.
        /// </summary>
        [XmlAttribute]
        public bool EnableLicenseValidation { get; set; }

        [XmlAttribute]
        public string ProductNumber { get; set; }

        [XmlAttribute]
        public string EncryptionKey { get; set; }

        [XmlAttribute]
        public string AuthorisationKey { get; set; }

        public static PackageMetadata CreateReader(Stream stream)
        {
            return (PackageMetadata)Serializer.Deserialize(stream);
        }

        public void Write(Stream stream)
        {
            Serializer.Serialize(stream, this);
        }
    }

    public static class PackageExportHelper
    {
        /// <summary>
        /// The file name a package with this metadata is kept under.
        /// </summary>
        public static string GetExportFilename(PackageMetadata metadata)
        {
            return metadata.Name + Config.PackageExtension;
        }
    }
}
