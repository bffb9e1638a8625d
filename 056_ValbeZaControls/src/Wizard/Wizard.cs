/*
 * Shows one IWizardStep control at a time from Steps, chosen by the index _i, under a title and
 * description header, with Back, Next, Finish and Cancel buttons. Next and Back move _i by one and
 * call ShowCurrentStep. ShowCurrentStep removes the previous step control and moves past steps for
 * which SkipStep returns true. It then sizes and centres pnlStep to the new step and sets the
 * buttons from the step's flags and IsValid. OnLoad only resets the index to -1, so no step
 * appears before the first Next.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ValbeZa.Plugins;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls.Wizard
{
    public class Wizard : AlroniaBaseUserControl
    {
        /// <summary>
        /// Index into Steps of the step on show; -1 after load means none yet.
        /// </summary>
        private int _i;
        private IWizardStep _current;

        private System.ComponentModel.IContainer components = null;
        private NLineControl lineSeparator;
        private NButton btnBack;
        private NButton btnNext;
        private NButton btnCancel;
        private Panel pnlStep;
        private NButton btnFinish;
        private Panel pnlHeader;
        private Label lblDescription;
        private Label lblTitle;

        public IWizardSteps Steps
        {
            get
            {
                return _steps;
            }
            set
            {
                _steps = value;
            }
        }
        private IWizardSteps _steps;

        public Wizard()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (DesignMode)
                return;

            ValbeZa.Helper.ControlsHelper.ApplyPaletteForControlRecursive(this);

            if (Height == 0 || Width == 0)
                return;

            if (Steps == null)
                return;

            // Reset only when the control has a nonzero size and Steps is set; the early returns
            // above leave both unchanged.
            _i = -1;
            _current = null;
        }

        /// <summary>
        /// All three buttons are hidden first, then shown from IsFisrt and IsLast; Next, Back and
        /// Finish share one enabled state, the step's IsValid.
        /// </summary>
        private void InitButtons()
        {
            btnNext.Visible = false;
            btnFinish.Visible = false;
            btnBack.Visible = false;

            if (_current.IsFisrt)
                btnBack.Visible = true;
            else
                btnNext.Visible = true;

            if (_current.IsLast)
                btnFinish.Visible = true;

            btnNext.Enabled = btnBack.Enabled = btnFinish.Enabled = _current.IsValid();
        }

        /// <summary>
        /// The old step is removed before Steps[_i] is read, so it disappears even when the new
        /// entry is null and nothing is shown. A skipped step moves _i forward by one and repeats
        /// the call, so skipping always goes forward, even after GoBack.
        /// </summary>
        private void ShowCurrentStep()
        {
            if (Controls.Contains((Control)_current))
                Controls.Remove((Control)_current);

            if (Steps[_i] == null)
                return;

            _current = (IWizardStep)Steps[_i];
            if (SkipStep(_current))
            {
                _i += 1;
                ShowCurrentStep();
                return;
            }

            if ((Control)_current != null)
            {
                ValbeZa.Helper.ControlsHelper.ApplyPaletteForControlRecursive((Control)_current);

                lblDescription.Text = _current.Description;
                lblTitle.Text = _current.Title;

                var step = (Control)_current;
                pnlStep.Width = step.Width;
                pnlStep.Height = step.Height;
                // Example: a 500 by 300 wizard and a 300 by 200 step give pnlStep Left 100 and Top
                // 50.
                pnlStep.Left = Width / 2 - step.Width / 2;
                pnlStep.Top = Height / 2 - step.Height / 2;

                InitButtons();

                Controls.Add((Control)_current);
            }
        }

        private bool SkipStep(IWizardStep step)
        {
            return true;
        }

        private void GoBack()
        {
            _i -= 1;
            ShowCurrentStep();
        }

        #region Event handler
        private void btnBack_Click(object sender, EventArgs e)
        {
            GoBack();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            _i += 1;
            ShowCurrentStep();
        }

        private void btnFinish_Click(object sender, EventArgs e)
        {
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The current step is a separate child of the wizard, so its palette is applied on its own
        /// as well.
        /// </summary>
        private void ApplyStyle()
        {
            ValbeZa.Helper.ControlsHelper.ApplyPaletteForControlRecursive(this);
            if (_current != null)
                ValbeZa.Helper.ControlsHelper.ApplyPaletteForControlRecursive((Control)_current);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlHeader = new Panel();
            this.lblDescription = new Label();
            this.lblTitle = new Label();
            this.lineSeparator = new NLineControl();
            this.pnlStep = new Panel();
            this.btnBack = new NButton();
            this.btnNext = new NButton();
            this.btnFinish = new NButton();
            this.btnCancel = new NButton();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.lblDescription);
            this.pnlHeader.Controls.Add(this.lblTitle);
            this.pnlHeader.Dock = DockStyle.Top;
            this.pnlHeader.Location = new Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(500, 60);
            this.pnlHeader.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new Point(12, 9);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.TabIndex = 0;
            // 
            // lblDescription
            // 
            this.lblDescription.AutoSize = true;
            this.lblDescription.Location = new Point(12, 30);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.TabIndex = 1;
            // 
            // lineSeparator
            // 
            this.lineSeparator.Dock = DockStyle.Top;
            this.lineSeparator.Location = new Point(0, 60);
            this.lineSeparator.Name = "lineSeparator";
            this.lineSeparator.Size = new Size(500, 2);
            this.lineSeparator.TabIndex = 1;
            // 
            // pnlStep
            // 
            this.pnlStep.Location = new Point(0, 62);
            this.pnlStep.Name = "pnlStep";
            this.pnlStep.Size = new Size(500, 200);
            this.pnlStep.TabIndex = 2;
            // 
            // btnBack
            // 
            this.btnBack.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnBack.Location = new Point(170, 270);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new Size(75, 23);
            this.btnBack.TabIndex = 3;
            this.btnBack.Text = "< Back";
            this.btnBack.Click += new EventHandler(this.btnBack_Click);
            // 
            // btnNext
            // 
            this.btnNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnNext.Location = new Point(251, 270);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new Size(75, 23);
            this.btnNext.TabIndex = 4;
            this.btnNext.Text = "Next >";
            this.btnNext.Click += new EventHandler(this.btnNext_Click);
            // 
            // btnFinish
            // 
            this.btnFinish.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnFinish.Location = new Point(332, 270);
            this.btnFinish.Name = "btnFinish";
            this.btnFinish.Size = new Size(75, 23);
            this.btnFinish.TabIndex = 5;
            this.btnFinish.Text = "Finish";
            this.btnFinish.Click += new EventHandler(this.btnFinish_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancel.Location = new Point(413, 270);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 6;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // Wizard
            // 
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnFinish);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.pnlStep);
            this.Controls.Add(this.lineSeparator);
            this.Controls.Add(this.pnlHeader);
            this.Name = "Wizard";
            this.Size = new Size(500, 300);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
