using System.Windows.Forms;
using ValbeZa.Plugins;

namespace ValbeZa.Controls
{
    /// <summary>
    /// The preset selector's combo: a drop-down list of the preset names, with the selected index of its list.
    /// </summary>
    public class PresetComboBox : AlroniaBaseUserControl
    {
        public PresetComboBox()
        {
            AlroniaOptionComboBox = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
            Controls.Add(AlroniaOptionComboBox);
            Height = AlroniaOptionComboBox.Height;
        }

        /// <summary>The list of preset names.</summary>
        public ComboBox AlroniaOptionComboBox { get; private set; }

        public int SelectedIndex
        {
            get { return AlroniaOptionComboBox.SelectedIndex; }
        }
    }
}
