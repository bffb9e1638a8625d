/*
 * Implements a Nevron menu command that also serves as a toolbar item, where every member gives a
 * fixed answer. The static constructor uses reflection to look up a private instance field,
 * "m_State", on NButtonItem and caches it in _stateField. Properties return 0, null, true or the
 * type's default, and their setters keep nothing. Event accessors keep no handlers, and the
 * constructor and the override methods have empty bodies.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;

#endregion

namespace ValbeZa.GuiManager
{
    public class MainToolbarItem : CommandBase, IToolbarItem
    {
        /// <summary>
        /// Reflection handle for NButtonItem's non-public "m_State" instance field, looked up once
        /// per process in the static constructor; GetField yields null if no field of that name
        /// exists.
        /// </summary>
        private static readonly FieldInfo _stateField;

        private readonly IEducationManager _client;
        private EventHandler _deselect;

        private EventHandler _popup;
        private EventHandler _select;

        private bool m_boolCbCheckChanged;

        static MainToolbarItem()
        {
            // Both NonPublic and Instance are needed, because GetField with default flags searches
            // only public members and would not find a private instance field.
            _stateField = typeof (NButtonItem).GetField("m_State", BindingFlags.NonPublic | BindingFlags.Instance);
        }

        public MainToolbarItem(ICore core)
        {
        }

        /// <summary>
        /// Returns no menu window.
        /// </summary>
        protected override NMenuWindow CreateMenu()
        {
            return null;
        }

        /// <summary>
        /// The add and remove accessors store nothing, so subscribing has no effect and no handler
        /// is ever called.
        /// </summary>
        public event EventHandler Popup
        {
            add { }
            remove { }
        }

        public event EventHandler Select
        {
            add { }
            remove { }
        }

        public event EventHandler Deselect
        {
            add { }
            remove { }
        }

        public int Id
        {
            get { return 0; }
            set { }
        }

        public int Position
        {
            get { return 0; }
            set { }
        }

        public string Name
        {
            get { return null; }
            set { }
        }

        public string Tooltip
        {
            get { return null; }
            set { }
        }

        public ValbeZa.Plugins.Command Command
        {
            get { return null; }
            set { }
        }

        public bool IsSeparator
        {
            // Reports true whatever was assigned, because the setter keeps no value.
            get { return true; }
            set { }
        }

        public ImageList ImageList
        {
            get { return null; }
            set { }
        }

        public int ImageIndex
        {
            get { return 0; }
            set { }
        }

        public Image Image
        {
            get { return null; }
            set { }
        }

        public bool AlwaysDropDown
        {
            get { return true; }
            set { }
        }

        public Font Font
        {
            get { return null; }
            set { }
        }

        public ToolbarItemStyle ItemStyle
        {
            get { return default(ToolbarItemStyle); }
            set { }
        }

        public IEnumerable<IToolbarItem> SubItems
        {
            // Returns null rather than an empty sequence, so callers that enumerate sub-items must
            // check for null first.
            get { return null; }
        }

        private void OnCommandClick(object sender, CommandEventArgs e)
        {
        }

        protected override void OnClick()
        {
        }

        protected override void OnPopup()
        {
        }

        protected override void OnSelect()
        {
        }

        private void UpdateState()
        {
        }

        protected override void OnDeselect()
        {
        }

        /// <summary>
        /// Explicit interface implementation, reachable only through an IToolbarItem reference; it
        /// reports visible whatever is assigned.
        /// </summary>
        bool IToolbarItem.IsVisible
        {
            get { return true; }
            set { }
        }
    }
}
