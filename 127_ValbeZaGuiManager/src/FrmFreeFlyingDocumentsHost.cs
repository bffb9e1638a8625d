using System.Drawing;
using ValbeZa.Controls.Enums;
using ValbeZa.Plugins;

namespace ValbeZa.GuiManager
{
    internal sealed class FrmFreeFlyingDocumentsHost : IControlHost
    {
        private readonly FrmFreeFlyingDocuments _wnd;
        private readonly IWorkspaceItem _item;
        private readonly FreeFlyingWindowItemState _state;
        private int id;

        public FrmFreeFlyingDocumentsHost(FrmFreeFlyingDocuments wnd, IWorkspaceItem item, FreeFlyingWindowItemState state)
        {
            _wnd = wnd;
            _item = item;
            _state = state;
        }

        public void Dispose()
        {
        }

        public int Id
        {
            get { return 0; }
            set{}
        }

        public string Text
        {
            get { return null; }
            set {}
        }

        public bool IsWindow
        {
            get { return false; }
        }

        public bool IsValid
        {
            get { return true; }
        }

        public bool IsActive
        {
            get {return true; }
        }

        public Icon Icon
        {
            get { return null; }
            set{}
        }

        public bool CanActivate
        {
            get { return true; }
        }

        public void Activate()
        {
        }

        public void Close()
        {
        }
    }
}
