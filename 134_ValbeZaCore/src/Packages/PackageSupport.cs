using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Configuration;
using ValbeZa.Plugins.Features;

namespace ValbeZa.Core.Packages
{
    /// <summary>
    /// The package manager's features: each is available while the core's feature manager makes all the features
    /// it requires available, and tells its handlers when that changes.
    /// </summary>
    internal static class Features
    {
        public static readonly PackageFeature Core = new PackageFeature("Core", new string[0]);

        public static PackageFeature CreateFeature(string name, string[] requires)
        {
            return new PackageFeature(name, requires);
        }
    }

    internal sealed class PackageFeature : FeatureBase
    {
        private readonly string _name;
        private readonly string[] _requires;

        public PackageFeature(string name, string[] requires)
        {
            _name = name;
            _requires = requires;
            var manager = ValbeZa.Core.Core.Instance?.FeatureManager;
            if (manager != null)
                manager.FeatureAvailabilityChanged += (sender, args) =>
                {
                    if (_requires.Contains(args.FeatureId))
                        FeatureAvailabilityChanged.ForEach(handler => handler(this, new FeatureAvailabilityEventArgs(_name, IsAvailable)));
                };
        }

        public List<EventHandler<FeatureAvailabilityEventArgs>> FeatureAvailabilityChanged { get; } = new List<EventHandler<FeatureAvailabilityEventArgs>>();

        public override string Name
        {
            get { return _name; }
        }

        public override bool IsAvailable
        {
            get { return ValbeZa.Core.Core.Instance?.FeatureManager?.IsFeaturesAvailable(_requires) ?? false; }
        }
    }

    /// <summary>
    /// The program's configuration file as far as it lists the packages (PackagesConfiguration).
    /// </summary>
    [XmlRoot("AppConfiguration")]
    public class AppConfiguration
    {
        public const string ConfigFilename = "AppConfiguration.xml";

        public List<ValbeZaPackageConfiguration> PackagesConfiguration { get; set; } = new List<ValbeZaPackageConfiguration>();
    }

    /// <summary>
    /// The configuration file opened for reading while others may write it; with create set, a missing or empty file
    /// is first written as an empty configuration.
    /// </summary>
    internal sealed class StreamLogger : FileStream
    {
        public StreamLogger(string path, bool create)
            : base(Prepare(path, create), FileMode.Open, FileAccess.Read, FileShare.ReadWrite)
        {
        }

        private static string Prepare(string path, bool create)
        {
            if (create && (!File.Exists(path) || new FileInfo(path).Length == 0))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                using (var stream = File.Create(path))
                    new XmlSerializer(typeof(AppConfiguration)).Serialize(stream, new AppConfiguration());
            }
            return path;
        }
    }

    internal static class WorkspaceItemStateUtility
    {
        /// <summary>
        /// The states of the documents open in the main window and of their parts, by id; each gets an id, the
        /// workspace's and its kind where it has none.
        /// </summary>
        public static Dictionary<Guid, WorkspaceItemState> GetWorkspaceItemStates()
        {
            var result = new Dictionary<Guid, WorkspaceItemState>();
            var root = Core.Instance?.GuiManager?.MainWindow as IWorkspaceItem;
            if (root == null)
                return result;

            // Each document's own state: the main window's state keeps only those whose plug-in keeps no list.
            var states = new Dictionary<IWorkspaceItem, WorkspaceItemState>();
            var pending = new Stack<WorkspaceItemState>(root.SubItems.Select(item => item.Save(states)).Where(state => state != null));
            while (pending.Count > 0)
            {
                var state = pending.Pop();
                foreach (var sub in state.SubStates ?? new List<WorkspaceItemState>())
                    pending.Push(sub);
                if (state.Id == Guid.Empty)
                    state.Id = Guid.NewGuid();
                if (state.ItemType == WorkspaceItemTypes.None)
                {
                    if (state is ValbeZa.WatchManager.WatchWorkspaceItemState)
                    {
                        state.ItemType = WorkspaceItemTypes.Watch;
                        state.TypeId = "WatchListId";
                    }
                    else if (state is ValbeZa.ChartManager.ChartWorkspaceItemState)
                    {
                        state.ItemType = WorkspaceItemTypes.Chart;
                        state.TypeId = "ChartId";
                    }
                }
                result[state.Id] = state;
            }
            return result;
        }
    }

    internal static class PackageWorkspaceItemStateHelpers
    {
        public static void ClearWorkspaceIdForState(WorkspaceItemState state)
        {
            state.WorkspaceId = Guid.Empty;
        }
    }

    /// <summary>
    /// Runs a package job on a worker thread behind the GUI's progress window (none without a GUI).
    /// </summary>
    internal static class CtlProgressIndicator
    {
        public static async Task ShowIndicatorAsync(string text, System.Windows.Forms.IWin32Window owner, Action<IEnumerable<string>, bool, IProgressService> action, IEnumerable<string> files, bool deleteFiles)
        {
            var guiManager = Core.Instance?.GuiManager;
            var progressService = guiManager == null ? null : (owner == null ? guiManager.CreateProgressService() : guiManager.CreateProgressService(owner));
            try
            {
                if (progressService != null)
                {
                    progressService.Name = text;
                    progressService.Show();
                }
                await Task.Run(() => action(files, deleteFiles, progressService)).ConfigureAwait(false);
            }
            finally
            {
                progressService?.Close();
                progressService?.Dispose();
            }
        }
    }

    internal static class ProgressServiceExtensions
    {
        /// <summary>
        /// Shows the message as the progress window's text.
        /// </summary>
        public static void ReportProgress(this IProgressService progressService, string message)
        {
            progressService.Name = message;
        }
    }

    /// <summary>
    /// A short message in the tray notifications.
    /// </summary>
    internal static class CtlNotifyWindow
    {
        public static void ShowMessage(string title, string text)
        {
            Core.Instance?.GuiManager?.TrayNotificationsManager?.ShowNotification(
                new TrayNotification(Guid.NewGuid().ToString(), title + Environment.NewLine + text, TimeSpan.FromSeconds(10), null));
        }
    }

    internal static class AiHelper
    {
        public static string CommonTemp
        {
            get { return Path.GetTempPath().TrimEnd(Path.DirectorySeparatorChar); }
        }
    }

    internal static class Config
    {
        public const string PackageExtension = ".zip";

        /// <summary>
        /// Command-line switches of the dialog host, by command.
        /// </summary>
        public static readonly IReadOnlyDictionary<string, string> ArgsCommand = new Dictionary<string, string>
        {
            { "checkForUpdates", "CheckForUpdates" }
        };
    }

    /// <summary>
    /// Runs each task on a thread of its own, for jobs that block for long.
    /// </summary>
    internal sealed class LongRunningTaskScheduler : TaskScheduler
    {
        public static readonly LongRunningTaskScheduler Default = new LongRunningTaskScheduler();

        protected override void QueueTask(Task task)
        {
            new Thread(() => TryExecuteTask(task)) { IsBackground = true }.Start();
        }

        protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
        {
            return false;
        }

        protected override IEnumerable<Task> GetScheduledTasks()
        {
            return Enumerable.Empty<Task>();
        }
    }

    internal static class NinjnorneTixHelper
    {
        /// <summary>
        /// Closes the running strategies, so that no handler of theirs holds on to a module being replaced.
        /// </summary>
        public static void ClearAllStratetgyRelatedData()
        {
            Core.Instance?.StrategyManager?.CloseAllStrategies();
        }
    }
}
