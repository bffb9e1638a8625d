using System.IO;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.DOM
{
    /// <summary>
    /// The DOM settings every ladder shares, kept in the core's configuration folder.
    /// </summary>
    public partial class DOMSettings
    {
        private static DOMSettings _current;

        internal static ICore Core { get; set; }

        private static string FilePath
        {
            get { return Path.Combine(Core?.GetUserDirectory() ?? ".", "Config", "DOMSettings.xml"); }
        }

        public static DOMSettings Current
        {
            get
            {
                if (_current == null)
                {
                    if (File.Exists(FilePath))
                        using (var stream = File.OpenRead(FilePath))
                            _current = Read<DOMSettings>(stream);
                    else
                        _current = new DOMSettings();
                }
                return _current;
            }
            set { _current = value; }
        }

        public static void InitDefaultSettings()
        {
            _current = new DOMSettings();
        }

        public void Save()
        {
            Save(Core, FilePath);
        }
    }
}
