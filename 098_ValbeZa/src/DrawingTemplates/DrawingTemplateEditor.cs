/*
 * Lets the user edit a chart drawing's look and store it as a named template. ApplyTemplate must
 * run first: it records the template manager and the name, fetches a properties control and a
 * drawing through ChartTemplateLookup, hosts the control on the properties tab and fills the name
 * combo box. Every edit handler only sets one shared dirty flag. A save builds a template item
 * from the control's drawing by reflection and stores it under the trimmed combo box text. It then
 * clears the flag, raises the saved event and closes, and closing goes ahead only while the flag
 * is clear.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.ChartManager.DrawingTemplate;
using ValbeZa.Controls;
using ValbeZa.Plugins;
using ChartDrawingCore;
using DrawingPropertiesBase;
using DRASALIA;
using Nevron.UI.WinForm.Controls;

namespace DrawingTemplates
{
    internal class DrawingTemplateEditor : AlroniaBaseUserControl
    {
        #region Private Variables
        private DrawingPropertiesControlBase _propertiesControl;
        private ChartDrawingBase _drawing;
        /// <summary>
        /// Names offered in the combo box, in the order added; AddTemplateName keeps them non-empty
        /// and unique under ordinal, case-sensitive comparison.
        /// </summary>
        private readonly List<string> _templateNames = new List<string>();
        /// <summary>
        /// Built anew on each successful save and dropped again by Close.
        /// </summary>
        private BaseDrawingTemplateItem _templateItem;
        private ITemplateManager _templateManager;
        private readonly ValbeZa.ChartManager.ChartManager _chartManager;
        /// <summary>
        /// Set by every change handler and cleared by ApplyTemplate and by a successful save; Close
        /// does nothing while it is set.
        /// </summary>
        private bool _hasChanges;
        private readonly IChart _chart;
        private string _name;
        /// <summary>
        /// Raised after each save click, whether or not the save got past its checks.
        /// </summary>
        private EventHandler<EventArgs> _saved;

        private IContainer components;
        private NButton _saveButton;
        private Panel _bottomPanel;
        private NCheckBox _useCreationColorCheckBox;
        private AlroniaComboBox _templateComboBox;
        private NCheckBox _firstOptionCheckBox;
        private NCheckBox _secondOptionCheckBox;
        private NTabControl _tabControl;
        private NTabPage _generalTabPage;
        private NTabPage _propertiesTabPage;
        private TableLayoutPanel _tableLayoutPanel;
        private NCheckBox _thirdOptionCheckBox;

        private string TemplateName
        {
            get { return _name; }
        }

        /// <summary>
        /// Whether the template has changes not saved yet.
        /// </summary>
        private bool EditModeActive
        {
            get { return _hasChanges; }
        }

        public void AddSaved(EventHandler<EventArgs> value)
        {
            _saved += value;
        }

        public void RemoveSaved(EventHandler<EventArgs> value)
        {
            _saved -= value;
        }

        #endregion

        #region Constructor
        public DrawingTemplateEditor(ValbeZa.ChartManager.ChartManager chartManager, IChart chart)
        {
            InitializeComponent();
            _chartManager = chartManager;
            _chart = chart;
        }
        #endregion

        #region MousePlugin - Create / Edit
        public void ApplyTemplate(object item, ITemplateManager templateManager, string templateName, double settingsScale)
        {
            _templateManager = templateManager;
            _name = templateName;
            // The flag is reset before the new properties control is hosted, so the editor starts
            // clean for this template.
            _hasChanges = false;

			// The item must implement IChartDrawing, or this cast throws InvalidCastException.
			var iDrawing = (IChartDrawing)item;
			_propertiesControl = ChartTemplateLookup.ChartTemplateLookup.FindDrawingTemplate(_chart, iDrawing);
			_drawing = ChartTemplateLookup.ChartTemplateLookup.FindTemplateItem(iDrawing);
			_propertiesControl.Dock = DockStyle.Fill;
			// Edits made inside the properties control reach the dirty flag through this
			// subscription.
			_propertiesControl.AddPropertiesChangedHandler(OnDrawingPropertyChanged);
			_propertiesTabPage.Controls.Add(_propertiesControl);

			// The name is recorded before the combo box is refilled, so it appears among the
			// items; an empty or repeated name leaves the list unchanged.
			AddTemplateName(templateName);
			UpdateTemplateNames();
		}

        private void UpdateTemplateNames()
        {
            _templateComboBox.Items.Clear();
            foreach (var templateName in _templateNames)
                _templateComboBox.Items.Add(templateName);

            // Setting Text after the refill shows the current template name even when that name
            // was not added to the list.
            _templateComboBox.Text = TemplateName;
        }

        /// <summary>
        /// The new modifier hides the inherited member of this name, so calls inside this class
        /// reach this version. With unsaved changes it returns and leaves everything in place.
        /// </summary>
        private new void Close()
        {
            if (EditModeActive) return;

            _templateItem = null;
            _chartManager.ResetMouseAction();
        }
        #endregion

        #region Event Handling
        private void OnUseCreationColorCheckedChanged(object sender, EventArgs e)
        {
            SetControlChanged(_propertiesTabPage);
        }

        private void OnTemplateSelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking another name counts as a change, so the editor will not close until a save
            // succeeds.
            SetControlChanged(_generalTabPage);
        }

        private void OnFirstOptionCheckedChanged(object sender, EventArgs e)
        {
            SetControlChanged(_propertiesTabPage);
        }

        private void OnSecondOptionCheckedChanged(object sender, EventArgs e)
        {
            SetControlChanged(_propertiesTabPage);
        }

        private void OnThirdOptionCheckedChanged(object sender, EventArgs e)
        {
            SetControlChanged(_propertiesTabPage);
        }

        private void OnDrawingPropertyChanged(object sender, EventArgs e)
        {
            SetControlChanged(_propertiesTabPage);
        }

        private void OnDrawingStyleChanged(object sender, EventArgs e)
        {
            SetControlChanged(_propertiesTabPage);
        }

        private void OnDrawingColorChanged(object sender, EventArgs e)
        {
            SetControlChanged(_propertiesTabPage);
        }

        private void OnDrawingTextChanged(object sender, EventArgs e)
        {
            SetControlChanged(_propertiesTabPage);
        }

        private void OnSaveClick(object sender, EventArgs e)
        {
            // The save runs first so that a successful store clears the flag before Close checks
            // it; if SetXmlValue returns early, the flag stays set and Close does nothing.
            SetXmlValue();

            if (_saved != null)
                _saved(this, EventArgs.Empty);

            Close();
        }
        #endregion

        #region Private Methods

        private void SetXmlValue()
        {
            // Example: combo text "  Trend  " is trimmed to "Trend", which becomes the template
            // key.
            SetXmlValue(_templateComboBox.Text.Trim());
        }

        /// <summary>
        /// Saves the drawing's look as the template of the given name, in the category of its kind of template.
        /// </summary>
        private void SetXmlValue(string key)
        {
            var drawing = _propertiesControl?.GetDrawing();
            // With no drawing, or with a name the template manager rejects, nothing is stored and
            // the dirty flag is left as it was.
            if (drawing == null || !_templateManager.IsValidName(key))
                return;
            // Searches the assembly defining BaseDrawingTemplateItem for a concrete subclass with
            // a constructor whose only parameter type is exactly the drawing's runtime type; a
            // constructor taking a base type of the drawing does not match. If several types
            // qualify, FirstOrDefault takes whichever one GetTypes lists first, and that order is
            // not defined.
            var itemType = typeof(BaseDrawingTemplateItem).Assembly.GetTypes().FirstOrDefault(t => t.IsSubclassOf(typeof(BaseDrawingTemplateItem)) && !t.IsAbstract && t.GetConstructors().Any(c => c.GetParameters().Select(p => p.ParameterType).SequenceEqual(new[] { drawing.GetType() })));
            if (itemType == null)
                return;
            _templateItem = (BaseDrawingTemplateItem)Activator.CreateInstance(itemType, drawing);
            _templateItem.Name = key;
            _templateItem.UseCreationColor = _useCreationColorCheckBox.Checked;
            TemplateItem.RegisterType(itemType);
            // The category is the item type's simple name, without namespace, and it is registered
            // before the template is saved into it.
            _templateManager.RegisterTemplateCategory(itemType.Name);
            _templateManager.SaveTemplate(itemType.Name, key, _templateItem);
            _name = key;
            // The name joins the list for later refills; the combo box items are not rebuilt here.
            AddTemplateName(key);
            _hasChanges = false;
        }

        private void SetControlChanged(Control page)
        {
            _hasChanges = true;
        }

        private void FilterTemplateNames(string filterText)
        {
            _templateComboBox.Items.Clear();
            foreach (var templateName in _templateNames.FindAll(p => p.IndexOf(filterText ?? string.Empty, StringComparison.OrdinalIgnoreCase) >= 0))
                _templateComboBox.Items.Add(templateName);
        }

        private void AddTemplateName(string templateName)
        {
            if (string.IsNullOrEmpty(templateName) || _templateNames.Contains(templateName)) return;

            _templateNames.Add(templateName);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docked controls are laid out from the last one added back to the first, so the bottom
        /// panel, added last, takes its strip first and the tab control fills the rest. The
        /// properties tab stays empty until ApplyTemplate adds the control returned by the lookup.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            _tabControl = new NTabControl();
            _generalTabPage = new NTabPage();
            _propertiesTabPage = new NTabPage();
            _tableLayoutPanel = new TableLayoutPanel();
            _templateComboBox = new AlroniaComboBox();
            _useCreationColorCheckBox = new NCheckBox();
            _firstOptionCheckBox = new NCheckBox();
            _secondOptionCheckBox = new NCheckBox();
            _thirdOptionCheckBox = new NCheckBox();
            _bottomPanel = new Panel();
            _saveButton = new NButton();
            _tableLayoutPanel.SuspendLayout();
            _bottomPanel.SuspendLayout();
            SuspendLayout();

            _templateComboBox.Dock = DockStyle.Fill;
            _templateComboBox.SelectedIndexChanged += OnTemplateSelectedIndexChanged;

            _useCreationColorCheckBox.CheckedChanged += OnUseCreationColorCheckedChanged;
            _firstOptionCheckBox.CheckedChanged += OnFirstOptionCheckedChanged;
            _secondOptionCheckBox.CheckedChanged += OnSecondOptionCheckedChanged;
            _thirdOptionCheckBox.CheckedChanged += OnThirdOptionCheckedChanged;

            _tableLayoutPanel.ColumnCount = 1;
            _tableLayoutPanel.RowCount = 5;
            _tableLayoutPanel.Dock = DockStyle.Fill;
            _tableLayoutPanel.Controls.Add(_templateComboBox, 0, 0);
            _tableLayoutPanel.Controls.Add(_useCreationColorCheckBox, 0, 1);
            _tableLayoutPanel.Controls.Add(_firstOptionCheckBox, 0, 2);
            _tableLayoutPanel.Controls.Add(_secondOptionCheckBox, 0, 3);
            _tableLayoutPanel.Controls.Add(_thirdOptionCheckBox, 0, 4);

            _generalTabPage.Controls.Add(_tableLayoutPanel);

            _tabControl.Dock = DockStyle.Fill;
            _tabControl.Controls.Add(_generalTabPage);
            _tabControl.Controls.Add(_propertiesTabPage);

            _saveButton.Dock = DockStyle.Right;
            _saveButton.Click += OnSaveClick;

            _bottomPanel.Dock = DockStyle.Bottom;
            _bottomPanel.Controls.Add(_saveButton);

            Controls.Add(_tabControl);
            Controls.Add(_bottomPanel);

            _tableLayoutPanel.ResumeLayout(false);
            _bottomPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }
}
