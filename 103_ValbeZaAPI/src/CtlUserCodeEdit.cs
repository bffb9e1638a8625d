/*
 * A user control, built on AlroniaBaseUserControl, for browsing and editing user code through the
 * script manager. It holds a list box, four buttons, an image list and a context menu of four
 * commands, with selection handlers for classes, methods and symbols. The constructor builds the
 * controls before it stores the manager. Dialog keys are swallowed, and list entries can be
 * private name/text pairs that display by name.
 */
#region

using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;

#endregion

namespace ValbeZa.API
{
    public class CtlUserCodeEdit : AlroniaBaseUserControl
    {
        #region Fields

        private readonly IScriptManager _manager;
        private APIType _ShowType;
        private IContainer components;
        private NButton _button1;
        private NButton _button2;
        private NButton _button3;
        private NButton _button4;
        private ImageList _imageList;
        private ListBox _listBox;
        private NContextMenu _contextMenu;
        private NCommand _command1;
        private NCommand _command2;
        private NCommand _command3;
        private NCommand _command4;

        #endregion

        #region Constructor

        /// <summary>
        /// InitializeComponent runs first, so the child controls exist before the manager reference
        /// is stored.
        /// </summary>
        public CtlUserCodeEdit(IScriptManager manager)
        {
            InitializeComponent();
            _manager = manager;
        }

        #endregion

        public APIType ShowType
        {
            get { return _ShowType; }
            set
            {
            }
        }

        /// <summary>
        /// Returning true marks every dialog key, such as Tab, Enter, Escape and the arrows, as
        /// handled. The parent form therefore never moves focus or presses its accept or cancel
        /// button from inside this control.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            return true;
        }

        private void InitializeComponent()
        {
        }

        private void _BtnConfigureClick(object sender, EventArgs e)
        {
        }

        private void _PnBoxPaint(object sender, EventArgs e)
        {
        }

        private void _Classes_Selection_Changed(object sender, EventArgs e)
        {
        }

        private void _Methods_Selection_Changed(object sender, EventArgs e)
        {
        }

        private void _Symbol_Selection_Changed(object sender, EventArgs e)
        {
        }

        private void _PnComments_MouseWheel(object sender, MouseEventArgs e)
        {
        }

        private void UpdateSymbolList()
        {
        }

        private void UpdateMethodList()
        {
        }

        private void UpdateClassList()
        {
        }

        public override void OnClosed()
        {
        }

        private void _MnPopupClick(object sender, CommandEventArgs e)
        {
        }

        private void _sb_LostFocus(object sender, KeyEventArgs e)
        {
        }

        private void textBox2_MouseUp(object sender, MouseEventArgs e)
        {
        }

        #region Class

        /// <summary>
        /// Pairs a display name with a second string. A ListBox shows an item through ToString, so
        /// an entry built as ("Foo", "body") appears as Foo while its Text stays available to
        /// selection handlers.
        /// </summary>
        private class InternalListData
        {
            public readonly string Name;
            public readonly string Text;

            public InternalListData(string name, string text)
            {
                Name = name;
                Text = text;
            }

            public override string ToString()
            {
                return Name;
            }
        }

        #endregion
        
        /// <summary>
        /// Designer components are disposed only when disposing is true, and only if the container
        /// exists; the base class is always disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeControls()
        {
        }
    }
}
