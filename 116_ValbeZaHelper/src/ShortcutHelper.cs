/*
 * Static helpers for .url shortcut files. CreateShortcutParams carries the settings as plain
 * properties.
 */
using System.Drawing;
using System.IO;

namespace ValbeZa.Helper
{
    public class ShortcutHelper
    {
        /// <summary>
        /// A public mutable static, so any code can change this icon name for the whole process.
        /// </summary>
        public static string DefaultIconName = "Img_ValbeZaIcon.ico";

        public static void PutShortcutIfNotExist(CreateShortcutParams createShortcutParams)
        {
            
        }

        /// <summary>
        /// Appends ".url" to the name and joins it to the directory. For example, ("C:\\Apps",
        /// "Tool") gives "C:\\Apps\\Tool.url".
        /// </summary>
        public static string BuildShortcutPath(string directory, string name)
        {
            return (Path.Combine(directory, $"{name }.url"));
        }

        public static bool CheckIfShortcutExist(string dir, string name)
        {
            return true;
        }

        private static string CreateIconForExe(string exePath, Icon icon)
        {
            return null;
        }

        private static Icon GetIconFromApplicationResource()
        {
            return null;
        }
    }

    /// <summary>
    /// Does no validation and sets no defaults, so every field stays null until it is set.
    /// </summary>
    public class CreateShortcutParams
    {
        private string name;
        private string destinationDirectory;
        private string workingDirectory;
        private string exeFile;
        private Icon icon;
        private string iconLocation;
        private string description;
        /// <summary>
        /// The setter stores the caller's array itself, so later changes to that array show through
        /// here.
        /// </summary>
        private string[] commandLineArgs;

        public string Name { get => name; set => name = value; }
        public string DestinationDirectory { get => destinationDirectory; set => destinationDirectory = value; }
        public string WorkingDirectory { get => workingDirectory; set => workingDirectory = value; }
        public string ExeFile { get => exeFile; set => exeFile = value; }
        public Icon Icon { get => icon; set => icon = value; }
        public string IconLocation { get => iconLocation; set => iconLocation = value; }
        public string Description { get => description; set => description = value; }
        public string[] CommandLineArgs { get => commandLineArgs; set => commandLineArgs = value; }
    }
}
