using System.Windows.Forms;

namespace GridEditing
{
    internal sealed class GridTextEditor : DataGridViewTextBoxEditingControl
    {
        private bool _acceptInput = true;

        public bool ShouldAcceptInput() => _acceptInput;
        public void SetEditingState(bool isEditing) { }
        /// <summary>
        /// Reports every command key as handled, so the grid never sees Enter, Tab or arrow
        /// navigation while this editor is active.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) => true;
    }
}
