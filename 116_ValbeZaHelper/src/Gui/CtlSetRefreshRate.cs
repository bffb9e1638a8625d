/*
 * Provides a small dockable panel where the user enters a refresh interval in a numeric box.
 * ResortIntervalInMiliSec reads and writes that box directly, so the control stores no separate
 * value. The designer code builds the label, box and apply button, and OnLoad then registers the
 * label and button captions as translation ids.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Nevron.Localization.Extensions;
using Nevron.UI.WinForm.Controls;
using ValbeZa.Plugins;

namespace ValbeZa.Helper.Gui
{
    #region CtlSetRefreshRate

    public class CtlSetRefreshRate : AlroniaBaseUserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private NNumericUpDown _nudInterval;

        private NButton _btnApply;

        private Label _lblInterval;

        public int ResortIntervalInMiliSec
        {
            get
            {
                // The cast to int drops any fractional part, so 2.9 reads back as 2.
                return (int) this._nudInterval.Value;
            }
            set
            {
                this._nudInterval.Value = value;
            }
        }

        /// <summary>
        /// InitializeComponent must run first, because until it creates _nudInterval the interval
        /// property would throw a NullReferenceException.
        /// </summary>
        public
            CtlSetRefreshRate()
        {
            // This call is required by the Windows.Forms Designer.
            this.InitializeComponent();
        }

        /// <summary>
        /// Handles the Load event of the CtlSetRefreshRate control.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected override void
            OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The designer-set caption itself becomes the translation id, so the button registers
            // "(none)"; changing a caption in the designer changes its id.
            this._lblInterval.SetNevronTranslationID(_lblInterval.Text);

            this._btnApply.SetNevronTranslationID(_btnApply.Text);
        }

        #region Component Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void
            Dispose(bool disposing)
        {
            // Child components are released only on an explicit Dispose, not when called from a
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._nudInterval = new Nevron.UI.WinForm.Controls.NNumericUpDown();
            this._btnApply = new Nevron.UI.WinForm.Controls.NButton();
            this._lblInterval = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _nudInterval
            // 
            this._nudInterval.BackStyle.AutoColor = false;
            this._nudInterval.BackStyle.AutoFillOffice2007Colors = true;
            this._nudInterval.BackStyle.AutoFillOffice2010Colors = true;
            this._nudInterval.BackStyle.BackImage = null;
            this._nudInterval.BackStyle.GradientMode = Nevron.UI.GradientMode.None;
            this._nudInterval.BackStyle.PredefinedColor = Nevron.UI.PredefinedColor.Window;
            this._nudInterval.ContextMenuForm = null;
            this._nudInterval.Location = new System.Drawing.Point(97, 13);
            this._nudInterval.Name = "_nudInterval";
            this._nudInterval.Size = new System.Drawing.Size(71, 20);
            this._nudInterval.State = Nevron.UI.ItemState.Normal;
            this._nudInterval.TabIndex = 0;
            this._nudInterval.Value = 0;
            // 
            // _btnApply
            // 
            this._btnApply.BackStyle.AutoColor = false;
            this._btnApply.BackStyle.AutoFillOffice2007Colors = false;
            this._btnApply.BackStyle.AutoFillOffice2010Colors = false;
            this._btnApply.BackStyle.BackImage = null;
            this._btnApply.BackStyle.Color1 = System.Drawing.SystemColors.Control;
            this._btnApply.BackStyle.GradientMode = Nevron.UI.GradientMode.None;
            this._btnApply.BackStyle.PredefinedColor = Nevron.UI.PredefinedColor.Control;
            this._btnApply.ContextMenuForm = null;
            this._btnApply.Location = new System.Drawing.Point(5, 39);
            this._btnApply.Name = "_btnApply";
            this._btnApply.Shortcut = System.Windows.Forms.Shortcut.None;
            this._btnApply.Size = new System.Drawing.Size(163, 23);
            this._btnApply.State = Nevron.UI.ItemState.Normal;
            this._btnApply.TabIndex = 1;
            this._btnApply.Text = "(none)";
            // 
            // _lblInterval
            // 
            this._lblInterval.Location = new System.Drawing.Point(8, 15);
            this._lblInterval.Name = "_lblInterval";
            this._lblInterval.Size = new System.Drawing.Size(86, 15);
            this._lblInterval.TabIndex = 17;
            this._lblInterval.Text = "Interval [seconds]";
            // 
            // CtlSetRefreshRate
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._lblInterval);
            this.Controls.Add(this._btnApply);
            this.Controls.Add(this._nudInterval);
            this.DockContainer.AllowedDocks = ((ValbeZa.Plugins.DockArea)(((((ValbeZa.Plugins.DockArea.Left | ValbeZa.Plugins.DockArea.Right) 
            | ValbeZa.Plugins.DockArea.Top) 
            | ValbeZa.Plugins.DockArea.Bottom) 
            | ValbeZa.Plugins.DockArea.Document)));
            this.DockContainer.AutoDockMode = ValbeZa.Plugins.AutoDockMode.UseDefaults;
            this.DockContainer.FloatingSize = new System.Drawing.Size(0, 0);
            this.DockContainer.Key = null;
            this.DockContainer.WindowState = ValbeZa.Plugins.DockWindowState.Float;
            this.Name = "CtlSetRefreshRate";
            this.Size = new System.Drawing.Size(174, 68);
            this.ResumeLayout(false);
        }

        #endregion
    }

    #endregion
}
