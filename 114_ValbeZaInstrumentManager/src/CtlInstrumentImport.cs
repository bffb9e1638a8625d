/*
 * Creates instruments in bulk or one at a time from two tabs. The first tab takes a CSV path
 * (picked by double-clicking its box), a create-list check box, and a single symbol and name. The
 * second tab holds settings applied alike to every created instrument. Create runs
 * CreateInstruments, which picks the symbols, has the InstrumentManager create each one, maps them
 * to the chosen datafeed and may build an instrument list; notifyCreate then reports the result
 * and closes the host. m_InstrumentList starts as the symbols passed in and is replaced by the
 * symbols actually created, which notifyCreate and InstrumentList read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.Controls;
using ValbeZa.InstrumentManager.Properties;
using ValbeZa.Plugins;
using ValbeZa.Services;
using ValbeZa.Settings.Sessions;
using ValbeZa.UserControls;
using Nevron.UI.WinForm.Controls;

 namespace ValbeZa.InstrumentManager
{
    internal sealed class CtlInstrumentImport : AlroniaBaseUserControl
    {
        private string[] m_InstrumentList;
        /// <summary>
        /// Set from the constructor's newList argument; when true, CreateInstruments builds a new
        /// instrument list even with the check box cleared.
        /// </summary>
        private readonly bool QuickCreate;
        private readonly bool m_NewInstrument;
        private readonly InstrumentManager instance;
        private System.ComponentModel.IContainer components;
        private NTabControl tabControlMain;
        private NTabPage tabPageImport;
        private NTabPage tabPageSettings;
        private NButton buttonCreate;
        private NButton buttonCancel;
        private NComboBox comboBoxInstrumentType;
        private NComboBox comboBoxExchange;
        private NComboBox comboBoxCurrency;
        private NComboBox comboBoxDataFeed;
        private NNumericUpDown numericTickSize;
        private System.Windows.Forms.Label labelTickSize;
        private System.Windows.Forms.Label labelPointValue;
        private NNumericUpDown numericPointValue;
        private System.Windows.Forms.Label labelInstrumentType;
        private System.Windows.Forms.Label labelExchange;
        private System.Windows.Forms.Label labelDigits;
        private NNumericUpDown numericDigits;
        private System.Windows.Forms.Label labelCurrency;
        private System.Windows.Forms.Label labelDataFeed;
        private System.Windows.Forms.Label labelName;
        private NTextBox textBoxName;
        private NNumericUpDown numericMargin;
        private NTextBox textBoxSymbol;
        private NNumericUpDown numericLotSize;
        private System.Windows.Forms.Label labelMargin;
        private System.Windows.Forms.Label labelLotSize;
        private System.Windows.Forms.Label labelSymbol;
        private NCheckBox checkBoxCreateList;
        private NTextBox textBoxImportFile;

        /// <summary>
        /// Before a successful Create this is the list handed to the constructor; after it, the
        /// symbols of the created instruments.
        /// </summary>
        public string[] InstrumentList
        {
            get { return this.m_InstrumentList; }
        }

        /// <summary>
        /// Leaves the manager unset and the datafeed box empty, while CreateInstruments goes
        /// through the manager, so creating needs the other constructor.
        /// </summary>
        public CtlInstrumentImport()
        {
            InitializeComponent();
        }

        public CtlInstrumentImport(string[] instrumentList, bool newList, InstrumentManager instrumentManager)
        {
            InitializeComponent();

            this.m_InstrumentList = instrumentList;
            this.QuickCreate = newList;
            this.instance = instrumentManager;

            this.comboBoxDataFeed.DisplayMember = nameof(IDatafeedManager.Name);
            // Item 0 is a plain string, so the default selection fails the IDatafeedManager test
            // in CreateInstruments and no mapping is added.
            this.comboBoxDataFeed.Items.Add(Resources.Str_CtlInstrumentImport_Undefined);
            // Offers only plugins that are datafeed managers and report IsDatafeedProvider; with
            // none, Undefined stays the only choice.
            this.comboBoxDataFeed.Items.AddRange(instrumentManager.Core.Plugins.OfType<IDatafeedManager>().Where(m => m.IsDatafeedProvider).Cast<object>().ToArray());
            this.comboBoxDataFeed.SelectedIndex = 0;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (base.WindowControlHost != null)
                base.WindowControlHost.WindowState = WindowState.Maximized;
            this.textBoxImportFile.Focus();
        }

        /// <summary>
        /// The first callback writes the chosen file into the file box; the second reports a
        /// missing file. Returns whether a file was chosen.
        /// </summary>
        private bool SetImportFile()
        {
            var chosen = false;
            HandlerUtil.OpenFileDialog(new OpenFileDialogParams()
            {
                Filter = Resources.Str_Dialog_CSV_FileFilter,
            }, () =>
            {
                // The path is taken from HandlerUtil's shared return value, not from the
                // parameters passed in.
                this.textBoxImportFile.Text = HandlerUtil.OpenFileDialogDefaultReturnValue.ToString();
                chosen = true;
            }, () =>
            {
                var message = AppConfigurationProvider.Instance().GetValue("InstrumentManager", "WizardFileDoesNotExist");
                ShowMessage("Notification", message, MessageBoxIcon.Hand);
            });

            return chosen;
        }

        /// <summary>
        /// The file's lines are "Symbol[,Name]" (or ';'-separated); empty lines, lines starting with '#'
        /// and a first line "Symbol,..." are skipped. A symbol that is empty or holds blanks stops the
        /// import with the line and position of the fault.
        /// </summary>
        internal static List<KeyValuePair<string, string>> ReadImportFile(string path)
        {
            var entries = new List<KeyValuePair<string, string>>();
            var lines = File.ReadAllLines(path);
            for (var i = 0; i < lines.Length; i++)
            {
                // The trimmed line drives the tests, but the error column below is searched in the
                // untrimmed line so that it matches the file as written.
                var line = lines[i].Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                    continue;

                // Both separators are accepted, even mixed, and surrounding quotes are stripped,
                // so "AAPL"; "Apple" gives AAPL and Apple. Fields after the second are ignored, so
                // a name holding a separator is cut at it.
                var fields = line.Split(new[] { ',', ';' }).Select(f => f.Trim().Trim('"')).ToArray();
                // Only the first physical line can be a header; a header after a blank or '#' line
                // is read as a symbol named Symbol.
                if (i == 0 && string.Equals(fields[0], "Symbol", StringComparison.OrdinalIgnoreCase))
                    continue;

                // Line and column are 1-based. For "  ,Foo" the symbol is empty, so ',' (the first
                // character of the trimmed line) is searched, found at index 2, and reported as
                // column 3. For "AB C" the whole symbol is searched.
                if (fields[0].Length == 0 || fields[0].Any(char.IsWhiteSpace))
                    throw new FormatException(string.Format(Resources.InstrumentEscort_Invalid_import_format_, path, ImportFileFormat, i + 1,
                        lines[i].IndexOf(fields[0].Length == 0 ? line.Substring(0, 1) : fields[0], StringComparison.Ordinal) + 1));

                // The name falls back to the symbol when there is no second field or it is empty,
                // so "MSFT" and "MSFT;" both give MSFT as symbol and name.
                entries.Add(new KeyValuePair<string, string>(fields[0], fields.Length > 1 && fields[1].Length > 0 ? fields[1] : fields[0]));
            }

            return entries;
        }

        internal const string ImportFileFormat = "Symbol[,Name]";

        /// <summary>
        /// Creates the instruments of the import file, else of the given symbol list, else the one of the
        /// symbol box, with the settings of the second tab; saves them, and the list of the file's name
        /// when asked, or a new list for a quick creation.
        /// </summary>
        private List<Instrument> CreateInstruments()
        {
            List<KeyValuePair<string, string>> entries;
            // Only the first source present is used, in this order, so a file path hides both the
            // constructor's list and the symbol box.
            if (!string.IsNullOrWhiteSpace(this.textBoxImportFile.Text))
                entries = ReadImportFile(this.textBoxImportFile.Text.Trim());
            else if (this.m_InstrumentList != null && this.m_InstrumentList.Length > 0)
                entries = this.m_InstrumentList.Select(s => new KeyValuePair<string, string>(s, s)).ToList();
            else if (!string.IsNullOrWhiteSpace(this.textBoxSymbol.Text))
                entries = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>(this.textBoxSymbol.Text.Trim(),
                    string.IsNullOrWhiteSpace(this.textBoxName.Text) ? this.textBoxSymbol.Text.Trim() : this.textBoxName.Text.Trim()) };
            else
                throw new ArgumentException(Resources.Str_InstrumentManager_EmptyInstrumentSymbol);

            // ToList makes every instrument before any mapping or list is built; an exception here
            // leaves m_InstrumentList as it was.
            var instruments = entries.Select(entry => this.instance.CreateInstrument(new Instrument(this.instance.Core)
            {
                Symbol = entry.Key,
                Name = entry.Value,
                InstrumentType = (InstrumentType)this.comboBoxInstrumentType.SelectedItem,
                Exchange = (Exchanges)this.comboBoxExchange.SelectedItem,
                Currency = (Currencies)this.comboBoxCurrency.SelectedItem,
                NativeTickSize = (double)this.numericTickSize.Value,
                PointValue = (double)this.numericPointValue.Value,
                DigitsOverwriteVal = (int)this.numericDigits.Value,
                Margin = (double)this.numericMargin.Value,
                DefaultOrderSize = (int)this.numericLotSize.Value
            })).ToList();
            // notifyCreate picks its message from this, so an import file with only comments gives
            // an empty array and the not-created message.
            this.m_InstrumentList = instruments.Select(i => i.Symbol).ToArray();
            // Each instrument is mapped under the datafeed's MappingsId, with its own symbol as
            // the feed-side name.
            if (this.comboBoxDataFeed.SelectedItem is IDatafeedManager datafeedManager)
                foreach (var instrument in instruments)
                    this.instance.AddInstrumentMapping(instrument, datafeedManager.MappingsId, instrument.Symbol);

            // With a file and the check box set, the list is named after the file, so
            // data\tech.csv gives tech. Otherwise a quick creation, or the check box without a
            // file, makes a new list.
            if (this.checkBoxCreateList.Checked && !string.IsNullOrWhiteSpace(this.textBoxImportFile.Text))
                this.instance.ReplaceInstrumentList(Path.GetFileNameWithoutExtension(this.textBoxImportFile.Text.Trim()), instruments);
            else if (this.QuickCreate || this.checkBoxCreateList.Checked)
                this.instance.CreateNewInstrumentList(instruments);

            return instruments;
        }

        private void buttonCreate_Click(object sender, EventArgs e)
        {
            // Only I/O, format, argument and invalid-operation errors are shown here, and they
            // keep the control open for correction; a missing import file arrives as an
            // IOException from File.ReadAllLines.
            try
            {
                CreateInstruments();
            }
            catch (Exception ex) when (ex is IOException || ex is FormatException || ex is ArgumentException || ex is InvalidOperationException)
            {
                ShowMessage(Resources.Str_InstrumentManager_ImportInstrumentsAndInstrumentLists_Title, ex.Message, MessageBoxIcon.Hand);
                return;
            }

            notifyCreate();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            base.ControlHost?.Close();
        }

        private void ShowMessage(string title, string message, MessageBoxIcon icon)
        {
            MessageBox.Show(this, message, title, MessageBoxButtons.OK, icon);
        }

        /// <summary>
        /// Tells whether instruments were created; in both cases the hosting form is closed
        /// afterwards.
        /// </summary>
        private void notifyCreate()
        {
            string message;
            var icon = MessageBoxIcon.Hand;
            // A non-empty list means at least one instrument was created and gets the information
            // icon; otherwise the error icon stays.
            if (this.m_InstrumentList != null && this.m_InstrumentList.Length > 0)
            {
                message = AppConfigurationProvider.Instance().GetValue("InstrumentManager", "InstrumentCreated");
                icon = MessageBoxIcon.Information;
            }
            else
            {
                message = AppConfigurationProvider.Instance().GetValue("InstrumentManager", "InstrumentNotCreated");
            }
            ShowMessage("Notification", message, icon);
            base.ControlHost?.Close();
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && this.components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Defaults are Stock, the first exchange, USD, tick size 0.01, point value 1, two digits,
        /// margin 0 and lot size 1. Double-clicking the file box opens the file picker.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControlMain = new NTabControl();
            this.tabPageImport = new NTabPage();
            this.tabPageSettings = new NTabPage();
            this.buttonCreate = new NButton();
            this.buttonCancel = new NButton();
            this.comboBoxInstrumentType = new NComboBox();
            this.comboBoxExchange = new NComboBox();
            this.comboBoxCurrency = new NComboBox();
            this.comboBoxDataFeed = new NComboBox();
            this.numericTickSize = new NNumericUpDown();
            this.labelTickSize = new System.Windows.Forms.Label();
            this.labelPointValue = new System.Windows.Forms.Label();
            this.numericPointValue = new NNumericUpDown();
            this.labelInstrumentType = new System.Windows.Forms.Label();
            this.labelExchange = new System.Windows.Forms.Label();
            this.labelDigits = new System.Windows.Forms.Label();
            this.numericDigits = new NNumericUpDown();
            this.labelCurrency = new System.Windows.Forms.Label();
            this.labelDataFeed = new System.Windows.Forms.Label();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new NTextBox();
            this.numericMargin = new NNumericUpDown();
            this.textBoxSymbol = new NTextBox();
            this.numericLotSize = new NNumericUpDown();
            this.labelMargin = new System.Windows.Forms.Label();
            this.labelLotSize = new System.Windows.Forms.Label();
            this.labelSymbol = new System.Windows.Forms.Label();
            this.checkBoxCreateList = new NCheckBox();
            this.textBoxImportFile = new NTextBox();
            this.tabControlMain.SuspendLayout();
            this.tabPageImport.SuspendLayout();
            this.tabPageSettings.SuspendLayout();
            this.SuspendLayout();

            this.tabControlMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.tabControlMain.Controls.Add(this.tabPageImport);
            this.tabControlMain.Controls.Add(this.tabPageSettings);
            this.tabControlMain.Location = new System.Drawing.Point(8, 8);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.Size = new System.Drawing.Size(468, 330);
            this.tabControlMain.TabIndex = 0;

            this.tabPageImport.Controls.Add(this.textBoxImportFile);
            this.tabPageImport.Controls.Add(this.checkBoxCreateList);
            this.tabPageImport.Controls.Add(this.labelSymbol);
            this.tabPageImport.Controls.Add(this.textBoxSymbol);
            this.tabPageImport.Controls.Add(this.labelName);
            this.tabPageImport.Controls.Add(this.textBoxName);
            this.tabPageImport.Name = "tabPageImport";
            this.tabPageImport.Text = "Import";
            this.tabPageImport.TabIndex = 0;

            this.textBoxImportFile.Location = new System.Drawing.Point(12, 12);
            this.textBoxImportFile.Name = "textBoxImportFile";
            this.textBoxImportFile.Size = new System.Drawing.Size(420, 22);
            this.textBoxImportFile.TabIndex = 0;
            this.textBoxImportFile.DoubleClick += (sender, e) => SetImportFile();

            this.checkBoxCreateList.Location = new System.Drawing.Point(12, 42);
            this.checkBoxCreateList.Name = "checkBoxCreateList";
            this.checkBoxCreateList.Text = "Create an instrument list of the file";
            this.checkBoxCreateList.Size = new System.Drawing.Size(260, 22);
            this.checkBoxCreateList.TabIndex = 1;

            this.labelSymbol.AutoSize = true;
            this.labelSymbol.Location = new System.Drawing.Point(12, 75);
            this.labelSymbol.Name = "labelSymbol";
            this.labelSymbol.Text = "Symbol";
            this.labelSymbol.TabIndex = 2;

            this.textBoxSymbol.Location = new System.Drawing.Point(140, 72);
            this.textBoxSymbol.Name = "textBoxSymbol";
            this.textBoxSymbol.Size = new System.Drawing.Size(292, 22);
            this.textBoxSymbol.TabIndex = 3;

            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(12, 105);
            this.labelName.Name = "labelName";
            this.labelName.Text = "Name";
            this.labelName.TabIndex = 4;

            this.textBoxName.Location = new System.Drawing.Point(140, 102);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new System.Drawing.Size(292, 22);
            this.textBoxName.TabIndex = 5;

            this.tabPageSettings.Controls.Add(this.labelInstrumentType);
            this.tabPageSettings.Controls.Add(this.comboBoxInstrumentType);
            this.tabPageSettings.Controls.Add(this.labelExchange);
            this.tabPageSettings.Controls.Add(this.comboBoxExchange);
            this.tabPageSettings.Controls.Add(this.labelCurrency);
            this.tabPageSettings.Controls.Add(this.comboBoxCurrency);
            this.tabPageSettings.Controls.Add(this.labelDataFeed);
            this.tabPageSettings.Controls.Add(this.comboBoxDataFeed);
            this.tabPageSettings.Controls.Add(this.labelTickSize);
            this.tabPageSettings.Controls.Add(this.numericTickSize);
            this.tabPageSettings.Controls.Add(this.labelPointValue);
            this.tabPageSettings.Controls.Add(this.numericPointValue);
            this.tabPageSettings.Controls.Add(this.labelDigits);
            this.tabPageSettings.Controls.Add(this.numericDigits);
            this.tabPageSettings.Controls.Add(this.labelMargin);
            this.tabPageSettings.Controls.Add(this.numericMargin);
            this.tabPageSettings.Controls.Add(this.labelLotSize);
            this.tabPageSettings.Controls.Add(this.numericLotSize);
            this.tabPageSettings.Name = "tabPageSettings";
            this.tabPageSettings.Text = "Settings";
            this.tabPageSettings.TabIndex = 1;

            this.labelInstrumentType.AutoSize = true;
            this.labelInstrumentType.Location = new System.Drawing.Point(12, 15);
            this.labelInstrumentType.Name = "labelInstrumentType";
            this.labelInstrumentType.Text = "Instrument type";
            this.labelInstrumentType.TabIndex = 0;

            this.comboBoxInstrumentType.Location = new System.Drawing.Point(140, 12);
            this.comboBoxInstrumentType.Name = "comboBoxInstrumentType";
            this.comboBoxInstrumentType.Size = new System.Drawing.Size(200, 22);
            this.comboBoxInstrumentType.TabIndex = 1;
            this.comboBoxInstrumentType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxInstrumentType.Items.AddRange(Enum.GetValues(typeof(InstrumentType)).Cast<object>().ToArray());
            this.comboBoxInstrumentType.SelectedItem = InstrumentType.Stock;

            this.labelExchange.AutoSize = true;
            this.labelExchange.Location = new System.Drawing.Point(12, 45);
            this.labelExchange.Name = "labelExchange";
            this.labelExchange.Text = "Exchange";
            this.labelExchange.TabIndex = 2;

            this.comboBoxExchange.Location = new System.Drawing.Point(140, 42);
            this.comboBoxExchange.Name = "comboBoxExchange";
            this.comboBoxExchange.Size = new System.Drawing.Size(200, 22);
            this.comboBoxExchange.TabIndex = 3;
            this.comboBoxExchange.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxExchange.Items.AddRange(Enum.GetValues(typeof(Exchanges)).Cast<object>().ToArray());
            this.comboBoxExchange.SelectedIndex = 0;

            this.labelCurrency.AutoSize = true;
            this.labelCurrency.Location = new System.Drawing.Point(12, 75);
            this.labelCurrency.Name = "labelCurrency";
            this.labelCurrency.Text = "Currency";
            this.labelCurrency.TabIndex = 4;

            this.comboBoxCurrency.Location = new System.Drawing.Point(140, 72);
            this.comboBoxCurrency.Name = "comboBoxCurrency";
            this.comboBoxCurrency.Size = new System.Drawing.Size(200, 22);
            this.comboBoxCurrency.TabIndex = 5;
            this.comboBoxCurrency.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxCurrency.Items.AddRange(Enum.GetValues(typeof(Currencies)).Cast<object>().ToArray());
            this.comboBoxCurrency.SelectedItem = Currencies.USD;

            this.labelDataFeed.AutoSize = true;
            this.labelDataFeed.Location = new System.Drawing.Point(12, 105);
            this.labelDataFeed.Name = "labelDataFeed";
            this.labelDataFeed.Text = "Datafeed";
            this.labelDataFeed.TabIndex = 6;

            this.comboBoxDataFeed.Location = new System.Drawing.Point(140, 102);
            this.comboBoxDataFeed.Name = "comboBoxDataFeed";
            this.comboBoxDataFeed.Size = new System.Drawing.Size(200, 22);
            this.comboBoxDataFeed.TabIndex = 7;
            this.comboBoxDataFeed.DropDownStyle = ComboBoxStyle.DropDownList;

            this.labelTickSize.AutoSize = true;
            this.labelTickSize.Location = new System.Drawing.Point(12, 135);
            this.labelTickSize.Name = "labelTickSize";
            this.labelTickSize.Text = "Tick size";
            this.labelTickSize.TabIndex = 8;

            this.numericTickSize.Location = new System.Drawing.Point(140, 132);
            this.numericTickSize.Name = "numericTickSize";
            this.numericTickSize.Size = new System.Drawing.Size(120, 22);
            this.numericTickSize.TabIndex = 9;
            this.numericTickSize.DecimalPlaces = 6;
            this.numericTickSize.Maximum = 1000000;
            this.numericTickSize.Value = 0.01M;

            this.labelPointValue.AutoSize = true;
            this.labelPointValue.Location = new System.Drawing.Point(12, 165);
            this.labelPointValue.Name = "labelPointValue";
            this.labelPointValue.Text = "Point value";
            this.labelPointValue.TabIndex = 10;

            this.numericPointValue.Location = new System.Drawing.Point(140, 162);
            this.numericPointValue.Name = "numericPointValue";
            this.numericPointValue.Size = new System.Drawing.Size(120, 22);
            this.numericPointValue.TabIndex = 11;
            this.numericPointValue.DecimalPlaces = 4;
            this.numericPointValue.Maximum = 1000000;
            this.numericPointValue.Value = 1;

            this.labelDigits.AutoSize = true;
            this.labelDigits.Location = new System.Drawing.Point(12, 195);
            this.labelDigits.Name = "labelDigits";
            this.labelDigits.Text = "Digits";
            this.labelDigits.TabIndex = 12;

            this.numericDigits.Location = new System.Drawing.Point(140, 192);
            this.numericDigits.Name = "numericDigits";
            this.numericDigits.Size = new System.Drawing.Size(120, 22);
            this.numericDigits.TabIndex = 13;
            this.numericDigits.DecimalPlaces = 0;
            this.numericDigits.Maximum = 10;
            this.numericDigits.Value = 2;

            this.labelMargin.AutoSize = true;
            this.labelMargin.Location = new System.Drawing.Point(12, 225);
            this.labelMargin.Name = "labelMargin";
            this.labelMargin.Text = "Margin";
            this.labelMargin.TabIndex = 14;

            this.numericMargin.Location = new System.Drawing.Point(140, 222);
            this.numericMargin.Name = "numericMargin";
            this.numericMargin.Size = new System.Drawing.Size(120, 22);
            this.numericMargin.TabIndex = 15;
            this.numericMargin.DecimalPlaces = 2;
            this.numericMargin.Maximum = 100000000;
            this.numericMargin.Value = 0;

            this.labelLotSize.AutoSize = true;
            this.labelLotSize.Location = new System.Drawing.Point(12, 255);
            this.labelLotSize.Name = "labelLotSize";
            this.labelLotSize.Text = "Lot size";
            this.labelLotSize.TabIndex = 16;

            this.numericLotSize.Location = new System.Drawing.Point(140, 252);
            this.numericLotSize.Name = "numericLotSize";
            this.numericLotSize.Size = new System.Drawing.Size(120, 22);
            this.numericLotSize.TabIndex = 17;
            this.numericLotSize.DecimalPlaces = 0;
            this.numericLotSize.Maximum = 100000000;
            this.numericLotSize.Value = 1;

            this.buttonCreate.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCreate.Location = new System.Drawing.Point(276, 346);
            this.buttonCreate.Name = "buttonCreate";
            this.buttonCreate.Text = "Create";
            this.buttonCreate.Size = new System.Drawing.Size(96, 26);
            this.buttonCreate.TabIndex = 1;
            this.buttonCreate.Click += new EventHandler(this.buttonCreate_Click);

            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.Location = new System.Drawing.Point(380, 346);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Text = Resources.Str_Cancel;
            this.buttonCancel.Size = new System.Drawing.Size(96, 26);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);

            this.Controls.Add(this.tabControlMain);
            this.Controls.Add(this.buttonCreate);
            this.Controls.Add(this.buttonCancel);
            this.Name = "CtlInstrumentImport";
            this.Size = new System.Drawing.Size(484, 380);
            this.tabPageSettings.ResumeLayout(false);
            this.tabPageSettings.PerformLayout();
            this.tabPageImport.ResumeLayout(false);
            this.tabPageImport.PerformLayout();
            this.tabControlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
