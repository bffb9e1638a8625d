using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.Core.Packages
{
    /// <summary>
    /// The workspace items a package carries, by kind, and its storage items. Written as a zip: the metadata entry
    /// and the content entry (this object as XML).
    /// </summary>
    [XmlRoot("PackageContent")]
    public partial class PackageContent
    {
        public string FullName { get; set; }

        public List<WorkspaceItemState> ScriptWorkspaceItemStates { get; set; } = new List<WorkspaceItemState>();
        public List<WorkspaceItemState> ChartWorkspaceItemStates { get; set; } = new List<WorkspaceItemState>();
        public List<WorkspaceItemState> DataWorkspaceItemStates { get; set; } = new List<WorkspaceItemState>();
        public List<WorkspaceItemState> DepotWorkspaceItemStates { get; set; } = new List<WorkspaceItemState>();
        public List<WorkspaceItemState> TradingWorkspaceItemStates { get; set; } = new List<WorkspaceItemState>();
        public List<WorkspaceItemState> WatchWorkspaceItemStates { get; set; } = new List<WorkspaceItemState>();

        /// <summary>
        /// Files the package stores beside its states; their Id is the entry name.
        /// </summary>
        [XmlIgnore]
        public List<PackageItem> StorageItemStates { get; set; } = new List<PackageItem>();

        [XmlIgnore]
        public IEnumerable<WorkspaceItemState> AllStates
        {
            get
            {
                return ScriptWorkspaceItemStates.Concat(ChartWorkspaceItemStates).Concat(DataWorkspaceItemStates)
                    .Concat(DepotWorkspaceItemStates).Concat(TradingWorkspaceItemStates).Concat(WatchWorkspaceItemStates);
            }
        }

        /// <summary>
        /// Writes the package; its name is FullName or, unset, the file's name.
        /// </summary>
        public void WriteXml(Stream stream)
        {
            if (string.IsNullOrEmpty(FullName))
                FullName = Path.GetFileNameWithoutExtension((stream as FileStream)?.Name ?? "Package");

            foreach (var type in AllStates.Select(s => s.GetType()).Distinct())
                BaseWorkspaceItemState.RegisterType(type);

            using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
            {
                using (var entry = zip.CreateEntry(DeconstructorItemNames.Metadata).Open())
                    new PackageMetadata { Name = FullName, Version = "1.0.0.0", PackageType = PackageType.Workspace.Value }.Write(entry);

                using (var entry = zip.CreateEntry(DeconstructorItemNames.Content).Open())
                    BaseWorkspaceItemState.CreateSerializer(typeof(PackageContent)).Serialize(entry, this);
            }
        }
    }
}
