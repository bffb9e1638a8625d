/*
 * Finds, loads and starts plugins from the personal plugins directory using MEF. GetPlugins drives
 * LoadPluginsFromDirectory, which lists and filters the folder's assemblies and loads each one
 * ahead of the catalog. It then composes the folder and initialises every exported IPlugin whose
 * assembly came through those steps. Failures at any stage are collected instead of thrown, so one
 * bad plugin doesn't stop the rest. GetPlugins reports them in a dialog and hands them back to the
 * caller. The ignore list is read once, by the static constructor.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Core.Properties;
using ValbeZa.Plugins;

namespace ValbeZa.Core.Plugins
{
    /// <summary>
    /// The PluginManager uses MEF to load and manage plugin
    /// </summary>
    public partial class PluginManager : IPluginManager
    {
        private readonly ICore _core;

        /// <summary>
        /// Plugins that must not be loaded.
        /// </summary>
        private static readonly HashSet<string> _ignoreAssemblies;

        public PluginManager(ICore core)
        {
            _core = core;
        }

        public IEnumerable<IPlugin> GetPlugins(LoadingPluginsProgressCallback callback,
            out IEnumerable<Exception> exceptions)
        {
            var loadPluginsExceptions = new List<Exception>();
            var plugins = LoadPluginsFromDirectory(Core.PersonalPluginsDirectory, loadPluginsExceptions, callback);

            var pluginsExceptions = loadPluginsExceptions as IList<Exception> ?? loadPluginsExceptions.ToList();
            // Aggregate is only reached when there is at least one exception, because it throws on
            // an empty sequence.
            if (pluginsExceptions.Any())
            {
                var message = @"The following plugins are invalid: " + Environment.NewLine +
                              @"*****************" + Environment.NewLine +
                              pluginsExceptions.Select(d => d.Message + " / " + d.InnerException)
                                  .Aggregate((x, y) => (x + Environment.NewLine + y)) +
                              Environment.NewLine +
                              @"*****************" + Environment.NewLine +
                              @"Continue anyway ?";

                // The NoErrors switch skips the dialog and loading goes on; answering No ends the
                // process with exit code 0.
                if (!_core.CommandLineArgs.NoErrors &&
                    DialogResult.No == MessageBox.Show(message, "Plugin Error", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
                    Environment.Exit(0);
            }

            exceptions = pluginsExceptions;

            return plugins;
        }

        /// <summary>
        /// Plugins that should not be loaded.
        /// </summary>
        static PluginManager()
        {
            // The resource holds one assembly name per line, compared case-insensitively; blank
            // lines are skipped and duplicates collapse in the set.
            _ignoreAssemblies = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

            using (var sr = new StringReader(Resources.PluginsLoadIgnoreList))
            {
                string line;
                while ((line = sr.ReadLine()) != null)
                {
                    if (string.IsNullOrEmpty(line)) continue;
                    _ignoreAssemblies.Add(line);
                }
            }
        }

        private IEnumerable<IPlugin> LoadPluginsFromDirectory(string folderPath, ICollection<Exception> exceptions,
            LoadingPluginsProgressCallback callback)
        {
            var addedPlugins = new List<IPlugin>();

            if (!Directory.Exists(folderPath))
                Directory.CreateDirectory(folderPath);

            // FilterAssemblies receives this same list object, and the steps below use only what
            // remains in it.
            var assemblyFileNames = GetAssemblies(folderPath);
            FilterAssemblies(folderPath, assemblyFileNames);

            // Under Mono the catalog's load by name raises AssemblyResolve before it tries the
            // file, and the start program's resolver throws for names outside its own folder; the
            // catalog then skips the file without a word. Loaded here first, the resolver finds
            // each assembly among the loaded ones, and a file that can't load is reported.
            foreach (var file in assemblyFileNames.ToList())
            {
                try
                {
                    System.Reflection.Assembly.LoadFrom(file);
                }
                catch (Exception e)
                {
                    // The loop runs over a ToList copy, so failed files can be removed from the
                    // list here without breaking it.
                    assemblyFileNames.Remove(file);
                    exceptions.Add(e);
                    _core.Log?.InfoException("PluginManager", file, e);
                }
            }

            try
            {
                // Create catalog from directory.
                var catalog = new DirectoryCatalog(folderPath, "*.dll");
                using (var container = new CompositionContainer(catalog))
                {
                    var currentAssemblyFileNames = assemblyFileNames;
                    // An export is kept only if its assembly has a location, sits directly in this
                    // folder (with the trailing separator trimmed for the comparison) and is one
                    // of the files that loaded above. This skips exports from assemblies loaded
                    // from elsewhere or dropped earlier.
                    foreach (var plugin in container.GetExportedValues<IPlugin>().Where(p =>
                    {
                        if (string.IsNullOrEmpty(p.GetType().Assembly.Location) ||
                            !string.Equals(Path.GetDirectoryName(p.GetType().Assembly.Location), Path.GetFullPath(folderPath).TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
                            return false;

                        return currentAssemblyFileNames.Any(f => string.Equals(Path.GetFullPath(f), p.GetType().Assembly.Location, StringComparison.OrdinalIgnoreCase));
                    }))
                    {
                        try
                        {
                            // Progress is reported before PreInit and Init run. A plugin joins the
                            // result only if both succeed; a throw records the error and moves on
                            // to the next export.
                            callback?.Invoke(plugin.MessageDisplayName, plugin.MessageShortName);
                            plugin.PreInit();
                            plugin.Init(_core);
                            addedPlugins.Add(plugin);
                        }
                        catch (Exception e)
                        {
                            exceptions.Add(e);
                            _core.Log?.InfoException("PluginManager", (plugin?.GetType().Assembly.Location ?? "NULL") + " in " + new Uri(folderPath).AbsolutePath, e);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // A catalog or composition failure is recorded as a single exception, and any
                // plugins initialised before it are still returned.
                exceptions.Add(e);
                _core.Log?.InfoException("PluginManager", folderPath, e);
            }

            return addedPlugins;
        }
    }
}
