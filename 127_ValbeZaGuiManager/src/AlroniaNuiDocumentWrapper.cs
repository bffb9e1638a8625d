/*
 * Lets a Nevron docking document be handled through IControlHost. Text, activation and closing are
 * passed on to the document and to the dock manager's document manager, while Id and Icon are kept
 * only in the wrapper's own fields. IsValid turns false once the document is disposed or has no
 * group. Dispose closes first and then disposes the document.
 */
using System;
using System.Drawing;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;

namespace ValbeZa.GuiManager
{
    public sealed class AlroniaNuiDocumentWrapper : IControlHost, IDisposable
    {
        #region Members

        private readonly NUIDocument _document;
        private readonly NDockManager _dockManager;
        private Icon _icon;
        private int _id;

        #endregion

        #region Constructor

        public AlroniaNuiDocumentWrapper(NUIDocument document, NDockManager dockManager)
        {
            // Both arguments are checked before either is stored, so a wrapper never holds only
            // one of them.
            if (document == null)
                throw new ArgumentNullException("document");
            if (dockManager == null)
                throw new ArgumentNullException("dockManager");

            _document = document;
            _dockManager = dockManager;
        }

        #endregion

        #region IControlHost implementation

        public int Id
        {
            get { return _id; }

            set { _id = value; }
        }

        public bool IsWindow
        {
            get { return false; }
        }

        public bool IsValid
        {
            get { return !_document.IsDisposed && _document.Group != null; }
        }

        public bool IsActive
        {
            get { return _dockManager.DocumentManager.ActiveDocument == _document; }
        }

        /// <summary>
        /// Kept only in this field; setting it does not pass the image on to the wrapped document.
        /// </summary>
        public Icon Icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        public bool CanActivate
        {
            get { return true; }
        }

        public string Text
        {
            get { return _document.Text; }
            set { _document.Text = value; }
        }

        public void Activate()
        {
            _dockManager.DocumentManager.ActiveDocument = _document;
        }

        public void Close()
        {
            _dockManager.DocumentManager.RemoveDocument(_document);
        }

        #endregion

        #region IDisposable implementation

        /// <summary>
        /// The document is removed from the document manager before it is disposed, so the manager
        /// does not keep a disposed document.
        /// </summary>
        public void Dispose()
        {
            Close();
            _document.Dispose();
        }

        #endregion
    }
}
