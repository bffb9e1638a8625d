/*
 * User control for editing a resort interval in seconds, made of a label, a whole-number box and
 * an apply button. ResortIntervalInSec reads and writes the box value directly, and on load the
 * button text is replaced with a localized string.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.API;
using ValbeZa.Controls;
using ValbeZa.Plugins;

namespace ValbeZa.WatchManager
{
    public class CtlResortInterval : AlroniaBaseUserControl
    {
        #region Designer-Generated Constants
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Nevron.UI.WinForm.Controls.NNumericUpDown nupdResortInterval;
        private Nevron.UI.WinForm.Controls.NButton btnApply;
        private System.Windows.Forms.Label lblResortInterval;
        #endregion // Designer-Generated Constants

        public uint ResortIntervalInSec
        {
            get
            {
                // DecimalPlaces is 0, so the decimal value holds a whole number before the cast to
                // uint.
                return (uint)nupdResortInterval.Value;
            }
            set
            {
                nupdResortInterval.Value = value;
            }
        }

        public CtlResortInterval()
        {
            InitializeComponent();
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);

            // This replaces the designer's "Fix" text at load time, prefixing the localized string
            // with a pointing-hand emoji.
            btnApply.Text = System.String.Concat("👉 ", ValbeZa.Helper.Localization.Get("29"));
        }

        #region Disposal
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">if true, ordinary cleanup and disposal is performed.
        /// If false, only unmanaged resources are released.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // OnDispose runs only on explicit disposal, before the base class releases its
            // resources.
            if (disposing)
                OnDispose();
            base.Dispose(disposing);
        }
        #endregion Disposal

        #region Designer generated code
        /// <summary>
        /// Places the label at the top, with the number box and the button side by side beneath it
        /// at y = 32.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtlResortInterval));
            this.nupdResortInterval = new Nevron.UI.WinForm.Controls.NNumericUpDown();
            this.btnApply = new Nevron.UI.WinForm.Controls.NButton();
            this.lblResortInterval = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nupdResortInterval)).BeginInit();
            this.SuspendLayout();
            // 
            // nupdResortInterval
            // 
            this.nupdResortInterval.AutoSize = false;
            this.nupdResortInterval.BackColor = System.Drawing.Color.Empty;
            this.nupdResortInterval.BackgroundStyle.AntiAlias = true;
            this.nupdResortInterval.BackgroundStyle.BackgroundColor1 = System.Drawing.Color.Empty;
            this.nupdResortInterval.BackgroundStyle.BackgroundColor2 = System.Drawing.Color.Empty;
            this.nupdResortInterval.BackgroundStyle.BackgroundColor3 = System.Drawing.Color.Empty;
            this.nupdResortInterval.BackgroundStyle.BorderBottomWidth = 0;
            this.nupdResortInterval.BackgroundStyle.BorderLeftWidth = 0;
            this.nupdResortInterval.BackgroundStyle.BorderRightWidth = 0;
            this.nupdResortInterval.BackgroundStyle.BorderTopWidth = 0;
            this.nupdResortInterval.BackgroundStyle.TextColor = Nevron.UI.WinForm.Controls.NColor.Black;
            this.nupdResortInterval.BackgroundStyle.TextLineAlignment = Nevron.GraphicsCore.ELineAlignment.Near;
            this.nupdResortInterval.ButtonDecrement.Bounds = new System.Drawing.Rectangle(50, 0, 17, 23);
            this.nupdResortInterval.ButtonDecrement.FenceName = null;
            this.nupdResortInterval.ButtonDecrement.Location = new System.Drawing.Point(50, 0);
            this.nupdResortInterval.ButtonDecrement.Name = "DecrementButton";
            this.nupdResortInterval.ButtonDecrement.Size = new System.Drawing.Size(17, 23);
            this.nupdResortInterval.ButtonDecrement.TabIndex = 0;
            this.nupdResortInterval.ButtonIncrement.Bounds = new System.Drawing.Rectangle(50, 0, 17, 23);
            this.nupdResortInterval.ButtonIncrement.FenceName = null;
            this.nupdResortInterval.ButtonIncrement.Location = new System.Drawing.Point(50, 0);
            this.nupdResortInterval.ButtonIncrement.Name = "IncrementButton";
            this.nupdResortInterval.ButtonIncrement.Size = new System.Drawing.Size(17, 23);
            this.nupdResortInterval.ButtonIncrement.TabIndex = 1;
            this.nupdResortInterval.ContentMargin.Bottom = 0;
            this.nupdResortInterval.ContentMargin.Left = 0;
            this.nupdResortInterval.ContentMargin.Right = 0;
            this.nupdResortInterval.ContentMargin.Top = 0;
            this.nupdResortInterval.DecimalPlaces = 0;
            this.nupdResortInterval.DefaultValue = 0D;
            this.nupdResortInterval.DefaultWidth = 50;
            this.nupdResortInterval.DrawAtopGlass = true;
            this.nupdResortInterval.DrawFocusRectangle = false;
            this.nupdResortInterval.EditClipRectangle = new System.Drawing.Rectangle(1, 1, 48, 21);
            this.nupdResortInterval.ExecuteDefaultAction = true;
            this.nupdResortInterval.GlassInfo.Alignment = Nevron.GraphicsCore.EContentAlignment.MiddleCenter;
            this.nupdResortInterval.GlassInfo.FadeElementIndex = ((short)(2));
            this.nupdResortInterval.GlassInfo.GlassRoundingMode = Nevron.GraphicsCore.EGlassRoundingMode.Full;
            this.nupdResortInterval.GlassInfo.GlassStyle = Nevron.UI.WinForm.Controls.EGlassStyle.Inherit;
            this.nupdResortInterval.GlassInfo.ImageDrawMode = Nevron.UI.WinForm.Controls.EImageDrawMode.Size;
            this.nupdResortInterval.GlassInfo.ImageMargin.Bottom = 0;
            this.nupdResortInterval.GlassInfo.ImageMargin.Left = 0;
            this.nupdResortInterval.GlassInfo.ImageMargin.Right = 0;
            this.nupdResortInterval.GlassInfo.ImageMargin.Top = 0;
            this.nupdResortInterval.GlassOpacity = 200;
            this.nupdResortInterval.Increment = 1M;
            this.nupdResortInterval.Location = new System.Drawing.Point(6, 32);
            this.nupdResortInterval.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.nupdResortInterval.MaximumSize = new System.Drawing.Size(1660, 23);
            this.nupdResortInterval.MinimumSize = new System.Drawing.Size(67, 23);
            this.nupdResortInterval.Name = "nupdoMaxErrors";
            this.nupdResortInterval.Raised = false;
            this.nupdResortInterval.Size = new System.Drawing.Size(67, 23);
            this.nupdResortInterval.TabIndex = 0;
            this.nupdResortInterval.Text = "nNumericUpDown1";
            this.nupdResortInterval.ThreeState = true;
            this.nupdResortInterval.Value = 0M;
            this.nupdResortInterval.ValueUnit = "";
            // 
            // btnApply
            // 
            this.btnApply.Location = new System.Drawing.Point(79, 32);
            this.btnApply.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(118, 22);
            this.btnApply.TabIndex = 1;
            this.btnApply.Text = "Fix";
            // 
            // lblResortInterval
            // 
            this.lblResortInterval.AutoSize = true;
            this.lblResortInterval.Location = new System.Drawing.Point(3, 10);
            this.lblResortInterval.Name = "lblResortInterval";
            this.lblResortInterval.Size = new System.Drawing.Size(114, 15);
            this.lblResortInterval.TabIndex = 2;
            this.lblResortInterval.Text = "Resort Interval in Sec:";
            // 
            // CtlResortInterval
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblResortInterval);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.nupdResortInterval);
            this.Name = "CtlResortInterval";
            this.Size = new System.Drawing.Size(199, 61);
            ((System.ComponentModel.ISupportInitialize)(this.nupdResortInterval)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion Designer generated code
    }
}
