/*
 * Provides a search popup where the user looks up instruments by symbol, name or ISIN and picks
 * one from a list. The owner passes typed text to SetText2Search. That method, and the radio
 * buttons through SearchField_CheckedChanged, assign SearchCriteria on a
 * SearchInstrumentGuiPattern. The pattern's success and failure callbacks refill lstInstruments.
 * _currentInnerText holds the last searched text and is shared by all these paths. A pick leaves
 * through the InstrumentSelected event, by Enter or a delayed double-click, and the static helpers
 * size and place the hosting NPopup against the parent's default bounds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Plugins;
using ValbeZa.Helper;
using Action = System.Action;
using ValbeZa.Plugins.Utils;

namespace ValbeZa.Controls
{
public sealed class CtlInstrumentAutoCompletePopup : UserControl
    {
        public event EventHandler<SInstrumentEventArgs> InstrumentSelected;
        public event EventHandler Cancel;

        private readonly SearchInstrumentGuiPattern _searchInstrumentPattern;
        /// <summary>
        /// Last text handed to SetText2Search; equal new text only restarts enumeration, different
        /// text starts a fresh search.
        /// </summary>
        private string _currentInnerText;
        private EventHandler _localEventHandler;

        private IContainer components = null;
        private RadioButton rbName;
        private RadioButton rbSymbol;
        private ListBox lstInstruments;
        private Panel pnlSearchField;
        private RadioButton rbIsin;

        public CtlInstrumentAutoCompletePopup(ICore core)
        {
            InitializeComponent();

            // Both callbacks change lstInstruments only inside PerformWithLock on this control.
            _searchInstrumentPattern = new SearchInstrumentGuiPattern(core,
                onSuccess: found =>
                {
                    this.PerformWithLock(this, () =>
                    {
                        UpdateListBox(found);
                    });
                },
                onFailure: message =>
                {
                    this.PerformWithLock(this, () =>
                    {
                        // On failure the message itself becomes the list's only item, in crimson;
                        // UpdateListBox sets the colour back to WindowText on the next success.
                        lstInstruments.Items.Clear();
                        lstInstruments.ForeColor = Color.Crimson;
                        lstInstruments.Items.Add(message);

                        lstInstruments.Visible = true;
                    });
                });
        }

        /// <summary>
        /// Checks the matching radio button and no other; for ListAll none stays checked. Each
        /// change of Checked raises SearchField_CheckedChanged, which searches the stored text
        /// again.
        /// </summary>
        public void SetInstrumentsSearchField(InstrumentsSearchField field)
        {
            rbSymbol.Checked = field == InstrumentsSearchField.Symbol;
            rbName.Checked = field == InstrumentsSearchField.Name;
            rbIsin.Checked = field == InstrumentsSearchField.Isin;
        }

        /// <summary>
        /// With no button checked, as after SetInstrumentsSearchField(ListAll), the field falls
        /// back to ListAll.
        /// </summary>
        private InstrumentsSearchField GetInstrumentsSearchField()
        {
            if (rbSymbol.Checked)
                return InstrumentsSearchField.Symbol;
            else if (rbName.Checked)
                return InstrumentsSearchField.Name;
            else if (rbIsin.Checked)
                return InstrumentsSearchField.Isin;

            return InstrumentsSearchField.ListAll;
        }

        /// <summary>
        /// Popup and control get the same size: the width of the parent's default bounds, and the
        /// parent's client height less 70, so a 600-pixel parent gives 530. control.Parent must be
        /// set.
        /// </summary>
        public static void SetPopupSize(CtlInstrumentAutoCompletePopup control, NPopup p)
        {
            var s = ValbeZa.GUI.Util.GetDefaultDorbenexBounds(control.Parent);
            p.Size = new Size(s.Width, control.Parent.ClientSize.Height - 70);
            control.Size = new Size(s.Width, control.Parent.ClientSize.Height - 70);

            control.Top = 7;
        }

        /// <summary>
        /// Builds a screen rectangle below the control, sized as in SetPopupSize, then pulls it
        /// inside the parent's default bounds with a 20-pixel margin. A 30-pixel overhang on the
        /// right moves X left by 50. The left check runs second, so on a parent too narrow for the
        /// popup the left edge wins.
        /// </summary>
        public static void CalculatePopupLocation(Control control, NPopup p)
        {
            var s = ValbeZa.GUI.Util.GetDefaultDorbenexBounds(control.Parent);
            var rect = control.RectangleToScreen(new Rectangle(control.Left, control.Bottom, s.Width, control.Parent.ClientSize.Height - 70));

            var p2 = control.Parent.RectangleToScreen(s);
            if (rect.Right > p2.Right)
                rect.X -= (rect.Right - p2.Right) + 20;

            if (rect.Left < p2.Left)
                rect.X = p2.Left + 20;

            p.ShowPopup(rect);
        }

        /// <summary>
        /// Repeated text only calls StartEnumerate on the pattern and keeps the list. New text
        /// clears the list. Null or empty text also hides the list and stops there.
        /// </summary>
        public void SetText2Search(string text)
        {
            if (_currentInnerText == text)
            {
                _searchInstrumentPattern.StartEnumerate();
                return;
            }

            _currentInnerText = text;

            lstInstruments.Items.Clear();

            if (text.IsNullOrEmpty())
            {
                lstInstruments.Visible = false;
                return;
            }

            // In ListAll mode StartEnumerate first assigns a Name criterion for the text; the next
            // lines then replace SearchCriteria with the ListAll pair.
            if (GetInstrumentsSearchField() == InstrumentsSearchField.ListAll)
            {
                StartEnumerate();
            }

            var pattern = new Pair<string, InstrumentsSearchField>(text, GetInstrumentsSearchField());
            _searchInstrumentPattern.SearchCriteria = pattern;
        }

        /// <summary>
        /// Uses the stored text with the Name field, whichever radio button is checked.
        /// </summary>
        public void StartEnumerate()
        {
            var pattern = new Pair<string, InstrumentsSearchField>(_currentInnerText, InstrumentsSearchField.Name);
            _searchInstrumentPattern.SearchCriteria = pattern;
        }

        public Instrument GetInstrumentIfOne()
        {
            return null;
        }

        /// <summary>
        /// The selection is raised 100 ms later through Util.Delay, not inside the mouse handler.
        /// </summary>
        private void lstInstruments_DoubleClick(object sender, MouseEventArgs e)
        {
            Util.Delay(100, GeneralSelect);
        }
        private void GeneralSelect()
        {
            // The selected item is passed as the event args. When nothing is selected or the list
            // holds a failure message string, the cast yields null.
            InstrumentSelected?.Invoke(this, lstInstruments.SelectedItem as SInstrumentEventArgs);
        }

        /// <summary>
        /// Rebuilds the list sorted by Symbol and keeps the earlier selection if that instrument is
        /// still present. Both Contains and the SelectedItem assignment compare a fresh
        /// SInstrumentEventArgs against the items with Equals.
        /// </summary>
        private void UpdateListBox(IEnumerable<IInstrument> found)
        {
            var sel = lstInstruments.SelectedItem as SInstrumentEventArgs;
            lstInstruments.Items.Clear();
            lstInstruments.ForeColor = SystemColors.WindowText;
            var l = new List<SInstrumentEventArgs>(found.Select(i => new SInstrumentEventArgs(i)));
            lstInstruments.Items.AddRange(l.OrderBy(i => i.Symbol).ToArray());
            lstInstruments.Visible = true;
            if (sel != null && l.Contains(new SInstrumentEventArgs(sel.Instrument)))
                lstInstruments.SelectedItem = new SInstrumentEventArgs(sel.Instrument);
        }

        /// <summary>
        /// Wraps an instrument so that its ToString text is the symbol.
        /// </summary>
        class InstrumentItem
        {
            public readonly IInstrument Instrument;
            public InstrumentItem(IInstrument instrument)
            {
                Instrument = instrument;
            }

            public override string ToString()
            {
                return Instrument.Symbol;
            }
        }

        private void lstInstruments_KeyDown(object sender, KeyEventArgs e)
        {
            // Down with nothing selected or at the last item, and Up at the first item, return
            // early so the index never leaves the list. Enter raises the selection, and any other
            // key raises Cancel.
            int currentIndex = lstInstruments.SelectedIndex;
            if ((e.KeyCode == Keys.Down && (currentIndex < 0 || currentIndex == lstInstruments.Items.Count - 1))
                || (e.KeyCode == Keys.Up && currentIndex == 0))
                return;

            switch (e.KeyCode)
            {
                case Keys.Up:
                    lstInstruments.SelectedIndex--;
                    break;
                case Keys.Down:
                    lstInstruments.SelectedIndex++;
                    break;
                case Keys.Enter:
                    this.PerformWithLock(this, GeneralSelect);
                    break;
                default:
                    Cancel?.Invoke(this, EventArgs.Empty);
                    break;
            }
        }

        /// <summary>
        /// Returning true for Down on the last item and Up on the first marks the key as handled,
        /// so the base dialog-key processing never sees it; all other keys go to the base.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            bool result = false;
            if ((keyData == Keys.Down && lstInstruments.SelectedIndex == lstInstruments.Items.Count - 1) 
                || (keyData == Keys.Up && lstInstruments.SelectedIndex == 0))
                result = true;
            else
                result = base.ProcessDialogKey(keyData);
            return result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            // Also disposes the search pattern, which was given callbacks into this control.
            if (_searchInstrumentPattern != null)
                _searchInstrumentPattern.Dispose();

            base.Dispose(disposing);
        }

        private void SearchField_CheckedChanged(object sender, EventArgs e)
        {
            // Switching the search field re-runs the search of the stored text in the field now
            // checked: the stored text is forgotten first, so SetText2Search searches it anew.
            var text = _currentInnerText;
            _currentInnerText = null;
            this.SetText2Search(text);
        }

        /// <summary>
        /// Designer layout: rbSymbol starts checked, so Symbol is the default field. The list
        /// starts hidden until a result or failure message arrives, and all three radio buttons
        /// share one CheckedChanged handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlSearchField = new Panel();
            this.rbSymbol = new RadioButton();
            this.rbName = new RadioButton();
            this.rbIsin = new RadioButton();
            this.lstInstruments = new ListBox();
            this.pnlSearchField.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSearchField
            // 
            this.pnlSearchField.Controls.Add(this.rbIsin);
            this.pnlSearchField.Controls.Add(this.rbName);
            this.pnlSearchField.Controls.Add(this.rbSymbol);
            this.pnlSearchField.Dock = DockStyle.Top;
            this.pnlSearchField.Location = new Point(0, 0);
            this.pnlSearchField.Name = "pnlSearchField";
            this.pnlSearchField.Size = new Size(250, 24);
            this.pnlSearchField.TabIndex = 0;
            // 
            // rbSymbol
            // 
            this.rbSymbol.AutoSize = true;
            this.rbSymbol.Checked = true;
            this.rbSymbol.Location = new Point(3, 3);
            this.rbSymbol.Name = "rbSymbol";
            this.rbSymbol.TabIndex = 0;
            this.rbSymbol.TabStop = true;
            this.rbSymbol.Text = "Symbol";
            this.rbSymbol.UseVisualStyleBackColor = true;
            this.rbSymbol.CheckedChanged += new EventHandler(this.SearchField_CheckedChanged);
            // 
            // rbName
            // 
            this.rbName.AutoSize = true;
            this.rbName.Location = new Point(70, 3);
            this.rbName.Name = "rbName";
            this.rbName.TabIndex = 1;
            this.rbName.Text = "Name";
            this.rbName.UseVisualStyleBackColor = true;
            this.rbName.CheckedChanged += new EventHandler(this.SearchField_CheckedChanged);
            // 
            // rbIsin
            // 
            this.rbIsin.AutoSize = true;
            this.rbIsin.Location = new Point(130, 3);
            this.rbIsin.Name = "rbIsin";
            this.rbIsin.TabIndex = 2;
            this.rbIsin.Text = "ISIN";
            this.rbIsin.UseVisualStyleBackColor = true;
            this.rbIsin.CheckedChanged += new EventHandler(this.SearchField_CheckedChanged);
            // 
            // lstInstruments
            // 
            this.lstInstruments.Dock = DockStyle.Fill;
            this.lstInstruments.FormattingEnabled = true;
            this.lstInstruments.IntegralHeight = false;
            this.lstInstruments.Location = new Point(0, 24);
            this.lstInstruments.Name = "lstInstruments";
            this.lstInstruments.Size = new Size(250, 176);
            this.lstInstruments.TabIndex = 1;
            this.lstInstruments.Visible = false;
            this.lstInstruments.KeyDown += new KeyEventHandler(this.lstInstruments_KeyDown);
            this.lstInstruments.MouseDoubleClick += new MouseEventHandler(this.lstInstruments_DoubleClick);
            // 
            // CtlInstrumentAutoCompletePopup
            // 
            this.Controls.Add(this.lstInstruments);
            this.Controls.Add(this.pnlSearchField);
            this.Name = "CtlInstrumentAutoCompletePopup";
            this.Size = new Size(250, 200);
            this.pnlSearchField.ResumeLayout(false);
            this.pnlSearchField.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Pairs the stored text with the field chosen by the radio buttons.
        /// </summary>
        private Pair<string, InstrumentsSearchField> GetSearchPattern()
        {
            return new Pair<string, InstrumentsSearchField>(_currentInnerText, GetInstrumentsSearchField());
        }
    }
}
