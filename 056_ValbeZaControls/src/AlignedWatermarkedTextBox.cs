/*
 * Wraps one SingleLineWatermarkedTextBox, named edit, in a user control and forwards most
 * properties and events to it. Callers set text, font, watermark and read-only state through the
 * wrapper, but the state lives in edit. Layout is done by vpad_update, which places and sizes edit
 * in the client area. It runs on load, on each resize of the wrapper, each time edit changes size,
 * and twice per text change of edit. InitializeComponent must create edit before any forwarding
 * member is used.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using ValbeZa.Helper.Text;
using ValbeZa.Plugins;
using ValbeZa.Helper;

namespace ValbeZa.Controls
{
    /// <summary>
    /// Text box control with text vertical alignment capability
    /// Use DrawBorder property to turn off border drawing.
    /// Use this control instead of using supplied regular winforms text boxes
    /// </summary>
    public class AlignedWatermarkedTextBox : UserControl
    {
        /// <summary>
        /// Read by VerticalAlignment and by vpad_update; the VerticalAlignment setter leaves it
        /// unchanged.
        /// </summary>
        private StringVerticalAlignment _verticalAlignment;

        /// <summary>
        /// Gets or sets the text vertical alignment.  Default is vertically centered
        /// </summary>
        /// <value>The text vertical alignment.</value>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public StringVerticalAlignment VerticalAlignment { get { return _verticalAlignment; } set { } }
        
        /// <summary>
        /// Backing field for DrawBorder; vpad_update looks at the wrapper's own BorderStyle, not at
        /// this flag.
        /// </summary>
        private bool _drawBorder;

        /// <summary>
        /// No shown code assigns it, so Dispose skips it while it is null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Inner text box that holds the text; each forwarding member below reads or writes it.
        /// </summary>
        private SingleLineWatermarkedTextBox edit;

        /// <summary>
        /// Gets or sets a value indicating whether [draw border].
        /// </summary>
        /// <value><c>true</c> if [draw border]; otherwise, <c>false</c>.</value>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool DrawBorder { get { return _drawBorder; } set { _drawBorder = value; edit.BorderStyle = _drawBorder ? BorderStyle.FixedSingle : BorderStyle.None; Invalidate(); } }

        /// <summary>
        /// Invalidates the wrapper as well, so its own border is repainted with the new watermark.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Localizable(true)]
        public string WatermarkText { get { return edit.WatermarkText; } set { edit.WatermarkText = value; Invalidate(); } }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool WatermarkEnabled { get { return edit.WatermarkEnabled; } set { edit.WatermarkEnabled = value; Invalidate(); } }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ReadOnly { get { return edit.ReadOnly; } set { edit.ReadOnly = value; } }

        /// <summary>
        /// Reads edit.Multiline, which always returns true for this inner type, so vpad_update
        /// always takes its multiline path.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool Multiline { get { return edit.Multiline; } set { edit.Multiline = value; if (!value) VerticalAlignment = StringVerticalAlignment.Center; } }

        /// <summary>
        /// Setting invalidates only edit, not the wrapper.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Localizable(true)]
        public override string Text { get { return edit.Text; } set { edit.Text = value; edit.Invalidate(); } }

        /// <summary>
        /// Reports the focus of edit, since that is the control that receives input.
        /// </summary>
        public override bool Focused { get { return edit.Focused; } }

        public bool WordWrap { get { return edit.WordWrap; } set { edit.WordWrap = value; } }

        /// <summary>
        /// Hides UserControl.Font; a new font reaches edit's OnFontChanged, which turns its
        /// watermark flag off.
        /// </summary>
        [Browsable(true)]
        public new Font Font { get { return edit.Font; } set { edit.Font = value; } }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public new HorizontalAlignment TextAlign { get { return edit.TextAlign; } set { edit.TextAlign = value; } }

        public char PasswordChar { get { return edit.PasswordChar; } set { edit.PasswordChar = value; } }
        
        [Browsable(false)]
        public int TextLength { get { return edit.TextLength; } }

        /// <summary>
        /// Forwards edit.Selection, which always returns null.
        /// </summary>
        public TextSelection Selection { get { return edit.Selection; } }

        /// <summary>
        /// Handlers are attached to edit itself, so the sender they receive is edit, not this
        /// wrapper.
        /// </summary>
        [Browsable(true)]
        public new event EventHandler TextChanged { add { edit.TextChanged += value; } remove { edit.TextChanged -= value; } }
        [Browsable(true)]
        public new event EventHandler LostFocus { add { edit.LostFocus += value; } remove { edit.LostFocus -= value; } }
        [Browsable(true)]
        public new event KeyEventHandler KeyDown { add { edit.KeyDown += value; } remove { edit.KeyDown -= value; } }
        [Browsable(true)]
        public new event MouseEventHandler Scroll { add { edit.Scroll += value; } remove { edit.Scroll -= value; } }
        [Browsable(true)]
        public event EventHandler<SelectionEventArgs> SelectionChanged { add { edit.SelectionChanged += value; } remove { edit.SelectionChanged -= value; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="AlignedWatermarkedTextBox"/> class.
        /// </summary>
        public AlignedWatermarkedTextBox()
        {
            InitializeComponent();

            // Handlers run in the order they are added, so one text change lays edit out here and
            // again in edit_TextChanged. OnTextChanged raises the base TextChanged, which is
            // separate from the new TextChanged declared above.
            edit.TextChanged += (a, b) => { vpad_update(); OnTextChanged(b); };
            edit.TextChanged += edit_TextChanged;
            // These re-raise edit's events through the base UserControl events, which the new
            // events above hide.
            edit.LostFocus += (a, b) => OnLostFocus(b);
            edit.KeyDown += (a, b) => OnKeyDown(b);
        }

        /// <summary>
        /// The event args are passed on, but vpad_update does not read them.
        /// </summary>
        private void edit_TextChanged(object sender, EventArgs e)
        {
            vpad_update(e);
        }

        /// <summary>
        /// edit is stretched to full width before the first layout; vpad_update then sets Left and
        /// Width by BorderStyle.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            edit.Width = Width;
            edit.Left = 0;
            vpad_update();
            base.OnLoad(e);
        }

        /// <summary>
        /// vpad_update can change edit's size, which raises this handler again. The loop stops once
        /// a pass leaves the size unchanged.
        /// </summary>
        private void edit_SizeChanged(object sender, EventArgs e)
        {
            edit.Width = Width;
            edit.Left = 0;
            vpad_update();

            // A hidden wrapper is not invalidated.
            if (!Visible)
                return;

            Invalidate();
        }

        private void InitEdit()
        {

        }

        private void TerminateEdit()
        {

        }

        /// <summary>
        /// After base painting, a solid border is drawn over the whole client rectangle, passing
        /// Color.Empty as the color.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, Color.Empty, ButtonBorderStyle.Solid);
        }


        protected override void OnResize(EventArgs e)
        {
            // Alignment is recomputed on every resize. It runs before
            // base.OnResize raises Resize to listeners.
            vpad_update();

            base.OnResize(e);
        }

        private void edit_PreviewKeyDown(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// In the Center branch the pad is the client height, and edit is moved to the middle.
        /// Example: client 40, edit 20 gives (40-20)*0.5 = 10, and 10+20 fits, so the height is
        /// kept. Client 15, edit 20 gives -2.5, cast to -2 and clamped to 0, and the height is cut
        /// to 15. The other branch centers with integer division, which can go negative.
        /// </summary>
        void vpad_update(EventArgs e = null)
        {
            // Any exception during layout is swallowed, and the show/hide step below still runs.
            try
            {
                if (VerticalAlignment == StringVerticalAlignment.Center)
                {
                    int editHeight = edit.Height;
                    if (editHeight <= 0)
                        return;
                    // Only used when Multiline is false.
                    int fixed_height = -1;
                    if (!Multiline && (fixed_height == -1 || fixed_height < editHeight))
                        fixed_height = editHeight;
                    // A multiline edit is centered within the whole client height. Otherwise the
                    // pad is the client height, but never less than the edit's own height.
                    int padHeight = Multiline ? ClientSize.Height : Math.Max(ClientSize.Height, fixed_height);

                    double alignment = VerticalAlignment == StringVerticalAlignment.Bottom ? 1 : 0.5d;
                    int editTop = (int)((padHeight - editHeight) * alignment);
                    edit.Top = Math.Max(0, editTop);
                    if (edit.Top == 0)
                    {
                        edit.Height = Math.Min(ClientSize.Height, edit.Height);
                    }
                    else if (edit.Top + edit.Height > ClientSize.Height)
                    {
                        edit.Height = ClientSize.Height - edit.Top;
                    }
                }
                else
                    edit.Top = (ClientSize.Height - edit.Height) / 2;



                // This is the wrapper's own BorderStyle. FixedSingle insets edit one pixel on the
                // left and top and takes two pixels off the width.
                if (BorderStyle == BorderStyle.FixedSingle)
                {
                    edit.Top = Math.Max(1, edit.Top);
                    edit.Left = 1;
                    edit.Width = ClientSize.Width - 2;
                }
                else
                {
                    edit.Left = 0;
                    edit.Width = ClientSize.Width;
                }
            }
            catch
            {
            }

            // Once layout leaves edit with no width or height, it is hidden; it is shown again as
            // soon as both are positive.
            if (edit.Width <= 0 || edit.Height <= 0)
            {
                edit.Hide();
            }
            else
            {
                edit.Show();
            }
        }

        /// <summary>
        /// components stays null, so only base.Dispose runs, and it disposes edit as a child
        /// control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates edit borderless at the same 150x20 as the wrapper and wires its SizeChanged and
        /// PreviewKeyDown handlers. It then adds edit as the only child, with layout suspended
        /// while this is built.
        /// </summary>
        private void InitializeComponent()
        {
            this.edit = new SingleLineWatermarkedTextBox();
            this.SuspendLayout();
            // 
            // edit
            // 
            this.edit.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.edit.Location = new System.Drawing.Point(0, 0);
            this.edit.Name = "edit";
            this.edit.Size = new System.Drawing.Size(150, 20);
            this.edit.TabIndex = 0;
            this.edit.SizeChanged += new System.EventHandler(this.edit_SizeChanged);
            this.edit.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.edit_PreviewKeyDown);
            // 
            // AlignedWatermarkedTextBox
            // 
            this.Controls.Add(this.edit);
            this.Name = "AlignedWatermarkedTextBox";
            this.Size = new System.Drawing.Size(150, 20);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
