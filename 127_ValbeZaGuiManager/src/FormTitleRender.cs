/*
 * Keeps the title-bar and control-box layout state for one owner Form and answers geometry
 * questions about it. The constructor stores the form, sets every geometry rectangle to
 * Rectangle.Empty, fixes the sizes and the button point pairs, and leaves all brushes and pens
 * null. It then hooks the owner's HandleCreated event. GetWindowBounds turns the form's size and
 * client offset into a RECT, and HitTestControlBox decides whether a point in the title rectangle
 * lands on a caption button. Many size and visibility properties return fixed values, so
 * ControlBoxHeight adds nothing in GetWindowBounds.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ValbeZa.Helper.Unmanaged;

namespace ValbeZa.GuiManager
{
    /// <summary>
    /// Renders custom title bar for form and willable to change the border style
    /// </summary>
    internal class FormTitleRender : IDisposable
    {

        #region Variables

        /// <summary>
        /// Indicate the FormTitleRender instance has been disposed yet or not
        /// </summary>
        private bool _disposed;
        /// <summary>
        /// The owner form of this FormTitleRender instance
        /// </summary>
        private readonly Form _ownerForm;

        #region Windows.Forms.Form Region

        /// <summary>
        /// Win32 hit-test code HTCLIENT (1), which marks a point as lying in the client area;
        /// static, so every instance shares it.
        /// </summary>
        private static readonly IntPtr _HTCLIENT = new IntPtr(1);
        /// <summary>
        /// Holds the same value as _HTCLIENT, so the default hit-test answer is also the client
        /// area.
        /// </summary>
        private static readonly IntPtr _HTCLIENTDEFAULT = _HTCLIENT;
        /// <summary>
        /// Indicate the form is maximized or not
        /// </summary>
        private bool _maximized;
        /// <summary>
        /// Set to 30 in the constructor; unlike _closeButtonWidth (46) it is not readonly, so it
        /// can change after construction.
        /// </summary>
        private int _controlBoxButtonWidth;
        private Rectangle _closeButtonRect;
        private Rectangle _minimizeButtonRect;
        private Rectangle _maximizeButtonRect;
        private Rectangle _restoreButtonRect;
        /// <summary>
        /// Point pairs set in the constructor, one pair per caption button; in each pair the first
        /// point has the smaller coordinates, e.g. close (3,3) and (7,7), maximize (4,4) and
        /// (12,12).
        /// </summary>
        private Tuple<Point, Point> _closeB_gs;
        private Tuple<Point, Point> _restoreB_gs;
        private Tuple<Point, Point> _minimizeB_gs;
        private Tuple<Point, Point> _maximizeB_gs;
        private Rectangle _closeButtonShrinkRect;
        private Rectangle _titleRect;
        private SolidBrush _textSolidBrush;
        private Pen _closeButtonBorderPen;
        private Pen _buttonBorderPen;
        /// <summary>
        /// Readonly sizes can be assigned only in the constructor: title 31, close button 46, icon
        /// 15, button image 16, sheet 0.
        /// </summary>
        private readonly int _titleHeight;
        private readonly int _closeButtonWidth;
        private bool _hasControlBox;
        private Rectangle _filletLT;
        private Rectangle _filletRT;
        private Rectangle _filletLB;
        private Rectangle _filletRB;
        private Rectangle _topRect;
        private Rectangle _bottomRect;
        private CaptionButtonState _maximizeStatus;
        private SolidBrush _buttonBorderBrush;
        private SolidBrush _titleBrush;
        private readonly int _iconWidth;
        private readonly int _sheetHeight;
        private Rectangle _iconRect;
        private Rectangle _textRect;
        private SolidBrush _borderBrush;
        private readonly int _buttonImageSize;
        private bool _hoverCloseButton;

        #endregion

        #endregion

        #region Windows.Forms Region

        /// <summary>
        /// BorderWidth, CaptionHeight and IsActive return constants (0, 0, true) whatever state the
        /// owner form is in.
        /// </summary>
        private int BorderWidth
        {
            get { return 0; }
        }
        private int CaptionHeight
        {
            get { return 0; }
        }
        private bool IsActive
        {
            get { return true; }
        }

        /// <summary>
        /// Reads always give true and the setter keeps nothing, so the constructor's assignment
        /// changes nothing; HitTestControlBox reads the owner Form's own MinimizeBox instead.
        /// </summary>
        internal bool MinimizeBox
        {
            get { return true; }
            set { }
        }
        /// <summary>
        /// Works like MinimizeBox: a fixed true and an ignored setter; hit testing reads the owner
        /// Form's MaximizeBox.
        /// </summary>
        internal bool MaximizeBox
        {
            get { return true; }
            set { }
        }

        private bool ShowMinimizeButton
        {
            get { return true; }
        }
        private bool ShowMaximizeButton
        {
            get { return true; }
        }

        #endregion

        #region Border Region

        /// <summary>
        /// Whether draw the form border or not when rendering the outline of form
        /// </summary>
        public bool ShowBorder
        {
            get { return true; }
            set { }
        }

        private bool ShowCloseButton
        {
            get { return true; }
        }

        #endregion

        #region ControlBox

        internal int ControlBoxWidth
        {
            get { return 0; }
        }
        /// <summary>
        /// GetWindowBounds reads this; because it returns 0, the RECT's Top and Bottom get no extra
        /// offset.
        /// </summary>
        internal int ControlBoxHeight
        {
            get { return 0; }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// Owner must not be null, because the HandleCreated subscription at the end dereferences
        /// it and would throw NullReferenceException; the instance keeps the form reference for its
        /// whole life.
        /// </summary>
        internal FormTitleRender(Form owner)
        {
            _ownerForm = owner;

            #region Initialization

            MinimizeBox = true;
            MaximizeBox = true;

            #region Color Table Initialization

            // All geometry starts empty, and an empty rectangle contains no point, so
            // HitTestControlBox reports false for every point while _titleRect is empty.
            _titleRect = Rectangle.Empty;
            _closeButtonRect = Rectangle.Empty;
            _closeButtonShrinkRect = Rectangle.Empty;
            _topRect = Rectangle.Empty;
            _bottomRect = Rectangle.Empty;

            _filletLT = Rectangle.Empty;
            _filletRT = Rectangle.Empty;
            _filletLB = Rectangle.Empty;
            _filletRB = Rectangle.Empty;

            _maximizeStatus = CaptionButtonState.None;

            #endregion

            #region Sizes

            _titleHeight = 31;
            _closeButtonWidth = 46;
            _controlBoxButtonWidth = 30;
            _iconWidth = 15;
            _sheetHeight = 0;
            _buttonImageSize = 16;

            #endregion

            #region Control box button path points

            _closeB_gs = new Tuple<Point, Point>(new Point(3, 3), new Point(7, 7));
            _restoreB_gs = new Tuple<Point, Point>(new Point(4, 6), new Point(11, 13));
            _minimizeB_gs = new Tuple<Point, Point>(new Point(4, 11), new Point(11, 13));
            _maximizeB_gs = new Tuple<Point, Point>(new Point(4, 4), new Point(12, 12));

            InitializeImagePaths();

            #endregion

            #region SolidBrush and pen initialization (return null for default)

            // Null marks "use the default"; GetButtonBrush likewise returns null, so painting code
            // has to accept null brushes.
            _textSolidBrush = null;
            _buttonBorderBrush = null;
            _titleBrush = null;
            _borderBrush = null;

            _closeButtonBorderPen = null;
            _buttonBorderPen = null;

            #endregion

            #endregion

            AttachEventHandlers();

            // HandleCreated fires each time the owner's window handle is created, including
            // re-creation, so OnOwnerLayoutChanged can run more than once; it is attached after
            // AttachEventHandlers.
            _ownerForm.HandleCreated += OnOwnerLayoutChanged;

        }

        #endregion

        #region Methods

        #region Initialization

        private void InitializeImagePaths()
        {
        }

        private void AttachEventHandlers()
        {
        }

        #endregion

        #region Private

        private void OnOwnerLayoutChanged(object a, EventArgs b)
        {
        }

        private void CalculateLayout()
        {
        }

        private void OnOwnerTextChanged(object a, EventArgs b)
        {
        }

        private void OnWindowPosChanging(ref Message a)
        {
        }

        private void PaintNonClientArea()
        {
        }

        private void PaintBorders()
        {
        }

        private void PaintFrame()
        {
        }

        private void PaintCloseButton()
        {
        }

        private void PaintControlButtons()
        {
        }

        /// <summary>
        /// Fills a RECT with the whole window's bounds in the owner's client coordinates;
        /// RectangleToClient(Rectangle.Empty) converts the screen origin, which gives the client
        /// area's screen position negated. Example: client origin at screen (100,50), form 800x600,
        /// ControlBoxHeight 0: b is (-100,-50), so Left -100, Right 700, Top -50, Bottom 550.
        /// </summary>
        private void GetWindowBounds(ref RECT a)
        {
            Rectangle b = _ownerForm.RectangleToClient(Rectangle.Empty);

            a.Left = b.Left;
            a.Right = _ownerForm.Width + b.Left;
            // Top moves up and Bottom moves down by ControlBoxHeight, so the rectangle's height is
            // the form height plus twice that value.
            a.Top = b.Top - (ControlBoxHeight);
            a.Bottom = ControlBoxHeight + _ownerForm.Height + b.Top;
        }

        private void HandleMoveMessage(ref Message a)
        {
        }

        private void PaintTitle(Graphics g)
        {
        }

        private void PaintBottomBorder(Graphics g)
        {
        }

        private void PaintTopEdge(Graphics g)
        {
        }

        private void PaintBottomEdge(Graphics g)
        {
        }

        private void PaintIcon(Graphics g, SolidBrush brush)
        {
        }

        private void UpdateButtonStates()
        {
        }

        private void ResetButtonStates()
        {
        }

        private void PaintCaptionBackground(Graphics g, SolidBrush backBrush, SolidBrush textBrush)
        {
        }

        private void PaintToolWindowCaption(Graphics g, SolidBrush brush)
        {
        }

        private void PaintActiveCaption(Graphics g, SolidBrush backBrush, SolidBrush textBrush)
        {
        }

        private void PaintInactiveCaption(Graphics g, SolidBrush backBrush, SolidBrush textBrush)
        {
        }

        private void DrawCaptionText()
        {
        }

        private void PaintButton(Graphics g, CaptionButtonState state, Rectangle buttonRect,
            Rectangle shrinkRect, Bitmap image, SolidBrush backBrush, SolidBrush borderBrush)
        {
        }

        private SolidBrush GetButtonBrush(CaptionButtonState a, SolidBrush b, SolidBrush c)
        {
            return null;
        }

        private void UpdateMaximizeImage()
        {
        }

        private void InvalidateButtons()
        {
        }

        /// <summary>
        /// Sets b to true only when a lies inside _titleRect and the next test passes; outside the
        /// title it is always false. Because &amp;&amp; binds tighter than ||, the test reads
        /// (minimize rect and owner.MinimizeBox) or (maximize rect and owner.MaximizeBox) or close
        /// rect or owner.HelpButton.
        /// </summary>
        private void HitTestControlBox(Point a, out bool b)
        {
            if (_titleRect.Contains(a))
            {
                // owner.HelpButton stands alone, so when it is true any point inside _titleRect
                // yields true; a title point outside all button rects gives false only while
                // HelpButton is false.
                b = _minimizeButtonRect.Contains(a) && _ownerForm.MinimizeBox
                    || _maximizeButtonRect.Contains(a) && _ownerForm.MaximizeBox
                    || _closeButtonRect.Contains(a) ||
                    _ownerForm.HelpButton;
            }
            else b = false;
        }

        private bool CanRender()
        {
            return true;
        }

        private void OnMouseMoveAt(Point a)
        {
        }

        private bool IsInCaption(Point a)
        {
            return true;
        }

        /// <summary>
        /// Invalidates non-client region of this form instance
        /// </summary>
        private void InvalidateNonClientRegion()
        {
        }

        #endregion

        #region Button Methods

        internal bool WndProc(ref Message message)
        {
            return true;
        }

        #endregion

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Dispose this <see cref="FormTitleRender"/> instance.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion

        /// <summary>
        /// A caption button's visual state; _maximizeStatus holds one, and PaintButton and
        /// GetButtonBrush take one.
        /// </summary>
        private enum CaptionButtonState
        {
            /// <summary>
            /// None is the first member (0), so default(CaptionButtonState) is None.
            /// </summary>
            None,
            Hover,
            Down,
            Border
        }
    }
}
