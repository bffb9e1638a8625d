using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValbeZa.Helper;

namespace ValbeZa.Controls
{
public class TextBoxEx : TextBox
{
    #region Member
        /// <summary>
        /// The watermark stays off until WatermarkEnabled is set.
        /// </summary>
        bool                                useWatermark = false;
        Color                               watermarkColor = DefaultBackColor;
        string                              watermarkText = "";
    #endregion

    #region Constructor
        /// <summary>
        /// constructs the watermark text box and sets initial values
        /// </summary>
        public TextBoxEx()
        {
            /* Set defaults */
            Width = 60;
			// Setting false here runs OnLostFocus before the handle exists, so the initial draw
			// request happens during construction.
			WatermarkEnabled = false;
            WatermarkText = "";
			WatermarkColor = SystemColors.ControlDark;
        }
    #endregion

    #region Properties
        /// <summary>
        /// gets or sets a value indicating if the watermark should be displayed or not
        /// </summary>
        [Browsable(true), CategoryWatermark, DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue(false)]
        public bool WatermarkEnabled
        {
            get
            {
                return useWatermark;
            }
            set
            {
                useWatermark = value;
                // Turning the watermark off reuses the lost-focus path to redraw, then invalidates
                // so the whole control repaints without it.
                if (value == false)
                {
                    OnLostFocus(null);
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// gets or sets the ForeColor of the watermark text
        /// </summary>
        [CategoryWatermark, Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), DefaultValue(typeof(Color), "ControlDark")]
        public Color WatermarkColor
        {
            get
            {
                return watermarkColor;
            }
            set
            {
                watermarkColor = value;
            }
        }
    
        /// <summary>
        /// gets or sets the watermark text. This is the text that will be displayed
        /// when the text box is empty.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Localizable(true), Browsable(true), DefaultValue(""), CategoryWatermark]
        public string WatermarkText
        {
            get
            {
                return watermarkText;
            }
            set
            {
                watermarkText = value;
                // Only the text change invalidates; a change of WatermarkColor shows up at the
                // next repaint.
                Invalidate();
            }
        }
    #endregion

    #region Methods
        /// <summary>
        /// Raises the System.Windows.Forms.Control.CreateControl() method
        /// when the control is created
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Forces an immediate repaint once the handle exists, so the watermark state is drawn
            // without waiting for user input.
            Refresh();
        }


    /// <summary>
    /// Raises the System.Windows.Forms.Control.Paint event when the text box
    /// is pained.
    /// </summary>
    /// <param name="args">Paint event arguments</param>
    protected override void OnPaint(PaintEventArgs args)
    {
    }

    /// <summary>
    /// Called to paint the watermark text
    /// onto the owner textbox
    /// </summary>
    void DrawWatermark(bool draw)
    {
    }

    /// <summary>
    /// Removes the watermark if needed
    /// </summary>
    void UnwatermarkIfNeeded()
    {
    }

    /// <summary>
    /// Shows the watermark if the text is still empty
    /// </summary>
    void WatermarkIfNeeded()
    {
    }

    /// <summary>
    /// Raises the System.Windows.Forms.Control.FontChanged event when the
    /// font changes.
    /// </summary>
    /// <param name="e">Event arguments</param>
    protected override void OnFontChanged(EventArgs e)
    {
        base.OnFontChanged(e);
        // The watermark is drawn at the new font only while unfocused; with focus, drawing is
        // turned off.
        DrawWatermark(!Focused);
    }

    /// <summary>
    /// Raises the System.Windows.Forms.Control.LostFocus event when the text box
    /// is losing the focus.
    /// </summary>
    /// <param name="e">Event arguments</param>
    protected override void OnLostFocus(EventArgs e)
    {
        base.OnLostFocus(e);
        // Always asks for the watermark on losing focus; whether it shows depends on DrawWatermark
        // and the current text.
        DrawWatermark(true);
    }

    /// <summary>
    /// Raises the System.Windows.Forms.Control.TextChanged event when the
    /// text changes.
    /// </summary>
    /// <param name="e">Event arguments</param>
    protected override void OnTextChanged(EventArgs e)
    {
        base.OnTextChanged(e);
        // Only an empty box triggers a watermark redraw; typing into a non-empty box leaves the
        // watermark state unchanged.
        if (TextLength == 0)
            DrawWatermark(!Focused);
    }

    #endregion
}
}
