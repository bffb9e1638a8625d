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
        private AlroniaOptionComboBox PresetComboBox;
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
            // Reading this with no selection gives SelectedIndex -1 and the indexer throws.
            get { return PresetComboBox.AlroniaOptionComboBox.Items[PresetComboBox.SelectedIndex].ToString(); }
        }

        public override string Text
        {
            get { return LabelPreset.Text; }
        }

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
            
        }

        /// <summary>
        /// Initializes the preset selector.
        /// </summary>
        public void Init(ICore core, string presetsCategory)
        {
            _core = core;
            PresetsCategory = presetsCategory;

            // Each call to Init adds another handler, so calling it twice runs HandlePresetSaved
            // twice per save.
            PresetSaved += (sender, args) => HandlePresetSaved();
        }

        public void ReloadPresets()
        {
            try
            {
                // The flag is set for the whole clear-and-fill pass and reset in finally, so it
                // never stays set after an exception.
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

            // Selection is matched by the preset's name, not by the TemplateItem instance.
            PresetComboBox.AlroniaOptionComboBox.SelectedItem = template.Name;
            PresetComboBox.AlroniaOptionComboBox.Refresh();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Presets load on first display, so Init must have set the core and category before
            // the control is shown.
            ReloadPresets();
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Returning true marks every previewed key message as handled here.
            return true;
        }

        private void HandlePresetSaved()
        {
        }

        private void FillPresets()
        {
        }

        private void ClearPresets()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
