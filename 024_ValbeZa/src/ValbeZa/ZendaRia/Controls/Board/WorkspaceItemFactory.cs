using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using ValbeZa.Plugins;
using ValbeZa.Plugins.ZendaRia;

namespace ValbeZa.ZendaRia.Controls.Board
{
    /// <summary>
    /// The queue the community's windows are opened on: the main window's thread, through the GUI manager
    /// (the thread pool until the plug-in is initialised, or without a GUI).
    /// </summary>
    internal sealed class WorkspaceItemFactory : TaskScheduler
    {
        private readonly ICore _core;

        private WorkspaceItemFactory(ICore core)
        {
            _core = core;
        }

        public static TaskScheduler WorkspaceItemFactoryQueue { get; private set; } = TaskScheduler.Default;

        internal static void Start(ICore core)
        {
            WorkspaceItemFactoryQueue = new WorkspaceItemFactory(core);
        }

        protected override void QueueTask(Task task)
        {
            var gui = _core.GuiManager;
            if (gui == null)
                ThreadPool.QueueUserWorkItem(_ => TryExecuteTask(task));
            else
                gui.BeginInvoke(() => TryExecuteTask(task));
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

    /// <summary>
    /// The plug-in's way back into the core: opens a window from its saved state in the main window.
    /// </summary>
    internal sealed class PluginCallback
    {
        private readonly Func<WorkspaceItemState, IWorkspaceItem> _open;

        internal PluginCallback(Func<WorkspaceItemState, IWorkspaceItem> open)
        {
            _open = open;
        }

        /// <summary>
        /// Set when the community plug-in is initialised.
        /// </summary>
        public static PluginCallback Instance { get; internal set; }

        public IWorkspaceItem OpenDialog(WorkspaceItemState state)
        {
            return _open(state);
        }
    }

    internal static class BoardExtensions
    {
        /// <summary>
        /// The state the board would be saved with.
        /// </summary>
        public static WorkspaceItemState GetWorkspaceItemState(this IZendaRiaBoard board)
        {
            return ((IWorkspaceItem)board).Save(new Dictionary<IWorkspaceItem, WorkspaceItemState>());
        }

        /// <summary>
        /// Awaiting the result goes on in the given scheduler.
        /// </summary>
        public static SchedulerAwaitable SwitchTo(this TaskFactory factory, TaskScheduler scheduler)
        {
            return new SchedulerAwaitable(scheduler);
        }

        internal readonly struct SchedulerAwaitable : INotifyCompletion
        {
            private readonly TaskScheduler _scheduler;

            public SchedulerAwaitable(TaskScheduler scheduler)
            {
                _scheduler = scheduler;
            }

            public SchedulerAwaitable GetAwaiter() => this;

            public bool IsCompleted => false;

            public void OnCompleted(Action continuation)
            {
                Task.Factory.StartNew(continuation, CancellationToken.None, TaskCreationOptions.None, _scheduler);
            }

            public void GetResult()
            {
            }
        }
    }
}
