/*
 * Provides a color picker whose state is a single ARGB color, `m_ColorFromH`. The R, G and B
 * boxes, the channel panels, the hex code and the alpha scroll bar are all derived from that
 * color. Setting `Color` stores the value, then refreshes the scroll bar, bands and text in that
 * order, and raises `ColorChanged`. Edits in the boxes or on the scroll bar write back into
 * `m_ColorFromH` and raise the same event. `m_bUpdatingText` keeps the refresh of the boxes from
 * being read back as a user edit.
 */
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ValbeZa.Controls
{
    /// <summary>
    /// Represents a Nevron Winforms RGB visual element for setting color. 
    /// </summary>
    public class CtlColor : ValbeZa.Plugins.AlroniaBaseUserControl
    {
		#region Fields
		/// <summary>
		/// Key under which `ColorChanged` handlers are kept in the component's `Events` list.
		/// </summary>
		static readonly object ColorChangedKey = new object();
        /// <summary>
        /// Holds the current color including alpha; every display is derived from it.
        /// </summary>
        Color m_ColorFromH;
        Color m_PreviousColor;
        int m_PreviousAMaxValue;
        int m_PreviousAMinValue = 0;
        /// <summary>
        /// While set, `UpdateBands` leaves the panels unchanged; text and alpha still update.
        /// </summary>
        bool m_bLockUpdate;
        bool m_bAlphaEditAllowed = true;
        /// <summary>
        /// True only while `UpdateText` fills the boxes, so `ChangeColorComponent` ignores those
        /// changes.
        /// </summary>
        bool m_bUpdatingText;

        private System.ComponentModel.IContainer components;
        private AlroniaTabControl tabControl2;
        private Nevron.UI.WinForm.Controls.NTabPage tabTabular;
        private Nevron.UI.WinForm.Controls.NTabPage tabGraphical;
        private Nevron.UI.WinForm.Controls.NLuminanceBar luminanceBar1;
        private Nevron.UI.WinForm.Controls.NColorPool colorPool1;
        private Nevron.UI.WinForm.Controls.NColorPane colorPane1;
        private System.Windows.Forms.Label label4;
        private Nevron.UI.WinForm.Controls.NTextBox textBoxColorCode;
        private Nevron.UI.WinForm.Controls.NTextBox textBoxSaturationValue;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private Nevron.UI.WinForm.Controls.NTextBox textBoxHueValue;
        private Nevron.UI.WinForm.Controls.NColorBar colorBarSaturation;
        private Nevron.UI.WinForm.Controls.NColorBar colorBarHue;
        private Nevron.UI.WinForm.Controls.NColorBar colorBarRed;
        private Nevron.UI.WinForm.Controls.NTextBox textBoxRedValue;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panelRed;
        private System.Windows.Forms.Panel panelGreen;
        private System.Windows.Forms.Panel panelBlue;
        private System.Windows.Forms.Panel pnlAlpha;
        private System.Windows.Forms.Panel panelPreviousColor;
        private System.Windows.Forms.Panel panelCurrentColor;
        private Nevron.UI.WinForm.Controls.NGroupBox nGroupBox1;
        private Nevron.UI.WinForm.Controls.NHScrollBar nHScrollBar1;
        private System.Windows.Forms.Panel pnAlphaColor;
        #endregion

        #region Constructors and Destructors 
        /// <summary>
        /// Constructs a new instance of CtlColor.
        /// </summary>
        public CtlColor()
        {
			// initialize the component
			InitializeComponent();
		}
		#endregion

		#region Public Properties

		/// <summary>
		/// Gets/sets a boolean value indicating whether the update of the bands flag is locked.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool LockUpdate
		{
			get
			{
				return m_bLockUpdate;
			}
			set
			{
				m_bLockUpdate = value;

				// Setting either value repaints the bands, so clearing the lock shows the current
				// color at once.
				UpdateBands();
			}
		}

        /// <summary>
        /// Gets/sets the color used by this color picker.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Color Color
        {
            get
            {
                return m_ColorFromH;
            }
            set
            {
                // Assigning an equal color does nothing and raises no event.
                if (m_ColorFromH != value)
                {
                    SetColorN(value);

                    OnColorChanged();
                }
            }
        }
		#region Appearance
        /// <summary>
        /// Gets/sets a value whether the color picker has a scroll to edit alpha value.
        /// </summary>
        [Description("Gets/sets a value whether the color picker has a scroll to edit alpha value.")]
        [DefaultValue(true)]
        public virtual bool AlphaEditAllowed
        {
            get
            {
                return m_bAlphaEditAllowed;
            }
            set
            {
                m_bAlphaEditAllowed = value;
                // Shows or hides the group box holding the alpha scroll bar and preview.
                nGroupBox1.Visible = value;
            }
        }
		#endregion
		#endregion

		#region IDispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		#endregion

		#region Event Handling
    	#region Raising Events
        /// <summary>
        /// This event occurs when color value has been changed
        /// </summary>
        [Description("This event occurs when color value has been changed")]
        public event System.EventHandler ColorChanged
        {
            // Handlers are stored in the component's `Events` list under `ColorChangedKey`, not in
            // a delegate field.
            add { this.Events.AddHandler(ColorChangedKey, value); }
            remove { this.Events.RemoveHandler(ColorChangedKey, value); }
        }
    	#endregion	
		#endregion

		#region Overrides
        protected override void OnLoad(System.EventArgs e)
        {
            // The luminance bar starts fully opaque regardless of the current color's alpha.
            luminanceBar1.Alpha = 255;
            base.OnLoad(e);
        }

		#endregion Overrides

		#region Implementation

        #region Update Logic
        void SetColorN(Color clr)
        {
            m_ColorFromH = clr;
            UpdateHSBColor();
        }

        void UpdateHSBColor()
        {
            // The color is stored before the scroll bar is moved. The value-changed handler then
            // finds the alpha equal and does nothing.
            nHScrollBar1.Value = m_ColorFromH.A;
            UpdateBands();
            UpdateText();
        }

        void UpdateBands()
        {
            if (m_bLockUpdate)
                return;

            Color clr = m_ColorFromH;

            this.panelRed.BackColor = Color.FromArgb(clr.R, 0, 0);
            this.panelGreen.BackColor = Color.FromArgb(0, clr.G, 0);
            this.panelBlue.BackColor = Color.FromArgb(0, 0, clr.B);
            // The preview shows the color forced opaque, alpha 255.
            this.pnAlphaColor.BackColor = Color.FromArgb(255, clr);
        }
        #endregion
    	
        void UpdateText()
        {
            Color clr = m_ColorFromH;

            // R goes to `textBoxRedValue`, G to `textBoxSaturationValue`, B to `textBoxHueValue`.
            m_bUpdatingText = true;
            textBoxRedValue.Text = clr.R.ToString();
            textBoxSaturationValue.Text = clr.G.ToString();
            textBoxHueValue.Text = clr.B.ToString();
            m_bUpdatingText = false;

            // Each channel is written as two lowercase hex digits; R 255, G 128, B 0 gives
            // "#ff8000".
            textBoxColorCode.Text = "#" + 
                    clr.R.ToString("x2") +
                    clr.G.ToString("x2") +
                    clr.B.ToString("x2");
        }

        #region Event Handling
        private void ChangeColorComponent(object sender, EventArgs e)
        {
            int red, green, blue;
            if (m_bUpdatingText)
                return;
            // Any box that is not a whole number leaves the color unchanged. While the boxes are
            // being filled from the current color, this handler does nothing.
            if (!int.TryParse(textBoxRedValue.Text, out red) ||
                !int.TryParse(textBoxSaturationValue.Text, out green) ||
                !int.TryParse(textBoxHueValue.Text, out blue))
                return;

            // Each channel is clamped to 0..255, so 300 becomes 255 and -5 becomes 0; alpha is
            // kept from the current color.
            Color clr = Color.FromArgb(
                m_ColorFromH.A,
                Math.Min(Math.Max(red, 0), 255),
                Math.Min(Math.Max(green, 0), 255),
                Math.Min(Math.Max(blue, 0), 255));

            m_ColorFromH = clr;
            UpdateBands();

            OnColorChanged();
        }

        #endregion

        #region Color Event firing

        /// <summary>
        /// Fires the ColorChanged event
        /// </summary>
        protected virtual void OnColorChanged()
        {
            // Reads the handler from `Events`; nothing happens when none is attached.
            EventHandler handler = (EventHandler)this.Events[ColorChangedKey];
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
        #endregion

        private void OnNHScrollBar1ValueChanged(object sender, EventArgs e)
        {
            int nPos = nHScrollBar1.Value;
            if (nPos != m_ColorFromH.A)
            {
                // Clamps to the scroll bar's range, 0..255 as set in `InitializeComponent`.
                if (nPos < nHScrollBar1.MinValue)
                    nPos = nHScrollBar1.MinValue;
                else if (nPos > nHScrollBar1.MaxValue)
                    nPos = nHScrollBar1.MaxValue;

                nHScrollBar1.Value = nPos;

                // Only alpha changes; R, G and B are kept.
                m_ColorFromH = Color.FromArgb(nPos, m_ColorFromH);
                luminanceBar1.Alpha = nPos;
                // `ColorChanged` is raised before the bands and text are refreshed.
                OnColorChanged();

                UpdateBands();
                UpdateText();
            }
        }

        /// <summary>
        /// All three channel boxes share `ChangeColorComponent`; the scroll bar's 0..255 range
        /// matches alpha.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControl2 = new AlroniaTabControl();
            this.tabTabular = new Nevron.UI.WinForm.Controls.NTabPage();
            this.tabGraphical = new Nevron.UI.WinForm.Controls.NTabPage();
            this.luminanceBar1 = new Nevron.UI.WinForm.Controls.NLuminanceBar();
            this.colorPool1 = new Nevron.UI.WinForm.Controls.NColorPool();
            this.colorPane1 = new Nevron.UI.WinForm.Controls.NColorPane();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxColorCode = new Nevron.UI.WinForm.Controls.NTextBox();
            this.textBoxSaturationValue = new Nevron.UI.WinForm.Controls.NTextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxHueValue = new Nevron.UI.WinForm.Controls.NTextBox();
            this.colorBarSaturation = new Nevron.UI.WinForm.Controls.NColorBar();
            this.colorBarHue = new Nevron.UI.WinForm.Controls.NColorBar();
            this.colorBarRed = new Nevron.UI.WinForm.Controls.NColorBar();
            this.textBoxRedValue = new Nevron.UI.WinForm.Controls.NTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panelRed = new System.Windows.Forms.Panel();
            this.panelGreen = new System.Windows.Forms.Panel();
            this.panelBlue = new System.Windows.Forms.Panel();
            this.pnlAlpha = new System.Windows.Forms.Panel();
            this.panelPreviousColor = new System.Windows.Forms.Panel();
            this.panelCurrentColor = new System.Windows.Forms.Panel();
            this.nGroupBox1 = new Nevron.UI.WinForm.Controls.NGroupBox();
            this.nHScrollBar1 = new Nevron.UI.WinForm.Controls.NHScrollBar();
            this.pnAlphaColor = new System.Windows.Forms.Panel();
            this.tabControl2.SuspendLayout();
            this.tabTabular.SuspendLayout();
            this.tabGraphical.SuspendLayout();
            this.nGroupBox1.SuspendLayout();
            this.pnlAlpha.SuspendLayout();
            this.SuspendLayout();
            //
            // tabControl2
            //
            this.tabControl2.Controls.Add(this.tabTabular);
            this.tabControl2.Controls.Add(this.tabGraphical);
            this.tabControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            //
            // tabTabular
            //
            this.tabTabular.Controls.Add(this.label1);
            this.tabTabular.Controls.Add(this.textBoxRedValue);
            this.tabTabular.Controls.Add(this.colorBarRed);
            this.tabTabular.Controls.Add(this.panelRed);
            this.tabTabular.Controls.Add(this.label2);
            this.tabTabular.Controls.Add(this.textBoxSaturationValue);
            this.tabTabular.Controls.Add(this.colorBarSaturation);
            this.tabTabular.Controls.Add(this.panelGreen);
            this.tabTabular.Controls.Add(this.label3);
            this.tabTabular.Controls.Add(this.textBoxHueValue);
            this.tabTabular.Controls.Add(this.colorBarHue);
            this.tabTabular.Controls.Add(this.panelBlue);
            this.tabTabular.Controls.Add(this.label4);
            this.tabTabular.Controls.Add(this.textBoxColorCode);
            this.tabTabular.Controls.Add(this.panelPreviousColor);
            this.tabTabular.Controls.Add(this.panelCurrentColor);
            this.tabTabular.Text = "RGB";
            //
            // label1
            //
            this.label1.Location = new System.Drawing.Point(8, 12);
            this.label1.Size = new System.Drawing.Size(20, 16);
            this.label1.Text = "R:";
            //
            // textBoxRedValue
            //
            this.textBoxRedValue.Location = new System.Drawing.Point(32, 10);
            this.textBoxRedValue.Size = new System.Drawing.Size(40, 20);
            this.textBoxRedValue.TextChanged += new System.EventHandler(this.ChangeColorComponent);
            //
            // colorBarRed
            //
            this.colorBarRed.Location = new System.Drawing.Point(80, 10);
            this.colorBarRed.Size = new System.Drawing.Size(140, 20);
            //
            // panelRed
            //
            this.panelRed.Location = new System.Drawing.Point(228, 10);
            this.panelRed.Size = new System.Drawing.Size(20, 20);
            //
            // label2
            //
            this.label2.Location = new System.Drawing.Point(8, 42);
            this.label2.Size = new System.Drawing.Size(20, 16);
            this.label2.Text = "G:";
            //
            // textBoxSaturationValue
            //
            this.textBoxSaturationValue.Location = new System.Drawing.Point(32, 40);
            this.textBoxSaturationValue.Size = new System.Drawing.Size(40, 20);
            this.textBoxSaturationValue.TextChanged += new System.EventHandler(this.ChangeColorComponent);
            //
            // colorBarSaturation
            //
            this.colorBarSaturation.Location = new System.Drawing.Point(80, 40);
            this.colorBarSaturation.Size = new System.Drawing.Size(140, 20);
            //
            // panelGreen
            //
            this.panelGreen.Location = new System.Drawing.Point(228, 40);
            this.panelGreen.Size = new System.Drawing.Size(20, 20);
            //
            // label3
            //
            this.label3.Location = new System.Drawing.Point(8, 72);
            this.label3.Size = new System.Drawing.Size(20, 16);
            this.label3.Text = "B:";
            //
            // textBoxHueValue
            //
            this.textBoxHueValue.Location = new System.Drawing.Point(32, 70);
            this.textBoxHueValue.Size = new System.Drawing.Size(40, 20);
            this.textBoxHueValue.TextChanged += new System.EventHandler(this.ChangeColorComponent);
            //
            // colorBarHue
            //
            this.colorBarHue.Location = new System.Drawing.Point(80, 70);
            this.colorBarHue.Size = new System.Drawing.Size(140, 20);
            //
            // panelBlue
            //
            this.panelBlue.Location = new System.Drawing.Point(228, 70);
            this.panelBlue.Size = new System.Drawing.Size(20, 20);
            //
            // label4
            //
            this.label4.Location = new System.Drawing.Point(8, 102);
            this.label4.Size = new System.Drawing.Size(20, 16);
            this.label4.Text = "#";
            //
            // textBoxColorCode
            //
            this.textBoxColorCode.Location = new System.Drawing.Point(32, 100);
            this.textBoxColorCode.Size = new System.Drawing.Size(80, 20);
            //
            // panelPreviousColor
            //
            this.panelPreviousColor.Location = new System.Drawing.Point(128, 100);
            this.panelPreviousColor.Size = new System.Drawing.Size(56, 20);
            //
            // panelCurrentColor
            //
            this.panelCurrentColor.Location = new System.Drawing.Point(192, 100);
            this.panelCurrentColor.Size = new System.Drawing.Size(56, 20);
            //
            // tabGraphical
            //
            this.tabGraphical.Controls.Add(this.colorPane1);
            this.tabGraphical.Controls.Add(this.luminanceBar1);
            this.tabGraphical.Controls.Add(this.colorPool1);
            this.tabGraphical.Text = "Palette";
            //
            // colorPane1
            //
            this.colorPane1.Location = new System.Drawing.Point(8, 8);
            this.colorPane1.Size = new System.Drawing.Size(200, 120);
            //
            // luminanceBar1
            //
            this.luminanceBar1.Location = new System.Drawing.Point(216, 8);
            this.luminanceBar1.Size = new System.Drawing.Size(20, 120);
            //
            // colorPool1
            //
            this.colorPool1.Location = new System.Drawing.Point(8, 136);
            this.colorPool1.Size = new System.Drawing.Size(228, 20);
            //
            // nGroupBox1
            //
            this.nGroupBox1.Controls.Add(this.nHScrollBar1);
            this.nGroupBox1.Controls.Add(this.pnlAlpha);
            this.nGroupBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.nGroupBox1.Height = 52;
            this.nGroupBox1.Text = "Alpha";
            //
            // nHScrollBar1
            //
            this.nHScrollBar1.Location = new System.Drawing.Point(8, 22);
            this.nHScrollBar1.Size = new System.Drawing.Size(180, 17);
            this.nHScrollBar1.MinValue = 0;
            this.nHScrollBar1.MaxValue = 255;
            this.nHScrollBar1.ValueChanged += new System.EventHandler(this.OnNHScrollBar1ValueChanged);
            //
            // pnlAlpha
            //
            this.pnlAlpha.Controls.Add(this.pnAlphaColor);
            this.pnlAlpha.Location = new System.Drawing.Point(196, 18);
            this.pnlAlpha.Padding = new System.Windows.Forms.Padding(2);
            this.pnlAlpha.Size = new System.Drawing.Size(44, 24);
            //
            // pnAlphaColor
            //
            this.pnAlphaColor.Dock = System.Windows.Forms.DockStyle.Fill;
            //
            // CtlColor
            //
            this.Controls.Add(this.tabControl2);
            this.Controls.Add(this.nGroupBox1);
            this.Size = new System.Drawing.Size(264, 240);
            this.pnlAlpha.ResumeLayout(false);
            this.nGroupBox1.ResumeLayout(false);
            this.tabGraphical.ResumeLayout(false);
            this.tabTabular.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion Implementation
    }
}
