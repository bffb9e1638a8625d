/*
 * Builds the general page of the indicator wizard: a name box, an overlay/oscillator choice and
 * three editable grids for inputs, plots and levels, each laid out beside a property grid. When
 * the user starts a row, the grid's UserAddedRow handler fills it with defaults and keeps a
 * parameter object in the row's Tag. Later edits flow cell by cell through CellValueChanged into
 * that Tag, and invalid values are put back. GetParameters then collects the tagged rows into an
 * IndicatorParameters result. OnLoad must run before rows can be added, because the constructor
 * turns row entry off and only OnLoad turns it back on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Attributes;
using ValbeZa.Plugins.TypeConverters;
using Nevron.UI.WinForm.Controls;
using ValbeZa.API.Properties;

namespace ValbeZa.API.GUI.IndicatorWizard
{
    #region Params

    /// <summary>
    /// Result of GetParameters; that method fills Name, IsOverlay and the three lists, leaving
    /// Description and CalculateOnBarClose at their defaults.
    /// </summary>
    class IndicatorParameters : IWizardParameters
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public bool IsOverlay { get; set; }
        public bool CalculateOnBarClose { get; set; }
        public List<InputParameter> InputParameters { get; set; }
        public List<PlotsParam> PlotParams { get; set; }
        /// <summary>
        /// Stays null when no level row has a non-blank first cell, so callers must allow for a
        /// null list as well as an empty one.
        /// </summary>
        public List<OscilatorParameter> OscilatorParametrses { get; set; }
    }

    partial class InputParameter
    {
        /// <summary>
        /// Read-only in a property grid: the name is edited through the grid's name column, which
        /// dgvParams_CellValueChanged copies here.
        /// </summary>
        [ReadOnly(true)]
        [Browsable(true)]
        [DisplayNameLocalized("Str_PlotsParam_Name_DisplayName", typeof(Resources))]
        public string Name { get; set; }

        [TypeConverter(typeof(EnumTypeConverter))]
        [Browsable(true)]
        [Category("Values")]
        [DisplayNameLocalized("Str_PlotsParam_InputType_DisplayName", typeof(Resources))]
        public InputTypes InputType { get; set; }

        [Browsable(true)]
        [DisplayNameLocalized("Str_InputParameter_Name_DefaultValue", typeof(Resources))]
        [Category("Values")]
        public string Default { get; set; }

        [DisplayNameLocalized("Str_InputParameter_Name_MinValue", typeof(Resources))]
        [Browsable(true)]
        [Category("Values")]
        
        public string Min { get; set; }

        /// <summary>
        /// Hidden from property grids; only the description column sets it.
        /// </summary>
        [Category("Values")]
        [Browsable(false)]
        public string Description { get; set; }

        /// <summary>
        /// Returns Name, which may be null until set.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

    partial class PlotsParam
    {
        [DisplayNameLocalized("Str_PlotsParam_Name_DisplayName", typeof(Resources))]
        [Browsable(true)]
        [ReadOnly(true)]
        public string Name { get; set; }

        [Category("Values")]
        [Browsable(true)]
        [TypeConverter(typeof(EnumTypeConverter))]
        [DisplayNameLocalized("Str_PlotsParam_Style_DisplayName", typeof(Resources))]
        public OutputSerieDrawStyle Style { get; set; }

        [DisplayNameLocalized("Str_PlotsParam_Color_DisplayName", typeof(Resources))]
        [TypeConverter(typeof(ColorConditionValueConverter))]
        [Category("Values")]
        [Browsable(true)]
        public Color Color { get; set; }

        /// <summary>
        /// GetParameters keeps a plot row only when this text is non-blank, so a plot whose name is
        /// cleared drops out of the result.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }

    class OscilatorParameter
    {
        [ReadOnly(true)]
        [Browsable(true)]
        [DisplayNameLocalized("Str_PlotsParam_Name_DisplayName", typeof(Resources))]
        public string Name { get; set; }
        [Category("Values")]
        [DisplayNameLocalized("Str_OscilatorParameter_Value_DisplayName", typeof(Resources))]
        [Browsable(true)]
        public double Value { get; set; }
        [DisplayNameLocalized("Str_PlotsParam_Color_DisplayName", typeof(Resources))]
        [Category("Values")]
        [Browsable(true)]
        [TypeConverter(typeof(ColorConditionValueConverter))]
        public Color Color { get; set; }
        /// <summary>
        /// Same rule as for plots: GetParameters drops a level whose name is blank.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
    }
    #endregion

    /// <summary>
    /// Carries script text and a name as an IWizardParameters result.
    /// </summary>
    sealed class ConvertIndicatorParams : IWizardParameters
    {
        public ConvertIndicatorParams()
        {
            Name = IndicatorWizardBase.Script;
        }

        /// <summary>
        /// this() first sets the default name, which the name argument then replaces, even when it
        /// is null.
        /// </summary>
        public ConvertIndicatorParams(string text, string name)
            : this()
        {
            Script = text;
            Name = name;
        }

        public string Name { get; set; }
        public string Script { get; set; }
    }

    public partial class GeneralControl : AlroniaBaseUserControl
    {

        private readonly IUserProject _project;
        private readonly ICore _core;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private ValbeZa.Controls.AlroniaPropertyGrid pgLevels;
        protected ValbeZa.Controls.AlroniaDataGridView dgvLevels;
        protected ValbeZa.Controls.AlroniaDataGridView dgvPlots;
        protected Nevron.UI.WinForm.Controls.NTextBox txtName;
        private System.Windows.Forms.Panel pnlButtons;
        protected ValbeZa.Controls.AlroniaButton btnOk;
        protected ValbeZa.Controls.AlroniaButton btnCancel;
        protected System.Windows.Forms.Label lblName;
        protected ValbeZa.Controls.AlroniaDataGridView dgvParams;
        private ValbeZa.Controls.AlroniaPropertyGrid pgParams;
        protected System.Windows.Forms.Label lblParams;
        protected System.Windows.Forms.Label lblPlots;
        protected System.Windows.Forms.Label lblLevels;
        private ValbeZa.Controls.AlroniaPropertyGrid pgPlots;
        private System.Windows.Forms.Panel pnlType;
        private System.Windows.Forms.RadioButton rdoBtnOverlay;
        private System.Windows.Forms.RadioButton rdoBtnOscillator;
        private ValbeZa.Controls.AlroniaDataGridViewTextBoxColumn colParamName;
        private ValbeZa.Controls.AlroniaDataGridViewTextBoxColumn colPlotName;
        private ValbeZa.Controls.AlroniaDataGridViewTextBoxColumn colLevelName;

        #region	ctor/dispose

        /// <summary>
        /// Stores the project and core as given; the grids stay empty until OnLoad.
        /// </summary>
        public GeneralControl(IUserProject project, ICore core)
        {
            _project = project;
            _core = core;

            InitializeComponent();
            // No new row before OnLoad: the grids get their columns there, and RowCount 0 needs it off.
            foreach (var grid in new[] { dgvParams, dgvPlots, dgvLevels })
                grid.AllowUserToAddRows = false;
        }

        #endregion

        /// <summary>
        /// Each grid is initialised in turn after its status message, then all three are emptied,
        /// and new-row entry comes back last, so the placeholder row appears only in an emptied
        /// grid.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            //// Read Inputs
            this.UpdateStatus("Reading Input Parameters...");
            this.InitControl(dgvParams, "Inputs");

            // Read Plots
            this.UpdateStatus("Reading Plots...");
            this.InitControl(dgvPlots, "Plots");

            // Level/Oscilator
            this.UpdateStatus("Reading Levels...");
            this.InitControl(dgvLevels, "Levels");

            this.dgvParams.RowCount = 0;
            this.dgvPlots.RowCount = 0;
            this.dgvLevels.RowCount = 0;
            // Turning this on adds each grid's placeholder row; editing that row later raises
            // UserAddedRow.
            foreach (var grid in new[] { dgvParams, dgvPlots, dgvLevels })
                grid.AllowUserToAddRows = true;
        }

        /// <summary>
        /// Reads the control's current state into a new IndicatorParameters; each list takes only
        /// rows whose Tag was set by a UserAddedRow handler, so rows never filled that way are
        /// skipped.
        /// </summary>
        public IWizardParameters GetParameters()
        {
            var indi = new IndicatorParameters();

            // Surrounding spaces are removed, e.g. '  MyIndicator ' becomes 'MyIndicator'.
            indi.Name = txtName.Text.Trim();

            // Input rows are kept by a null-or-empty Name test; a name of spaces passes here,
            // unlike the blank test used for plots and levels.
            indi.InputParameters = dgvParams.Rows.Cast<DataGridViewRow>().
                Where(row => row.Tag != null).Select(row => (row.Tag as InputParameter)).Where(y=> !string.IsNullOrEmpty(y.Name)).ToList();
            indi.PlotParams = dgvPlots.Rows.Cast<DataGridViewRow>().
                Where(row => row.Tag != null).Where(x => !string.IsNullOrWhiteSpace(x.Tag.ToString())).Select(row => (row.Tag as PlotsParam)).ToList();

            // Levels are checked by the first cell's text, not the Tag, so a grid with only
            // unnamed rows leaves the list null instead of empty.
            var hasRows = this.dgvLevels.Rows.Cast<DataGridViewRow>()
                .Any(x => !string.IsNullOrWhiteSpace(x.Cells[0].Value as string));
            if (hasRows)
            {
                indi.OscilatorParametrses = this.dgvLevels.Rows.Cast<DataGridViewRow>()
                    .Where(row => row.Tag != null).Where(x => !string.IsNullOrWhiteSpace(x.Tag.ToString())).Select(row => (row.Tag as OscilatorParameter)).ToList();
            }

            // The two radio buttons share pnlType, so IsOverlay is false exactly when Oscillator
            // is chosen.
            indi.IsOverlay = rdoBtnOverlay.Checked;

            return indi;


        }

        /// <summary>
        /// Default plot colours, picked by row position in dgvPlots_UserAddedRow; five entries,
        /// with later rows falling back to the first.
        /// </summary>
        private static readonly Color[] DefaultColorsInternal = new[] 
	{
		Color.DarkOliveGreen, 
        Color.Khaki,  
		Color.Lavender, Color.Magenta, 
		Color.Peru
	};

        /// <summary>
        /// Default level colours, picked by row position in dgvLevels_UserAddedRow; eighteen
        /// entries, with rows past the end falling back to Orange at index 0.
        /// </summary>
        private static readonly Color[] DefaultColors = new[] 
	{
		Color.Orange, ValbeZa.Helper.DefaultColors.Green, Color.DarkViolet, Color.Firebrick, Color.DodgerBlue,
		Color.Blue, Color.Brown, Color.Chocolate, Color.Cyan, 
		Color.DarkOrchid, Color.Indigo, Color.CornflowerBlue, Color.Magenta, 
		Color.RoyalBlue, Color.SeaGreen, Color.SlateBlue, Color.SteelBlue, 
		Color.Sienna
	};

        #region Events

        /// <summary>
        /// Returns the colour at index, or DodgerBlue once index reaches the list's length; e.g.
        /// index 5 on a five-entry list gives DodgerBlue.
        /// </summary>
        private static Color GetColor(int index, IReadOnlyList<Color> colors)
        {
            return index < colors.Count ? colors[index] : Color.DodgerBlue;
        }

        /// <summary>
        /// Warns once and returns false on the first tagged plot row whose name is null or empty;
        /// untagged rows are ignored and a name of spaces passes.
        /// </summary>
        private bool AllPlotsHaveName()
        {

            foreach (var unnamed in
                    from DataGridViewRow row in dgvPlots.Rows where row.Tag != null where ((PlotsParam)row.Tag).Name == null || ((PlotsParam)row.Tag).Name == string.Empty where true select new { })
            {
                MessageBoxes.Information(Language.T("OutputParameter must not be empty."),
                                         Language.T("Str_GeneralControl_Output_Parameter_Warning_Title"));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Turns the row the user just started into a level: defaults go into the cells, the
        /// OscilatorParameter goes into Tag, and anything the user had already typed is restored
        /// over the defaults.
        /// </summary>
        private void dgvLevels_UserAddedRow(object sender, EventArgs e)
        {
            var row = AddedRow(dgvLevels, e);
            if (row == null)
                return;
            // Captured before the defaults are written, since those writes would overwrite what
            // the user typed.
            var typed = row.Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray();
            // RowCount includes the grid's new row: with one added row plus the new row it is 2,
            // so the name ends in 2 and the colour is DefaultColors[1]; at RowCount 19 the index
            // 18 is past the end and Orange is used.
            var param = new OscilatorParameter
                            {
                                Name = Language.T("Unit ") + (this.dgvLevels.RowCount ),
                                Value = 0,
                                Color = DefaultColors[dgvLevels.RowCount - 1 < DefaultColors.Length ? dgvLevels.RowCount - 1 : 0]
            };

            // Column order is name, colour, value, matching dgvLevels_CellValueChanged; the colour
            // goes in as its name so that handler can parse it back.
            row.Cells[0].Value = param.Name;
            row.Cells[1].Value = param.Color.Name;
            row.Cells[2].Value = param.Value;

            // Tag is set only after the defaults are written, so any CellValueChanged they raise
            // returns at the null-Tag check, while the restored typed values that follow find the
            // Tag in place.
            row.Tag = param;
            KeepTyped(row, typed);
        }

        /// <summary>
        /// The row the user added: the one before the grid's new row. Mono raises UserAddedRow once the typed value is
        /// in that row, with the new row current (and also while the new row is only entered: no row then).
        /// </summary>
        private static DataGridViewRow AddedRow(DataGridView grid, EventArgs e)
        {
            // Assumes the args are DataGridViewRowEventArgs, which the UserAddedRow wiring in
            // InitializeComponent supplies; e.g. a new row at index 3 gives row 2, and index 0
            // gives null.
            var index = ((DataGridViewRowEventArgs)e).Row.Index - 1;
            return index >= 0 ? grid.Rows[index] : null;
        }

        /// <summary>
        /// Puts back what the user typed before the row was added (under Mono), now that the row's Tag takes it.
        /// </summary>
        private static void KeepTyped(DataGridViewRow row, object[] typed)
        {
            // Cells are matched by position to the values captured before the defaults; null and
            // empty strings count as nothing typed, so a typed name in cell 0 replaces the default
            // name while an empty cell 1 keeps the default colour.
            for (var i = 0; i < typed.Length; i++)
                if (typed[i] != null && !(typed[i] is string text && text.Length == 0))
                    row.Cells[i].Value = typed[i];
        }

        private void dgvLevels_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // The RowsAdded and RowValidating events of all three grids, the name box and the type
            // switch all lead to UpdateJoinPath.
            UpdateJoinPath();
        }

        private void dgvLevels_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            const int colName = 0;
            const int colColor = 1;
            const int colValue = 2;

            // Rows without a Tag, such as one still being filled by dgvLevels_UserAddedRow, are
            // ignored.
            var tag = this.dgvLevels.Rows[e.RowIndex].Tag as OscilatorParameter;
            
            if (tag == null)
            {
                return;
            }

            switch (e.ColumnIndex)
            {
                case colName:
                    var name = this.dgvLevels.Rows[e.RowIndex].Cells[e.ColumnIndex].Value as string;
                    tag.Name = name;
                    break;

                case colColor:
                    // The colour text is parsed with ColorConverter, so it must be a form that
                    // converter accepts, such as the known-colour name written by
                    // dgvLevels_UserAddedRow.
                    var color = this.dgvLevels.Rows[e.RowIndex].Cells[e.ColumnIndex].Value as string;
                    var colorConverter = new ColorConverter();
                    tag.Color = (Color)colorConverter.ConvertFrom(color);
                    break;

                case colValue:
                    // A null cell sets the value to 0; text that parses as a double in the current
                    // culture is stored; an empty string or other text puts the previous value
                    // back in the cell, e.g. 'abc' after 30 restores 30.
                    var value = this.dgvLevels.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                    double parsed = 0;
                    if (value == null || double.TryParse(Convert.ToString(value), out parsed))
                        tag.Value = parsed;
                    else
                        this.dgvLevels.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = tag.Value;
                    break;

            }

           
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            this.UpdateJoinPath();
        }

        private void dgvLevels_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            this.UpdateJoinPath();
        }

        /// <summary>
        /// Works like dgvLevels_UserAddedRow, but builds a plot: default style Line and a colour
        /// from DefaultColorsInternal by position, going back to the first colour once the five run
        /// out.
        /// </summary>
        private void dgvPlots_UserAddedRow(object sender, EventArgs e)
        {
            var row = AddedRow(dgvPlots, e);
            if (row == null)
                return;
            var typed = row.Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray();
            var param = new PlotsParam
                            {
                                Name = Language.T("Output ") + (this.dgvPlots.RowCount ),
                                Style = OutputSerieDrawStyle.Line,
                                Color = DefaultColorsInternal[dgvPlots.RowCount - 1 < DefaultColorsInternal.Length ? dgvPlots.RowCount - 1 : 0]
                            };

            // Column order is name, style, colour, matching dgvPlots_CellValueChanged.
            row.Cells[0].Value = param.Name;
            row.Cells[1].Value = param.Style.ToString();
            row.Cells[2].Value = param.Color.Name;

            row.Tag = param;
            KeepTyped(row, typed);
        }

        private void dgvPlots_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            this.UpdateJoinPath();
        }

        private void dgvPlots_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            const int colName = 0;
            const int colStyle = 1;
            const int colColor = 2;

            // Untagged rows are skipped, as for levels.
            var tag = this.dgvPlots.Rows[e.RowIndex].Tag as PlotsParam;

            if (tag == null)
            {
                return;
            }

            switch (e.ColumnIndex)
            {
                case colName:
                    var name = this.dgvPlots.Rows[e.RowIndex].Cells[e.ColumnIndex].Value as string;
                    tag.Name = name;
                    break;

                case colStyle:
                    // The style text goes through EnumTypeConverter, the same converter the Style
                    // property uses in a property grid.
                    var style = this.dgvPlots.Rows[e.RowIndex].Cells[e.ColumnIndex].Value as string;
                    var styleConverter = new EnumTypeConverter(typeof(OutputSerieDrawStyle));

                    tag.Style = (OutputSerieDrawStyle)styleConverter.ConvertFrom(style);
                break;

                case colColor:
                    var color = this.dgvPlots.Rows[e.RowIndex].Cells[e.ColumnIndex].Value as string;
                    var colorConverter = new ColorConverter();
                    tag.Color = (Color)colorConverter.ConvertFrom(color);
                break;
                
            }
            
        }

        private void dgvPlots_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            this.UpdateJoinPath();
        }

        /// <summary>
        /// Works like the other UserAddedRow handlers, filling all five input columns with an Int
        /// parameter whose default and minimum are both '0'.
        /// </summary>
        private void dgvParams_UserAddedRow(object sender, EventArgs e)
        {
            var row = AddedRow(dgvParams, e);
            if (row == null)
                return;
            var typed = row.Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray();
            // The name adds one to RowCount, which already counts the new row: with one added row
            // plus the new row, the name is param3.
            var param = new InputParameter
            {
                Name = "param" + (this.dgvParams.RowCount + 1),
                InputType = InputTypes.Int,
                Default = "0",
                Min ="0",
                Description = ""
            };

            row.Cells[0].Value = param.Name;
            row.Cells[1].Value = param.InputType.ToString();
            row.Cells[2].Value = param.Default;
            row.Cells[3].Value = param.Min;
            row.Cells[4].Value = param.Description;

            row.Tag = param;
            KeepTyped(row, typed);
        }

        private void dgvParams_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            this.UpdateJoinPath();
        }

        /// <summary>
        /// Copies one edited cell into the row's InputParameter; default and minimum are checked
        /// against the row's current type and reset to a type-specific value when rejected.
        /// </summary>
        private void dgvParams_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            const int colName = 0;
            const int colInputType = 1;
            const int colDefault = 2;
            const int colMin = 3;
            const int colDescription = 4;

            var tag = this.dgvParams.Rows[e.RowIndex].Tag as InputParameter;

            if (tag == null)
            {
                return;
            }

            // Non-string cell values read as null here.
            var cellValue = this.dgvParams.Rows[e.RowIndex].Cells[e.ColumnIndex].Value as string;
            var inputType = this.dgvParams.Rows[e.RowIndex].Cells[colInputType].Value as string;

            // The type is refreshed from its column on every change, which is how edits to the
            // type column reach the Tag; there is no case for that column below.
            if (inputType != null)
            {
                var inputIntType = new EnumTypeConverter(typeof(InputTypes));
                tag.InputType = (InputTypes)inputIntType.ConvertFrom(inputType);
            }

            switch (e.ColumnIndex)
            {
                case colName:
                    tag.Name = cellValue;
                    break;

                case colDefault:

                    // AppHelper.IsSystemResponding decides whether the text suits the type; when
                    // it does not, the cell is reset rather than the Tag, and the reset value
                    // reaches the Tag only if that reset raises a further CellValueChanged.
                    if (AppHelper.IsSystemResponding(tag.InputType, cellValue))
                    {
                        tag.Default = cellValue;
                       
                    }
                    else
                    {
                        MessageBoxes.Error(Language.T("Source Code validation failed: Script contains invalid input default value: ") + cellValue,
                                            Language.T("Source Validation"));
                        string defaultval = string.Empty;
                        // Types not listed here reset to an empty string.
                        switch (tag.InputType)
                        {
                            case InputTypes.Bool:
                                defaultval = IndicatorParameter.DefaultValueFalse;
                                break;
                            case InputTypes.Int:
                                defaultval = IndicatorParameter.DefaultValueIntZero;
                                break;
                            case InputTypes.Double:
                                defaultval = IndicatorParameter.DefaultValueDoubleZero;
                                break;
                            case InputTypes.String:
                                defaultval = IndicatorParameter.DefaultValueString;
                                break;
                            default:
                                break;
                        }

                        this.dgvParams.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = defaultval;
                    }
                    break;

                case colMin:

                    // String inputs have no minimum, so edits to that cell are left out of the
                    // Tag.
                    if (tag.InputType == InputTypes.String)
                        return;

                    if (AppHelper.IsSystemResponding(tag.InputType, cellValue))
                    {
                        tag.Min = cellValue;

                    }
                    else
                    {
                        MessageBoxes.Error(Language.T("Source Code validation failed: Script contains invalid input minimum value: ") + cellValue,
                                            Language.T("Source Validation"));
                        string minVal = string.Empty;
                        // No String case is needed, since String returned earlier; other unlisted
                        // types reset to an empty string.
                        switch (tag.InputType)
                        {
                            case InputTypes.Bool:
                                minVal = IndicatorParameter.MinValueFalse;
                                break;
                            case InputTypes.Int:
                                minVal = IndicatorParameter.MinValueInt;
                                break;
                            case InputTypes.Double:
                                minVal = IndicatorParameter.MinValueDouble;
                                break;
                            default:
                                break;
                        }
                        this.dgvParams.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = minVal;
                    }
                    break;

                case colDescription:
                    tag.Description = cellValue;
                    break;

            }
            
        }

        private void dgvParams_RowValidating(object sender, DataGridViewCellCancelEventArgs e)
        {
            this.UpdateJoinPath();
        }

        /// <summary>
        /// Disposes designer components only when called from Dispose, then lets the base class
        /// release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: a two-column table split 60/40 holds the name row and the type panel,
        /// then for inputs, plots and levels a label above a grid in column 0 beside its property
        /// grid in column 1. The three grid rows share the height equally and the buttons sit in a
        /// fixed 40-pixel bottom row. Each grid starts with only a Name column and has its four
        /// event handlers wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new Nevron.UI.WinForm.Controls.NTextBox();
            this.pnlType = new System.Windows.Forms.Panel();
            this.rdoBtnOverlay = new System.Windows.Forms.RadioButton();
            this.rdoBtnOscillator = new System.Windows.Forms.RadioButton();
            this.lblParams = new System.Windows.Forms.Label();
            this.dgvParams = new ValbeZa.Controls.AlroniaDataGridView();
            this.colParamName = new ValbeZa.Controls.AlroniaDataGridViewTextBoxColumn();
            this.pgParams = new ValbeZa.Controls.AlroniaPropertyGrid();
            this.lblPlots = new System.Windows.Forms.Label();
            this.dgvPlots = new ValbeZa.Controls.AlroniaDataGridView();
            this.colPlotName = new ValbeZa.Controls.AlroniaDataGridViewTextBoxColumn();
            this.pgPlots = new ValbeZa.Controls.AlroniaPropertyGrid();
            this.lblLevels = new System.Windows.Forms.Label();
            this.dgvLevels = new ValbeZa.Controls.AlroniaDataGridView();
            this.colLevelName = new ValbeZa.Controls.AlroniaDataGridViewTextBoxColumn();
            this.pgLevels = new ValbeZa.Controls.AlroniaPropertyGrid();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnOk = new ValbeZa.Controls.AlroniaButton();
            this.btnCancel = new ValbeZa.Controls.AlroniaButton();
            this.tableLayoutPanel.SuspendLayout();
            this.pnlType.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
            this.tableLayoutPanel.Controls.Add(this.lblName, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.txtName, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.pnlType, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.lblParams, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.dgvParams, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.pgParams, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.lblPlots, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.dgvPlots, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.pgPlots, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.lblLevels, 0, 6);
            this.tableLayoutPanel.Controls.Add(this.dgvLevels, 0, 7);
            this.tableLayoutPanel.Controls.Add(this.pgLevels, 1, 7);
            this.tableLayoutPanel.Controls.Add(this.pnlButtons, 0, 8);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 9;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel.SetColumnSpan(this.pnlType, 2);
            this.tableLayoutPanel.SetColumnSpan(this.lblParams, 2);
            this.tableLayoutPanel.SetColumnSpan(this.lblPlots, 2);
            this.tableLayoutPanel.SetColumnSpan(this.lblLevels, 2);
            this.tableLayoutPanel.SetColumnSpan(this.pnlButtons, 2);
            this.tableLayoutPanel.Size = new System.Drawing.Size(600, 550);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Name = "lblName";
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name:";
            // 
            // txtName
            // 
            this.txtName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtName.Name = "txtName";
            this.txtName.TabIndex = 1;
            this.txtName.TextChanged += new System.EventHandler(this.txtName_TextChanged);
            // 
            // pnlType
            // 
            this.pnlType.Controls.Add(this.rdoBtnOverlay);
            this.pnlType.Controls.Add(this.rdoBtnOscillator);
            this.pnlType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlType.Name = "pnlType";
            this.pnlType.TabIndex = 2;
            // 
            // rdoBtnOverlay
            // 
            this.rdoBtnOverlay.AutoSize = true;
            this.rdoBtnOverlay.Checked = true;
            this.rdoBtnOverlay.Location = new System.Drawing.Point(3, 5);
            this.rdoBtnOverlay.Name = "rdoBtnOverlay";
            this.rdoBtnOverlay.TabIndex = 0;
            this.rdoBtnOverlay.TabStop = true;
            this.rdoBtnOverlay.Text = "Overlay";
            this.rdoBtnOverlay.UseVisualStyleBackColor = true;
            // 
            // rdoBtnOscillator
            // 
            this.rdoBtnOscillator.AutoSize = true;
            this.rdoBtnOscillator.Location = new System.Drawing.Point(100, 5);
            this.rdoBtnOscillator.Name = "rdoBtnOscillator";
            this.rdoBtnOscillator.TabIndex = 1;
            this.rdoBtnOscillator.Text = "Oscillator";
            this.rdoBtnOscillator.UseVisualStyleBackColor = true;
            this.rdoBtnOscillator.CheckedChanged += new System.EventHandler(this.rdoBtnOscillator_CheckedChanged);
            // 
            // lblParams
            // 
            this.lblParams.AutoSize = true;
            this.lblParams.Name = "lblParams";
            this.lblParams.TabIndex = 3;
            this.lblParams.Text = "Input parameters:";
            // 
            // dgvParams
            // 
            this.dgvParams.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colParamName});
            this.dgvParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvParams.Name = "dgvParams";
            this.dgvParams.TabIndex = 4;
            this.dgvParams.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvParams_UserAddedRow);
            this.dgvParams.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvParams_RowsAdded);
            this.dgvParams.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvParams_CellValueChanged);
            this.dgvParams.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvParams_RowValidating);
            // 
            // colParamName
            // 
            this.colParamName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colParamName.HeaderText = "Name";
            this.colParamName.Name = "colParamName";
            // 
            // pgParams
            // 
            this.pgParams.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgParams.Name = "pgParams";
            this.pgParams.TabIndex = 5;
            // 
            // lblPlots
            // 
            this.lblPlots.AutoSize = true;
            this.lblPlots.Name = "lblPlots";
            this.lblPlots.TabIndex = 6;
            this.lblPlots.Text = "Plots:";
            // 
            // dgvPlots
            // 
            this.dgvPlots.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPlotName});
            this.dgvPlots.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvPlots.Name = "dgvPlots";
            this.dgvPlots.TabIndex = 7;
            this.dgvPlots.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvPlots_UserAddedRow);
            this.dgvPlots.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvPlots_RowsAdded);
            this.dgvPlots.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPlots_CellValueChanged);
            this.dgvPlots.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvPlots_RowValidating);
            // 
            // colPlotName
            // 
            this.colPlotName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colPlotName.HeaderText = "Name";
            this.colPlotName.Name = "colPlotName";
            // 
            // pgPlots
            // 
            this.pgPlots.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgPlots.Name = "pgPlots";
            this.pgPlots.TabIndex = 8;
            // 
            // lblLevels
            // 
            this.lblLevels.AutoSize = true;
            this.lblLevels.Name = "lblLevels";
            this.lblLevels.TabIndex = 9;
            this.lblLevels.Text = "Levels:";
            // 
            // dgvLevels
            // 
            this.dgvLevels.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colLevelName});
            this.dgvLevels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvLevels.Name = "dgvLevels";
            this.dgvLevels.TabIndex = 10;
            this.dgvLevels.UserAddedRow += new System.Windows.Forms.DataGridViewRowEventHandler(this.dgvLevels_UserAddedRow);
            this.dgvLevels.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvLevels_RowsAdded);
            this.dgvLevels.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvLevels_CellValueChanged);
            this.dgvLevels.RowValidating += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dgvLevels_RowValidating);
            // 
            // colLevelName
            // 
            this.colLevelName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colLevelName.HeaderText = "Name";
            this.colLevelName.Name = "colLevelName";
            // 
            // pgLevels
            // 
            this.pgLevels.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pgLevels.Name = "pgLevels";
            this.pgLevels.TabIndex = 11;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnOk);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.TabIndex = 12;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(430, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(511, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            // 
            // GeneralControl
            // 
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "GeneralControl";
            this.Size = new System.Drawing.Size(600, 550);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.pnlType.ResumeLayout(false);
            this.pnlType.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Levels are dropped only on leaving Oscillator, and only when some level has a non-blank
        /// name; selecting Oscillator just runs UpdateJoinPath.
        /// </summary>
        private void rdoBtnOscillator_CheckedChanged(object sender, EventArgs e)
        {
            if (!rdoBtnOscillator.Checked)
            {
                if (this.dgvLevels.Rows.Cast<DataGridViewRow>().
                    Any(row => !string.IsNullOrWhiteSpace(row.Cells[0].Value as string)))
                {
                    // This clears every level row, tagged or not.
                    this.dgvLevels.Rows.Clear();
                }
            }

            this.UpdateJoinPath();
        }


        #endregion



    }
}
