using System.IO;
using System.Xml;
using System.Xml.Serialization;
using ValbeZa.Helper.StateSavers;
using ValbeZa.Helper.XML;

namespace ValbeZa.Core.Packages
{
    /// <summary>
    /// <para>Package "Preset" is a file that holds package contents 
    /// (list of modules being exported together with their preset configs) and saved package UI state.</para>
    /// </summary>
    public sealed class PackagePreset
    {
        internal const string FileTypeName = "ValbeZa Pack Preset";
        internal const string FileExt = ".atpackpreset";

        /// <summary>
        /// Full GUI state
        /// </summary>
        [XmlElement]
        public ControlState GuiState { get; set; }

        /// <summary>
        /// Patch manifest of the TeConfig
        /// </summary>
        [XmlElement]
        public XmlPatchNode TeConfigPatchInfo  { get; set; }

        public void Save(Stream stream)
        {
            var serializer = GetSerializer();

            // CheckCharacters is off so characters invalid in XML 1.0 that may appear in saved GUI
            // state do not stop writing.
            using (var xmlWriter = XmlWriter.Create(stream, new XmlWriterSettings {CheckCharacters = false}))
                serializer.Serialize(xmlWriter, this);
        }

        /// <summary>
        /// Reading also disables character checks, so anything written by Save can be read back.
        /// </summary>
        public static PackagePreset Restore(Stream stream)
        {
            var serializer = GetSerializer();

            using (var reader = XmlReader.Create(stream, new XmlReaderSettings {CheckCharacters = false}))
                return (PackagePreset) serializer.Deserialize(reader);
        }

        /// <summary>
        /// A new serializer is made on each call; the framework caches the generated assembly for
        /// this constructor form, so nothing builds up.
        /// </summary>
        private static XmlSerializer GetSerializer()
        {
            return new XmlSerializer(typeof(PackagePreset));
        }
    }
}
