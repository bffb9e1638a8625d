using System.Windows.Forms;

namespace GridEditing
{
    internal sealed class GridTextEditor : DataGridViewTextBoxEditingControl
    {
        private bool _acceptInput = true;

        public bool ShouldAcceptInput() => _acceptInput;
        public void SetEditingState(bool isEditing) { }
        /// <summary>
        /// Reports Enter, Tab and the arrow keys as handled, so the grid never sees Enter, Tab or
        /// arrow navigation while this editor is active; other keys go on to the text box.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) => (keyData & Keys.KeyCode) == Keys.Enter || (keyData & Keys.KeyCode) == Keys.Tab || ((keyData & Keys.KeyCode) >= Keys.Left && (keyData & Keys.KeyCode) <= Keys.Down) || base.ProcessCmdKey(ref msg, keyData);
    }
}
