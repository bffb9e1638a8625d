/*
 * Adapts one workspace item, shown as a tab inside a free-flying documents window, to
 * IControlHost. Caption changes, activation and closing are passed on to that window. Validity
 * depends on the window being alive and still listing the item among its sub-items. Activity also
 * asks the window whether the item's tab is active.
 */
using System.Drawing;
using System.Linq;
using ValbeZa.Controls.Enums;
using ValbeZa.Plugins;

namespace ValbeZa.GuiManager
{
    internal sealed class FrmFreeFlyingDocumentsHost : IControlHost
    {
        private readonly FrmFreeFlyingDocuments _wnd;
        private readonly IWorkspaceItem _item;
        private readonly FreeFlyingWindowItemState _state;
        /// <summary>
        /// Plain backing value for Id, changed only through its setter.
        /// </summary>
        private int id;

        public FrmFreeFlyingDocumentsHost(FrmFreeFlyingDocuments wnd, IWorkspaceItem item, FreeFlyingWindowItemState state)
        {
            _wnd = wnd;
            _item = item;
            _state = state;
        }

        private string _text;

        /// <summary>
        /// The window the item's tab stands in.
        /// </summary>
        internal FrmFreeFlyingDocuments Window
        {
            get { return _wnd; }
        }

        public void Dispose()
        {
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// The caption of the item's tab.
        /// </summary>
        public string Text
        {
            get { return _text; }
            // The field takes the new caption before UpdateCaption is called for this item.
            set
            {
                _text = value;
                _wnd.UpdateCaption(_item);
            }
        }

        public bool IsWindow
        {
            get { return false; }
        }

        public bool IsValid
        {
            // IsDisposed is checked first, so SubItems is read only on a live window. Once the
            // window is disposed, IsValid is false whether or not the item was removed.
            get { return !_wnd.IsDisposed && _wnd.SubItems.Contains(_item); }
        }

        public bool IsActive
        {
            // Short-circuits on IsValid, so a disposed window is never asked about the item.
            get { return IsValid && _wnd.IsItemActive(_item); }
        }

        public Icon Icon
        {
            get { return _wnd.Icon; }
            // The setter ignores its value, so the tab reports the window's own icon.
            set { }
        }

        public bool CanActivate
        {
            get { return true; }
        }

        public void Activate()
        {
            // Selects the item's tab first, then brings the window itself forward.
            _wnd.ActivateItem(_item);
            _wnd.Activate();
        }

        public void Close()
        {
            _wnd.PerformCloseClick(true, _item);
        }

        /// <summary>
        /// The close button's click: the item's tab goes and the item is disposed; the window closes with its last
        /// tab.
        /// </summary>
        internal bool CloseItem(bool removeTab)
        {
            // With removeTab false the tab stays in place and only the item is disposed. The
            // result is true in both cases.
            if (removeTab)
                _wnd.RemoveItem(_item);
            _item.Dispose();
            return true;
        }
    }
}
