using ValbeZa.Core.CoreServices;
using ValbeZa.Plugins;

namespace ValbeZa.Core
{
    public partial class ACore
    {
        private IToolbarManager _toolbarManager;
        private IThreadsManager _threadsManager;
        private ICoreServices _services;

        public IToolbarManager ToolbarManager { get { return _toolbarManager ?? (_toolbarManager = new ToolbarManager(this)); } }

        public IThreadsManager ThreadsManager { get { return _threadsManager ?? (_threadsManager = new ThreadsManager(TimerService)); } }

        public ICoreServices Services { get { return _services ?? (_services = new CoreServices.CoreServices(this)); } }

        public IToolkitLoader ToolkitLoader { get { return new ToolkitLoader(this); } }

        public ILegacy Legacy { get { return new Legacy(); } }

        public IOkAlerts OkAlerts { get { return new OkAlerts(this); } }

        public void Message(CoreMessage message, bool showIt)
        {
            Log?.Info(message.Level, "Core", "{0}", message.Text);
            if (showIt)
                GuiManager?.HostManager?.ShowWarning(message.Text);
        }

        private IPlatformEventHandler _platformEventHandler;

        public IPlatformEventHandler PlatformEventHandler { get { return _platformEventHandler ?? (_platformEventHandler = new PlatformEventHandler(this)); } }
    }
}
