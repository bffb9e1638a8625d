/*
 * A context menu that carries a reference to the grid it belongs to, so menu actions can find that
 * grid; it adds no other behaviour to the base menu.
 */
#region Using

using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;
using Nevron.Serialization;
using Nevron.UI;
using Nevron.UI.WinForm;
using ValbeZa.Plugins;
using ValbeZa.Helper;

#endregion

namespace ValbeZa.Controls
{
    public class DgvContextMenu : NContextMenu
    {
        #region Private variables
        private AlroniaDataGridView m_CurrentDataGridView;
        #endregion

        #region Public members
        /// <summary>
        /// Browsable false hides the property from the designer's property grid, and Hidden stops
        /// the designer from writing it into generated code.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public AlroniaDataGridView CurrentDataGridView
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return m_CurrentDataGridView; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { m_CurrentDataGridView = value; }
        }
        #endregion

        #region Constructor
        public DgvContextMenu()
        {
        }
        #endregion
    }
}
