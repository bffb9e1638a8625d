namespace ValbeZa.Controls.Handlers
{
    public sealed partial class TemplatesNevronContextMenuHandler
    {
        /// <summary>
        /// Save As and Delete act on the current template, so they are enabled only while one is current.
        /// </summary>
        private void SetState()
        {
            _saveBarButtonCommand.Enabled = _removeButtonCommand.Enabled = !string.IsNullOrEmpty(_templateName);
        }
    }
}
