/*
 * Links the template toolbar commands to the host through events. Init creates the load combo box
 * command and the Save, Delete, Enable and Disable button commands and attaches their handlers,
 * and Dispose detaches them, so Init must run before Dispose, before CurrentTemplate is set and
 * before any state change. Picking a list item raises LoadClicked with that item's text. Save asks
 * for a new name in an input dialog and raises SaveClicked with it, and Delete raises
 * RemoveClicked with the current template name. Enable and Disable switch which of those two
 * buttons is visible.
 */
using System;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.Controls.Handlers
{
    /// <summary>
    /// Nevron toolbar/menu handler for templates: holds its own toolbar button commands,
    /// fires LoadClicked/SaveClicked/RemoveClicked events with the target template name,
    /// and reflects template enable/disable state.
    /// </summary>
    public sealed partial class TemplatesNevronContextMenuHandler : IInitable, IDisposable
    {
        private readonly ICore _core;
        private readonly string _category;
        /// <summary>
        /// Optional; SetSelectedBorderItem checks it for null before clearing the check marks of
        /// its child commands.
        /// </summary>
        private readonly NCommand _templatesRootCommand;

        /// <summary>
        /// Created in Init rather than in the constructor, so every command field stays null until
        /// Init runs.
        /// </summary>
        private ToolbarCommand _loadTemplateComboBoxToolbarCommand;
        private ToolbarCommand _saveBarButtonCommand;
        private ToolbarCommand _removeButtonCommand;
        private ToolbarCommand _enableTemplateBarButtonCommand;
        private ToolbarCommand _disableTemplateBarButtonCommand;

        /// <summary>
        /// Each event carries a template name and is raised with ?., so raising it with no
        /// subscribers does nothing.
        /// </summary>
        public event EventHandler<EventArgs<string>> LoadClicked;
        public event EventHandler<EventArgs<string>> SaveClicked;
        public event EventHandler<EventArgs<string>> RemoveClicked;

        private string _templateName;
        public string CurrentTemplate
        {
            get { return _templateName; }
            // Any assigned value, null included, goes through SetState(true), which shows the
            // Disable button and hides Enable.
            set
            {
                _templateName = value;
                SetState(true);
            }
        }

        public TemplatesNevronContextMenuHandler(ICore core, string category, NCommand templatesRootCommand)
        {
            _core = core;
            _category = category;
            _templatesRootCommand = templatesRootCommand;
        }

        public void Init()
        {
            // This command has no caption and listens to ItemChanged rather than Execute, because
            // its handler reads the selection from the embedded combo box.
            _loadTemplateComboBoxToolbarCommand = new ToolbarCommand(null, EventType.Event);
            _loadTemplateComboBoxToolbarCommand.ItemChanged +=
                CB_LoadTemplate_ItemChanged;

            _saveBarButtonCommand = new ToolbarCommand("Save", EventType.Standard);
            _saveBarButtonCommand.Execute += SaveBarButtonCommand_Execute;

            _removeButtonCommand = new ToolbarCommand("Delete", EventType.Standard);
            _removeButtonCommand.Execute += RemoveButtonCommand_Execute;

            _enableTemplateBarButtonCommand = new ToolbarCommand("Enable", EventType.Standard);
            _enableTemplateBarButtonCommand.Execute += EnableTemplateBarButtonCommand_Execute;

            _disableTemplateBarButtonCommand = new ToolbarCommand("Disable", EventType.Standard);
            _disableTemplateBarButtonCommand.Execute += DisableTemplateBarButtonCommand_Execute;
        }

        private void CB_LoadTemplate_ItemChanged(object obj, CommandEventArgs e)
        {
            // CommandData is converted to a nullable EventType, so a null value, a value of
            // another type or any event other than ListItemClicked ends the handler.
            EventType? type = e.CommandData as EventType?;
            if (type != EventType.ListItemClicked) return;

            var box = e.Command.EmbedObject as NComboBox;
            // Each guard returns without raising anything: no embedded combo box, no selection, a
            // selection that is not a list item, or empty item text. LoadClicked therefore only
            // ever receives a non-empty name.
            if (box == null || box.SelectedItem == null) return;

            var item = box.SelectedItem as NListItem;
            if (item == null || string.IsNullOrEmpty(item.Text)) return;

            this.LoadClicked?.Invoke(this, new EventArgs<string>(item.Text));
        }

        /// <summary>
        /// Leaves command as the only checked entry by unchecking every child of the root command
        /// first; command itself must not be null.
        /// </summary>
        private void SetSelectedBorderItem(NCommand command)
        {
            if (_templatesRootCommand != null)
            {
                foreach (NCommand c in _templatesRootCommand.Commands)
                    c.Checked = false;
            }

            command.Checked = true;
        }


        private void SelectQuadStyle(NCommand command, bool checkbox, string style)
        {
            // While no template name is set the check mark is left unchanged.
            if (string.IsNullOrEmpty(_templateName)) return;
            command.Checked = checkbox;
        }


        private void SelectQuadColorPickerToolbar_ItemChanged(object sender, CommandEventArgs e)
        {
            EventType? type = e.CommandData as EventType?;
            if (type != EventType.ListItemClicked) return;

            var box = e.Command.EmbedObject as NComboBox;
            if (box == null) return;
            var color = (box.SelectedItem as NListItem)?.Text;
            if (color == null) return;
        }

        /// <summary>
        /// Called from the dialog callback, so SaveClicked carries the name that was typed, not
        /// CurrentTemplate.
        /// </summary>
        private void SaveBarButtonCommand_Execute(string templateName)
        {
            this.SaveClicked?.Invoke(this, new EventArgs<string>(templateName));
        }

        private void SaveBarButtonCommand_Execute(object sender, CommandEventArgs e)
        {
            // Without a current template the dialog is never shown.
            if (_templateName.IsNullOrEmpty()) return;

            NInputDialog.ShowInputDialog(
                "Please enter template name:", "Save As ...", string.Empty,
                "OK", "Cancel");
            // The dialog that was just opened is read from LastInputDialog so that a Closed
            // handler can be attached to it.
            var dlg = NInputDialog.LastInputDialog;

            // The name is read when the dialog closes, not when Save is clicked, so SaveClicked
            // fires only after OK with a name that is not blank.
            dlg.Closed += (o, args) =>
            {
                // Cancel, or any other result that is not OK, closes the dialog without saving.
                if (dlg.DialogResult != ResultButton.OK) return;

                string templateName = dlg.CommandItem.Text;
                if (string.IsNullOrWhiteSpace(templateName))
                {
                    // Keep the dialog open rather than save a nameless template.
                    args.CancelClosing = true;
                }
                else
                {
                    SaveBarButtonCommand_Execute(templateName);
                }
            };
        }

        private void RemoveButtonCommand_Execute(string templateName)
        {
            this.RemoveClicked?.Invoke(this, new EventArgs<string>(templateName));
        }

        private void RemoveButtonCommand_Execute(object sender, CommandEventArgs e)
        {
            // Delete targets the current template rather than a name picked by the user.
            if (_templateName.IsNullOrEmpty()) return;
            RemoveButtonCommand_Execute(_templateName);
        }

        private void EnableTemplateBarButtonCommand_Execute(object sender, CommandEventArgs e)
        {
            this.SetState(true);
        }

        private void DisableTemplateBarButtonCommand_Execute(object sender, CommandEventArgs e)
        {
            this.SetState(false);
        }

        public void Dispose()
        {
            // Removes the same handlers that Init attached, so calling it before Init would hit
            // null commands.
            _saveBarButtonCommand.Execute -= SaveBarButtonCommand_Execute;
            _removeButtonCommand.Execute -= RemoveButtonCommand_Execute;
            _enableTemplateBarButtonCommand.Execute -= EnableTemplateBarButtonCommand_Execute;
            _disableTemplateBarButtonCommand.Execute -= DisableTemplateBarButtonCommand_Execute;
            _loadTemplateComboBoxToolbarCommand.ItemChanged -= CB_LoadTemplate_ItemChanged;
        }

        /// <summary>
        /// Keeps the Enable and Disable buttons mutually exclusive: true shows Disable and hides
        /// Enable, false does the reverse. The parameterless SetState then runs.
        /// </summary>
        private void SetState(bool enabled)
        {
            _enableTemplateBarButtonCommand.Visible = !enabled;
            _disableTemplateBarButtonCommand.Visible = enabled;
            SetState();
        }
    }
}
