/*
 * Lets the user pick, save, create, rename and remove named presets of one category kept by the
 * core's template manager, and reports each change through events. Init must run before the
 * control loads, because OnLoad rebuilds the list from _core.TemplateManager and PresetsCategory.
 * Choosing an entry loads that template and passes it out through CurrentPresetChanged. Saving
 * asks PresetCreator for a template, stores it, then reloads the list and reselects that template.
 * ReloadPresets and OnPresetSelected share the _isReloading flag, so rebuilding the list raises no
 * selection event.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeZa.Plugins;
using JetBrains.Annotations;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    public class CtlPresetSelector : AlroniaBaseUserControl
    {
        private ICore _core;
        private bool _isReloading;
        private NCommand CreatePresetCommand;
        private NCommand RenamePresetCommand;
        private NCommand RemovePresetCommand;
        private IContainer components;
        private TableLayoutPanel MainTableLayoutPanel;
        private PresetComboBox PresetComboBox;
        private Label LabelPreset;
        private NButton SaveButton;
        private NButton OptionsButton;

        public ICore Core
        {
            get { return _core; }
        }

        public string PresetsCategory { get; private set; }

        public string CurrentPresetName
        {
            // Reading this with no selection gives SelectedIndex -1, so null is returned.
            get { return PresetComboBox.SelectedIndex < 0 ? null : PresetComboBox.AlroniaOptionComboBox.Items[PresetComboBox.SelectedIndex].ToString(); }
        }

        public override string Text
        {
            get { return LabelPreset.Text; }
        }

        /// <summary>
        /// Called with the preset name for both Save and New; the returned item's Name is
        /// overwritten with that name before it is stored.
        /// </summary>
        [CanBeNull]
        public Func<string, TemplateItem> PresetCreator { get; set; }


        public event EventHandler PresetsChanged;
        public event EventHandler PresetSaving;
        public event EventHandler PresetSaved;
        public event EventHandler PresetRemoving;
        public event EventHandler PresetRemoved;
        public event EventHandler<TemplateItem> CurrentPresetChanged;

        public CtlPresetSelector()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes the preset selector.
        /// </summary>
        public void Init(ICore core, string presetsCategory)
        {
            _core = core;
            PresetsCategory = presetsCategory;

            // HandlePresetSaved reads _savedPreset, which SavePreset sets just before raising
            // PresetSaved, so each save reloads the list and selects the new entry.
            PresetSaved += (sender, args) => HandlePresetSaved();
        }

        public void ReloadPresets()
        {
            try
            {
                // Set before the clear so OnPresetSelected ignores the selection changes caused by
                // emptying and refilling the box; the finally block resets it even if FillPresets
                // throws.
                _isReloading = true;

                ClearPresets();
                FillPresets();
            }
            finally
            {
                _isReloading = false;
            }
        }

        /// <summary>
        /// Selects the specified preset.
        /// </summary>
        /// <param name="template">The template.</param>
        public void SetCurrentPreset(TemplateItem template)
        {

            PresetComboBox.AlroniaOptionComboBox.SelectedItem = template.Name;
            PresetComboBox.AlroniaOptionComboBox.Refresh();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            ReloadPresets();
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Previewed key messages go on to the default handling so child controls receive them.
            return base.ProcessKeyPreview(ref m);
        }

        private void HandlePresetSaved()
        {
            // The saved preset shows in the list and becomes the current one.
            ReloadPresets();
            // Runs after the reload so the saved name is already among the items when it is
            // selected.
            if (_savedPreset != null)
                SetCurrentPreset(_savedPreset);
            PresetsChanged?.Invoke(this, EventArgs.Empty);
        }

        private void FillPresets()
        {
            // Appends the names in the order the template manager returns them; ClearPresets must
            // run first or the entries would repeat.
            foreach (var name in _core.TemplateManager.GetTemplates(PresetsCategory))
                PresetComboBox.AlroniaOptionComboBox.Items.Add(name);
        }

        private void ClearPresets()
        {
            PresetComboBox.AlroniaOptionComboBox.Items.Clear();
        }

        private TemplateItem _savedPreset;

        private void OnPresetSelected(object sender, EventArgs e)
        {
            // Returns early for changes made during a rebuild and for the -1 index of an empty or
            // cleared box; otherwise the template is loaded by category and the shown name.
            if (_isReloading || PresetComboBox.SelectedIndex < 0)
                return;
            CurrentPresetChanged?.Invoke(this, _core.TemplateManager.LoadTemplate(PresetsCategory, CurrentPresetName));
        }

        /// <summary>Saves what <see cref="PresetCreator"/> makes under the name; no creator, no preset.</summary>
        private void SavePreset(string name)
        {
            var template = PresetCreator?.Invoke(name);
            if (template == null)
                return;
            PresetSaving?.Invoke(this, EventArgs.Empty);
            // The name from the dialog or the current selection replaces any name the creator set.
            template.Name = name;
            _core.TemplateManager.SaveTemplate(PresetsCategory, name, template);
            _savedPreset = template;
            PresetSaved?.Invoke(this, EventArgs.Empty);
        }

        private void OnSave(object sender, EventArgs e)
        {
            // Overwrites the selected preset under its own name; with nothing selected it does
            // nothing, and new names go through the options menu.
            if (PresetComboBox.SelectedIndex >= 0)
                SavePreset(CurrentPresetName);
        }

        private void OnOptions(object sender, EventArgs e)
        {
            // Rename and Remove act on CurrentPresetName, so they are enabled only when an entry
            // is selected; New stays enabled.
            RenamePresetCommand.Enabled = RemovePresetCommand.Enabled = PresetComboBox.SelectedIndex >= 0;
            _optionsMenu.PopupMenu(OptionsButton);
        }

        /// <summary>Asks for a preset name; a blank one keeps the dialog open.</summary>
        private void AskName(string title, string defaultText, Action<string> done)
        {
            NInputDialog.ShowInputDialog("Please enter preset name:", title, defaultText, "OK", "Cancel");
            var dialog = NInputDialog.LastInputDialog;
            dialog.Closed += (o, args) =>
            {
                if (dialog.DialogResult != ResultButton.OK)
                    return;
                var name = dialog.CommandItem.Text;
                // Names the template manager rejects, as well as blank ones, set CancelClosing so
                // the user can correct them; done runs only for an accepted OK.
                if (string.IsNullOrWhiteSpace(name) || !_core.TemplateManager.IsValidName(name))
                    args.CancelClosing = true;
                else
                    done(name);
            };
        }

        private void OnCreatePreset(object sender, CommandEventArgs e)
        {
            AskName(CreatePresetCommand.Text, string.Empty, SavePreset);
        }

        private void OnRenamePreset(object sender, CommandEventArgs e)
        {
            // Captured before the dialog opens, so the rename uses the entry that was selected
            // when the menu was opened.
            var oldName = CurrentPresetName;
            AskName(RenamePresetCommand.Text, oldName, name =>
            {
                _core.TemplateManager.RenameTemplate(PresetsCategory, oldName, name);
                ReloadPresets();
                PresetComboBox.AlroniaOptionComboBox.SelectedItem = name;
                PresetsChanged?.Invoke(this, EventArgs.Empty);
            });
        }

        private void OnRemovePreset(object sender, CommandEventArgs e)
        {
            var name = CurrentPresetName;
            // PresetRemoving comes before the delete, PresetRemoved after it, and PresetsChanged
            // only once the list is rebuilt.
            PresetRemoving?.Invoke(this, EventArgs.Empty);
            _core.TemplateManager.DeleteTemplate(PresetsCategory, name);
            PresetRemoved?.Invoke(this, EventArgs.Empty);
            ReloadPresets();
            PresetsChanged?.Invoke(this, EventArgs.Empty);
        }

        private NContextMenu _optionsMenu;

        /// <summary>
        /// Builds one row in which the label and both buttons size to their content and the combo
        /// box takes the remaining width; the context menu is added to components so Dispose frees
        /// it.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            MainTableLayoutPanel = new TableLayoutPanel();
            LabelPreset = new Label();
            PresetComboBox = new PresetComboBox();
            SaveButton = new NButton();
            OptionsButton = new NButton();
            CreatePresetCommand = new NCommand("New...");
            RenamePresetCommand = new NCommand("Rename...");
            RemovePresetCommand = new NCommand("Remove");
            _optionsMenu = new NContextMenu();
            MainTableLayoutPanel.SuspendLayout();
            SuspendLayout();

            MainTableLayoutPanel.ColumnCount = 4;
            MainTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            MainTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            MainTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            MainTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            MainTableLayoutPanel.RowCount = 1;
            MainTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            MainTableLayoutPanel.Dock = DockStyle.Fill;
            MainTableLayoutPanel.Controls.Add(LabelPreset, 0, 0);
            MainTableLayoutPanel.Controls.Add(PresetComboBox, 1, 0);
            MainTableLayoutPanel.Controls.Add(SaveButton, 2, 0);
            MainTableLayoutPanel.Controls.Add(OptionsButton, 3, 0);

            LabelPreset.AutoSize = true;
            LabelPreset.Anchor = AnchorStyles.Left;
            LabelPreset.Text = "Preset:";
            PresetComboBox.Dock = DockStyle.Fill;
            PresetComboBox.AlroniaOptionComboBox.SelectedIndexChanged += OnPresetSelected;
            SaveButton.Text = "Save";
            SaveButton.Click += OnSave;
            OptionsButton.Text = "...";
            OptionsButton.Width = 30;
            OptionsButton.Click += OnOptions;

            CreatePresetCommand.Click += OnCreatePreset;
            RenamePresetCommand.Click += OnRenamePreset;
            RemovePresetCommand.Click += OnRemovePreset;
            _optionsMenu.Commands.Add(CreatePresetCommand);
            _optionsMenu.Commands.Add(RenamePresetCommand);
            _optionsMenu.Commands.Add(RemovePresetCommand);
            components.Add(_optionsMenu);

            Controls.Add(MainTableLayoutPanel);
            Name = "CtlPresetSelector";
            Size = new System.Drawing.Size(320, 30);
            MainTableLayoutPanel.ResumeLayout(false);
            MainTableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
