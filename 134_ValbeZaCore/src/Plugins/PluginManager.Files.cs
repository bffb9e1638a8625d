using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ValbeZa.Core.Plugins
{
    public partial class PluginManager
    {
        /// <summary>
        /// Full paths of the plug-in assemblies directly in the folder.
        /// </summary>
        private static List<string> GetAssemblies(string folderPath)
        {
            return Directory.GetFiles(folderPath, "*.dll", SearchOption.TopDirectoryOnly).ToList();
        }

        /// <summary>
        /// Drops the files on the ignore list.
        /// </summary>
        private static void FilterAssemblies(string folderPath, List<string> assemblyFileNames)
        {
            assemblyFileNames.RemoveAll(f => _ignoreAssemblies.Contains(Path.GetFileName(f)));
        }
    }
}
