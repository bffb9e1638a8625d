/*
 * Draws a custom title strip, border and minimize/maximize/close buttons for a WinForms form. It
 * hooks the owner's Paint, TextChanged, MouseWheel, Resize and SizeChanged events and handles the
 * non-client Windows messages passed to WndProc. Hit testing maps the cursor to HTCLOSE,
 * HTMINBUTTON or HTMAXBUTTON over fixed button rectangles; a button press records a MouseDown
 * state, and the button-up applies the matching window-state change or closes the form.
 * controlBoxState and wasControlBoxClicked carry hover and press state between the message
 * handlers and every repaint. The title strip is rendered once into borderBitmap at construction
 * and drawn on each non-client repaint, while WM_SIZE handling clamps the size and resets the
 * window region.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using static ValbeZa.UserInterface.Common.GdiValueProvider;
using static ValbeZa.UserInterface.Common.UnmanagedGdiProvider;
using static ValbeZa.GuiManager.FormTitleRender.MessageType;

namespace ValbeZa.GuiManager.FormTitleRender
{
    #region FormTitleRenderer

    /// <summary>
    /// Responsible for drawing the Charting Tool form's customized gripper, border, title bar, and buttons.
    /// </summary>
    internal partial class FormTitleRenderer : IFormTitleRenderer, IDisposable
    {
        #region Private Declarations

        /// <summary>
        /// Set once a control-box button gets a left press. While it is true, hover repaints are
        /// skipped, the active caption brush is chosen, and the Paint handler stops drawing the
        /// maximize slot.
        /// </summary>
        private bool wasControlBoxClicked = false;

        private readonly Form owner;
        private readonly BorderSizeCalculator borderSizeCalculator;
        private readonly FormResizeValidator formResizeValidator;
        private readonly Bitmap borderBitmap;

        /// <summary>
        /// IntPtr 1, used as the result of messages handled here.
        /// </summary>
        private static readonly IntPtr TRUE = new IntPtr(1);
        private static readonly IntPtr FALSE = TRUE;

        /// <summary>
        /// Set on activation, show and non-client mouse leave; until then GetBorderBrush returns
        /// the string brush rather than the background brush.
        /// </summary>
        private bool formHasBeenDrawnOnce = false;
        /// <summary>
        /// Caption height taken from the settings at construction; button bitmaps, hit boxes and
        /// the border bitmap are all sized from it.
        /// </summary>
        private readonly int controlBoxHeight;
        private readonly Bitmap closeButtonNormal, maximizeButtonNormal, minimizeButtonNormal;
        private readonly Font titleFont;
        /// <summary>
        /// Normal, Mouse (hovered) or MouseDown; the button draw methods read it to choose which
        /// backdrop brush, if any, goes under the button image.
        /// </summary>
        private ControlBoxState controlBoxState;
        private SolidBrush borderSolidBrush;
        private Pen gripPen;
        private Pen formBorderPen;
        private SolidBrush captionColorActive;
        private SolidBrush captionColorInactive;
        private SolidBrush windowColor;
        /// <summary>
        /// Last known window state. Resize and SizeChanged compare against it to decide whether to
        /// raise WindowsStateChanged.
        /// </summary>
        private FormWindowState currentFormState;
        private readonly FormSettingProvider formSettingProvider;
        private bool isControlsBoxEnabled = false;
        /// <summary>
        /// Backing delegate for WindowsStateChanged, combined and removed by hand in the event
        /// accessors.
        /// </summary>
        private EventHandler<FormWindowState> windowsStateChanged;

        #endregion Private Declarations

        #region Internal Declarations

        public FormSettingProvider Setting => formSettingProvider;
        /// <summary>
        /// Width of one control-box slot; close, maximize and minimize sit one, two and three slots
        /// in from the right edge.
        /// </summary>
        public int ControlBoxWidth => formSettingProvider.CaptionWidth;
        public int ControlBoxHeight => controlBoxHeight;

        /// <summary>
        /// Gets a value indicating whether the buttons in the Control Box are enabled.
        /// </summary>
        internal bool ControlBoxEnabled
        {
            // Set by AdjustControlButtonAccordingToMouseState: true while the mouse is inside the
            // button rectangle it was given, false once outside.
            get { return isControlsBoxEnabled; }
            private set { isControlsBoxEnabled = value; }
        }

        private bool IsMaximized => owner.WindowState == FormWindowState.Maximized;

        #endregion Internal Declarations

        #region Public Declarations

        internal Form Owner => owner;
        /// <summary>
        /// Raised with the new state when Resize or SizeChanged sees a state different from
        /// currentFormState, and from the WM_SIZE state restore.
        /// </summary>
        public event EventHandler<FormWindowState> WindowsStateChanged
        {
            add
            {
                windowsStateChanged = (EventHandler<FormWindowState>)Delegate.Combine(windowsStateChanged, value);
            }
            remove
            {
                windowsStateChanged = (EventHandler<FormWindowState>)Delegate.Remove(windowsStateChanged, value);
            }
        }

        #endregion Public Declarations

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="FormTitleRenderer"/> class.
        /// </summary>
        internal FormTitleRenderer(Form owner, bool updateFormBorderStyle = true)
        {
            // The setting provider is created first because the caption size, button images,
            // colors and font below all come from it.
            this.formSettingProvider   = FormSettingProviderFactory.Create(owner);
            this.owner                 = owner;
            // Paint drives client-area drawing, TextChanged forces a repaint, and MouseWheel
            // re-evaluates button hover.
            this.owner.Paint          += new PaintEventHandler(HandleOwnerFormPainting);
            this.owner.TextChanged    += HandleTextChanged;
            this.owner.MouseWheel     += HandleMouseWheel;
            
            this.owner.Resize         += HandleResize; 
            this.owner.SizeChanged    += HandleSizeChanged;

            this.owner.StartPosition   = FormStartPosition.CenterParent;

            // Seeds the last known state so the first Resize notifies only on an actual state
            // change.
            currentFormState           = owner.WindowState;

            controlBoxHeight = formSettingProvider.CaptionHeight;

            // Removing the native border leaves the whole frame to this class; passing false keeps
            // the form's existing border style.
            if (updateFormBorderStyle)
                owner.FormBorderStyle = FormBorderStyle.None;

            // Each button image is scaled by ApplyDpi to the caption height and slot width;
            // Dispose releases exactly these three bitmaps.
            closeButtonNormal    = ApplyDpi(formSettingProvider.Close,    controlBoxHeight, ControlBoxWidth);
            maximizeButtonNormal = ApplyDpi(formSettingProvider.Maximize, controlBoxHeight, ControlBoxWidth); 
            minimizeButtonNormal = ApplyDpi(formSettingProvider.Minimize, controlBoxHeight, ControlBoxWidth);

            // Must run before GetBorderBitmap at the end of the constructor, which paints with
            // captionColorInactive, formBorderPen and the brushes created here.
            LoadGdiGraphicsValues();
            titleFont = formSettingProvider.TitleFont;

            controlBoxState = ControlBoxState.Normal;
            // Clears the brush LoadGdiGraphicsValues just created; each title-strip repaint
            // assigns it again through GetBorderBrush.
            borderSolidBrush = null;

            // The calculator and validator must exist before GetBorderBitmap, which reads the
            // width offset from the calculator.
            borderSizeCalculator = new BorderSizeCalculator(owner, formSettingProvider);
            formResizeValidator = new FormResizeValidator(owner, borderSizeCalculator);
            borderBitmap = GetBorderBitmap();
        }

        #endregion Constructor

        #region Internal Methods

        /// <summary>
        /// Creates the Device Context for a graphics object.
        /// </summary>
        /// <returns>
        /// A <see cref="Graphics"/> object for the device context.
        /// </returns>
        internal Graphics CreateGraphics()
        {
            return owner.CreateGraphics();
        }

        #region Message Handling

        /// <summary>
        /// Processes the system messages for the chart form.
        /// </summary>
        /// <param name="message">a system message.</param>
        /// <returns>True if the class handled the message, otherwise returns false.</returns>
        internal bool WndProc(ref Message message)
        {
            // Returning true means the message was handled here. Cases that only break still reach
            // the final return false, so the caller processes them as well.
            switch (message.Msg)
            {
                case WM_NCCREATE:
                    HandleOnWin32NcCreate(ref message);
                    break;
                // Non-client paint and activation both redraw the title strip on a fresh Graphics
                // from the owner, dispose it at once and report TRUE.
                case WM_NCPAINT:
                    var g = CreateGraphics();
                    PaintTitleBorder(g);
                    g.Dispose();
                    message.Result = TRUE;
                    return true;
                // Activation also marks the form as drawn, so from then on GetBorderBrush can
                // return the background brush.
                case WM_NCACTIVATE:
                    formHasBeenDrawnOnce = true;
                    var gr = CreateGraphics();
                    PaintTitleBorder(gr);
                    gr.Dispose();
                    message.Result = TRUE;
                    return true;
                case WM_NCCALCSIZE:
                    message.Result = FALSE;
                    return true;
                case WM_NCHITTEST:
                    HandleWin32HitNcTestEvent(ref message);
                    return true;
                case WM_NCMOUSEMOVE:
                    HandleWin32NcMouseMove(ref message);
                    return true;
                // A non-client double-click is handled exactly like a single press.
                case WM_NCLBUTTONDBLCLK:
                    HandleWin32LeftButtonDown(ref message);
                    break;
                case WM_NCLBUTTONDOWN:
                    HandleWin32LeftButtonDown(ref message);
                    break;
                case WM_NCLBUTTONUP:
                    HandleWin32NcLButtonUp(ref message);
                    return true;
                case WM_NCMOUSELEAVE:
                    HandleWin32NcMouseLeave();
                    break;
                // Listed but left to the caller's default processing.
                case WM_GETMINMAXINFO:
                    break;
                case WM_SHOWWINDOW:
					// On show, the validator decides whether the current height and width need
					// correcting, and the form then counts as drawn.
					if (formResizeValidator.ShouldResizeFormOnShowingWindow(message))
                        formResizeValidator.CorrectFormSize(owner.Height, owner.Width);

                    formHasBeenDrawnOnce = true;
                    break;
                case WM_SIZE:
                    HandleWin32SizeEvent(message);
                    break;
            }

            // Local helper used by the paint and activate cases. It passes the window, caption and
            // caption-title brushes, whereas the mouse handlers repaint with all three brush
            // arguments left null.
            void PaintTitleBorder(Graphics graphics)
            {
                PaintOwnerWindowTitleBorder(graphics, GetWindowSolidBrush(), GetCaptionSolidBrush(), GetCaptionTitleColorSelector());
            }

            return false;
        }

        /// <summary>
        /// Disposes the resource consumed by the form title renderer.
        /// </summary>
        public void Dispose()
        {
            // Releases only the three button bitmaps; the HTCLOSE handling calls this just before
            // closing the owner.
            closeButtonNormal.Dispose();
            maximizeButtonNormal.Dispose();
            minimizeButtonNormal.Dispose();
        }
        
        #endregion Message Handling

        #endregion Internal Methods

        #region Form Events Handling

        /// <summary>
        /// On each owner Paint it fills the client area, then draws the grip lines and the close
        /// slot. It adds the maximize/restore slot only while no control-box button has been
        /// pressed.
        /// </summary>
        void HandleOwnerFormPainting(object o, PaintEventArgs e)
        {
            var graphics = e.Graphics;

            PaintClientArea(graphics);
            PaintFormGripper(graphics);
            // Draws the close-button image at the close slot, using the caption-title brush for
            // the hover backdrop.
            DrawMaximizeButton(graphics,
                       GetWindowSolidBrush(),
                       GetCaptionTitleColorSelector());

            if (!wasControlBoxClicked)
            {
                DrawMaximizerButton(graphics,
                                    GetWindowSolidBrush(),
                                       GetCaptionColor());
            }
        }

        /// <summary>
        /// Neither size handler updates currentFormState; that happens on button-up and in
        /// RestoreWindowStateIfNecessary.
        /// </summary>
        private void HandleResize(object sender, EventArgs e)
        {
            if (owner.WindowState != currentFormState)
                NotifyWindowStateToParent(owner.WindowState);
        }

        private void HandleSizeChanged(object sender, EventArgs e)
        {
            if (owner.WindowState != currentFormState)
                NotifyWindowStateToParent(owner.WindowState);
        }

        /// <summary>
        /// Repaints the owner whenever its text changes.
        /// </summary>
        void HandleTextChanged(object sender, EventArgs e)
        {
            owner.Refresh();
        }

        /// <summary>
        /// Builds a rectangle starting at the close button's corner and spanning the form size less
        /// the border offsets. Hover state is then re-evaluated against it as a non-client
        /// position.
        /// </summary>
        void HandleMouseWheel(object sender, MouseEventArgs e)
        {
            int controlBoxX           = GetCloseButtonUpperLeftXCoordinate();
            int controlBoxY           = GetCloseButtonUpperLeftYCoordinate(owner.Width);
            var controlBoxUpperLeft   = new Point(controlBoxX, controlBoxY);

            var controlBoxLowerRight  = new Point(controlBoxUpperLeft.X + owner.Width  - borderSizeCalculator.GetWidthOffset(),
                                                  controlBoxUpperLeft.Y + owner.Height - borderSizeCalculator.GetBottomBorderOffset());

            var rectangle = new Rectangle(controlBoxUpperLeft, new Size(controlBoxLowerRight.X - controlBoxUpperLeft.X, controlBoxLowerRight.Y - controlBoxUpperLeft.Y));
            AdjustControlButtonAccordingToMouseState(isInClientArea: false, rectangle, owner);
        }

        #endregion Form Events Handling

        #region Win32 Event Handling

        /// <summary>
        /// Runs on WM_NCCREATE. It checks the size against the minimum borders, forces a
        /// non-restored state back to Normal, then sets MinimumSize from the calculator.
        /// </summary>
        private void HandleOnWin32NcCreate(ref Message message)
        {
            formResizeValidator.ValidateThatFormSizeIsWithinMinimumBorders();
            ForceSetWindowSizeChange(message);
            owner.MinimumSize = borderSizeCalculator.GetMinimumAllowedFormSize();
            message.Result    = TRUE;
        }

        /// <summary>
        /// Starts from the region under the cursor; over any of the three buttons the result is
        /// replaced by that button's hit-test code after updating the hover drawing.
        /// </summary>
        private void HandleWin32HitNcTestEvent(ref Message message)
        {
            bool isInClientArea;
            // isInClientArea comes from comparing the lParam point with the live cursor; see
            // GetClientPositionOnHittingNcTest.
            var cursorPosition = GetClientPositionOnHittingNcTest(message, out isInClientArea);

            // The default result is the region code for the cursor's screen position, while the
            // button checks below use the form-client position.
            message.Result = new IntPtr(GetOwnerFormHableRegionAtPoint(cursorPosition));
            var formPosition = owner.PointToClient(cursorPosition);

            Rectangle rectangle;
            // Tested in the order close, minimize, maximize, and the first hit wins; its rectangle
            // is kept for the hover drawing. Where the maximize box overlaps the close box, close
            // takes the hit.
            var hitCode = IsCursonInCloseButton(formPosition, out rectangle) ? (int)NchutTestResult.HTCLOSE
                        : IsCursorInMinimizeButton(formPosition, out rectangle) ? (int)NchutTestResult.HTMINBUTTON
                        : IsCursorInMaximizeButton(formPosition, out rectangle) ? (int)NchutTestResult.HTMAXBUTTON
                        : (int)NchutTestResult.HTNOWHERE;
            var matched = hitCode != (int)NchutTestResult.HTNOWHERE;

            // Outside all three buttons the region code stays and no hover repaint is done here.
            if (matched)
            {
                AdjustControlButtonAccordingToMouseState(isInClientArea, rectangle, owner);
                message.Result = new IntPtr(hitCode);
            }
        }

        /// <summary>
        /// Any non-client mouse move marks the control box as hovered and repaints the strip with
        /// null brushes.
        /// </summary>
        private void HandleWin32NcMouseMove(ref Message message)
        {
            controlBoxState = ControlBoxState.Mouse;
            var g = CreateGraphics();
            PaintOwnerWindowTitleBorder(g);
            g.Dispose();
            message.Result = TRUE;
        }

        /// <summary>
        /// For both press and double-click, WParam holds the hit code. One of the three button
        /// codes gives MouseDown, and anything else gives Normal before the repaint.
        /// </summary>
        private void HandleWin32LeftButtonDown(ref Message message)
        {
            controlBoxState = UpdateOwnerFormMinimumSize(message);
            var g = CreateGraphics();
            PaintOwnerWindowTitleBorder(g);
            g.Dispose();
            message.Result = TRUE;
        }
		
        private void HandleWin32NcLButtonUp(ref Message message)
        {
            // Applies the state chosen for the hit code in WParam; any code other than the three
            // buttons yields the default Normal. The result is then recorded as the last known
            // state.
            owner.WindowState = UpdateOwnerFormWindowState(message);
            currentFormState = owner.WindowState;
            message.Result = TRUE;
        }

        private void HandleWin32NcMouseLeave()
        {
            // Leaving the non-client area marks the form as drawn and repaints the strip.
            formHasBeenDrawnOnce = true;
            var g = CreateGraphics();
            PaintOwnerWindowTitleBorder(g);
            g.Dispose();
        }

        private void NotifyWindowStateToParent(FormWindowState state)
        {
            // Raises WindowsStateChanged with this renderer as sender, only when there is a
            // subscriber.
            if (windowsStateChanged != null)
                windowsStateChanged(this, state);
        }
		
        private void HandleWin32SizeEvent(Message message)
        {
            // Runs for WM_SIZE types other than 1 and 2. The form is resized until the border
            // check passes, WindowState is synced from WParam, and the window region is reset.
            if (HasFormSizeChanged(message))
            {
                // Repeats until IsBorderLargerThanMinimumBorderSize holds. Each pass sets the size
                // CalculateFormSize returns, which is 0x0 when the width gap to MinimumSize is not
                // in its table.
                while (!IsBorderLargerThanMinimumBorderSize())
                    owner.Size = CalculateFormSize();

                RestoreWindowStateIfNecessary(message);

                owner.Refresh();
                SetClientRegionOnOwner(borderBitmap);
            }
        }

        #endregion Win32 Event Handling

        #region Private Methods

        void PaintClientArea(Graphics graphics)
        {
            // Fills the whole client rectangle with the window color before the grip and buttons
            // are drawn over it.
            graphics.FillRectangle(windowColor, owner.ClientRectangle);
        }

        /// <summary>
        /// Draws the form resizing gripper on the border of a form.
        /// </summary>
        /// <param name="graphics">Graphic Object<see cref="Graphics"/></param>
        void PaintFormGripper(Graphics graphics)
        {
            DrawingStyle drawingStyle    = formSettingProvider.GetFormDrawingStyle();
            int width     = owner.Width - borderSizeCalculator.GetWidthOffset();
            // The lines start OffsetCounterRatio caption heights above the bottom.
            int height    = owner.Height - (int)(controlBoxHeight * drawingStyle.OffsetCounterRatio);
            int gripSpace = drawingStyle.PaddingSize;

            int controlBoxFontOffsetY = (int)(controlBoxHeight * 1.1);

            // Steps upward by OffsetCounterRatio times PaddingSize, stopping above 1.1 caption
            // heights. Example: form height 530, caption 30, ratio 1, padding 4: lines at 500,
            // 496, … down to 36, the last value not below 33.
            for (int i = height; i >= controlBoxFontOffsetY; i -= (int)(drawingStyle.OffsetCounterRatio * gripSpace))
            {
                graphics.DrawLine(gripPen, 0, i, owner.Width - borderSizeCalculator.GetWidthOffset(), i);
            }
        }

        void DrawMaximizeButton(Graphics graphics, SolidBrush bgBrush, SolidBrush titleBrush)
        {
            // Drawn at the close slot at the bitmap's own size. When pressed, bgBrush fills the
            // box first; when hovered, titleBrush does.
            int controlBoxXOffset = GetCloseButtonUpperLeftXCoordinate();
            int controlBoxYOffset = GetCloseButtonUpperLeftYCoordinate(owner.Width);
            
            var controlBoxUpperLeft  = new Point(controlBoxXOffset, controlBoxYOffset);
            var controlBoxLowerRight = new Point(controlBoxXOffset + closeButtonNormal.Width, 
                                                 controlBoxYOffset + closeButtonNormal.Height);

            switch (controlBoxState)
            {
                case ControlBoxState.Normal:
                    break;
                case ControlBoxState.MouseDown:
                    PaintCloseButtonToLightColorContrast(graphics, bgBrush, controlBoxUpperLeft);
                    break;
                case ControlBoxState.Mouse:
                    PaintCloseButtonToLightColorContrast(graphics, titleBrush, controlBoxUpperLeft);
                    break;
            }

            var rect = new Rectangle(controlBoxUpperLeft, new Size(controlBoxLowerRight.X - controlBoxUpperLeft.X, controlBoxLowerRight.Y - controlBoxUpperLeft.Y));
            graphics.DrawImage(closeButtonNormal, rect);
        }

        void DrawMaximizerButton(Graphics graphics, SolidBrush bgBrush, SolidBrush titleBrush)
        {
            // The slot is drawn one pixel below the top, with backdrops inset 2 pixels on the top
            // and left. A maximized form shows the minimize bitmap here instead of the maximize
            // one.
            int maximizeButtonOriginX = GetMaximizeButtonOriginX();

            var controlBoxUpperLeft = new Point(maximizeButtonOriginX, 1);
            var controlBoxLowerRight = new Point(controlBoxUpperLeft.X + maximizeButtonNormal.Width, 
                                                 controlBoxUpperLeft.Y + maximizeButtonNormal.Height);

            switch (controlBoxState)
            {
                case ControlBoxState.Normal:
                    break;
                case ControlBoxState.MouseDown:
                    PaintMaximizeButtonToLightColorContrast(graphics, bgBrush, controlBoxUpperLeft);
                    break;
                case ControlBoxState.Mouse:
                    PaintMaximizeButtonToLightColorContrast(graphics, titleBrush, controlBoxUpperLeft);
                    break;
            }
            
            var rect = new Rectangle(controlBoxUpperLeft, new Size(controlBoxLowerRight.X - controlBoxUpperLeft.X, controlBoxLowerRight.Y - controlBoxUpperLeft.Y));

            graphics.DrawImage(owner.WindowState == FormWindowState.Maximized ? minimizeButtonNormal : maximizeButtonNormal, rect);
        }

        /// <summary>
        /// Draws the title solid bar of the chart form along with close, maximize, minimize
        /// buttons.
        /// </summary>
        /// <param name="graphics">Graphic Object<see cref="Graphics"/></param>
        void PaintOwnerWindowTitleBorder(Graphics graphics, SolidBrush bgBrush = null, SolidBrush titleBrush = null, SolidBrush stringBrush = null)
        {
            borderSolidBrush = GetBorderBrush(bgBrush, stringBrush);

            // The bitmap is drawn stretched to the form width less the width offset, or the full
            // width when maximized, and to the bottom border offset in height.
            var borderRectangleHight = borderSizeCalculator.GetWidthOffset();

            if (IsMaximized)
                borderRectangleHight = 0;

            graphics.DrawImage(borderBitmap, 0, 0, owner.Width - borderRectangleHight, borderSizeCalculator.GetBottomBorderOffset());
		}
	
        private bool HasFormSizeChanged(Message message)
        {
            // In WM_SIZE, wParam 1 is SIZE_MINIMIZED and 2 is SIZE_MAXIMIZED; every other size
            // type counts as a size change.
            return (int)message.WParam != 1 && (int)message.WParam != 2;
        }


        private void RestoreWindowStateIfNecessary(Message message)
        {
            // Maps the WM_SIZE type to WindowState, then raises WindowsStateChanged whether or not
            // the state changed, and records it as last known.
            switch (message.WParam.ToInt32())
            {
                case SIZE_MINIMIZED:
                    owner.WindowState = FormWindowState.Minimized;
                    break;
                case SIZE_MAXIMIZED:
                    owner.WindowState = FormWindowState.Maximized;
                    break;
                case SIZE_RESTORED:
                    owner.WindowState = FormWindowState.Normal;
                    break;
            }

            NotifyWindowStateToParent(owner.WindowState);
            currentFormState = owner.WindowState;
        }

        #region IsCursorMatched

        private bool IsCursonInCloseButton(Point cursorPosition, out Rectangle rectangle)
        {
            var pointA   = new Point(GetCloseButtonUpperLeftXCoordinate(), GetCloseButtonUpperLeftYCoordinate(owner.Width));

            // A fixed 25x25 box at the close button's upper-left corner, not scaled with the
            // caption.
            rectangle    = new Rectangle(pointA, new Size(25, 25));
            var isInside = rectangle.Contains(cursorPosition.X, cursorPosition.Y);

            return isInside;
        }

        private bool IsCursorInMinimizeButton(Point cursorPosition, out Rectangle rectangle)
        {
            var pointC   = new Point(GetMinimizeButtonOriginX(), 0);

            // A fixed 30x35 box from the top edge of the minimize slot.
            rectangle    = new Rectangle(pointC, new Size(30, 35));
            var isInside = rectangle.Contains(cursorPosition.X, cursorPosition.Y);

            return isInside;
        }
        
        private bool IsCursorInMaximizeButton(Point cursorPosition, out Rectangle rectangle)
        {
            var pointB   = new Point(GetMaximizeButtonOriginX() - 2, 5);
            // Example: width 800, slot 40, caption 40 gives a box from (718, 5) to x 780, so 62
            // wide and 25 - 5 + 5 = 25 tall.
            var pointD   = new Point(owner.Width - (int)(0.50 * ControlBoxWidth), controlBoxHeight - 15);

            rectangle    = new Rectangle(pointB, new Size(pointD.X - pointB.X, pointD.Y - pointB.Y + 5));
            var isInside = rectangle.Contains(cursorPosition.X, cursorPosition.Y);

            return isInside;
        }

        #endregion IsCursorMatched

        #region Get Caption

        private SolidBrush GetCaptionTitleColorSelector()
        {
            // The active brush is used once any control-box button has been pressed, and the
            // inactive brush before that.
            return wasControlBoxClicked ? captionColorActive : captionColorInactive;
        }

        private SolidBrush GetCaptionColor()
        {
            // Active while not maximized, inactive when maximized.
            return owner.WindowState != FormWindowState.Maximized ? captionColorActive : captionColorInactive;
        }

        #endregion Get Caption
        
        #region Get ControlBox

        private int GetCloseButtonUpperLeftXCoordinate()
        {
            // Example: width 800, slot 40 and right offset 4 give 764.
            return owner.Width - ControlBoxWidth + borderSizeCalculator.GetRightBorderOffset();
        }

        private int GetCloseButtonUpperLeftYCoordinate(int width)
        {
            // The vertical position is the caption height minus the configured close width.
            return controlBoxHeight - formSettingProvider.CloseWidth;
        }

        private int GetMinimizeButtonOriginX()
        {
            // Minimize starts three slots from the right edge and maximize two; width 800 with
            // slot 40 gives 680 and 720.
            return owner.Width - 3 * ControlBoxWidth;
        }

        private int GetMaximizeButtonOriginX()
        {
            return owner.Width -  2 * ControlBoxWidth;
        }

        #endregion Get ControlBox

        private FormWindowState UpdateOwnerFormWindowState(Message message)
        {
            // The max and min button branches set a state; close returns Normal, the default
            // value.
            var newFormState = default(FormWindowState);
            switch (message.WParam.ToInt32())
            {
                // Toggles between Maximized and Normal depending on the current state.
                case HTMAXBUTTON:
                    if (owner.WindowState == FormWindowState.Maximized)
                    {
                        SetWindowStatetTo(FormWindowState.Normal);
                        newFormState = FormWindowState.Normal;
                    }
                    else
                    {
                        SetWindowStatetTo(FormWindowState.Maximized);
                        newFormState = FormWindowState.Maximized;
                    }
                    break;
                case HTCLOSE:
                    // Disposes the button bitmaps and invalidates the main window if the core, GUI
                    // manager and main window all exist. It then closes the owner, and the
                    // returned state stays Normal.
                    Dispose();

                    ValbeZa.Plugins.Core.Instance?.GuiManager?.MainWindow?.Invalidate();
                    owner.Close();
                    break;
                case HTMINBUTTON:
                    SetWindowStatetTo(FormWindowState.Minimized);
                    newFormState = FormWindowState.Minimized;
                    break;
            }

            return newFormState;
        }

        private void SetWindowStatetTo(FormWindowState formWindowState)
        {
            owner.WindowState = formWindowState;
        }

        private ControlBoxState UpdateOwnerFormMinimumSize(Message message)
        {
            // Sets no size. The three button hit codes give MouseDown and raise the clicked flag;
            // anything else gives Normal.
            var state = ControlBoxState.Normal;
            if (message.WParam.ToInt32() == HTMAXBUTTON
             || message.WParam.ToInt32() == HTMINBUTTON
             || message.WParam.ToInt32() == HTCLOSE)
            {
                wasControlBoxClicked = true;
                state                = ControlBoxState.MouseDown;
            }

            return state;
        }

        private void AdjustControlButtonAccordingToMouseState(bool isInClientArea, 
                                                              Rectangle rectangle, 
                                                              Form owner)
        {
            // A client-area hit resets to Normal. Otherwise the live cursor is tested against the
            // button rectangle to set ControlBoxEnabled. Repaints happen only before any button
            // press, because after one the flag freezes controlBoxState here.
            if (isInClientArea)
            {
                if (!wasControlBoxClicked)
                {
                    controlBoxState      = ControlBoxState.Normal;
                    var g = CreateGraphics();
                    PaintOwnerWindowTitleBorder(g);
                    g.Dispose();
                }
            }
            else
            {
                if (rectangle.Contains(owner.PointToClient(Control.MousePosition)))
                {
                    ControlBoxEnabled = true;

                    if (!wasControlBoxClicked)
                    {
                        controlBoxState  = ControlBoxState.Mouse;
                        var g = CreateGraphics();
                        PaintOwnerWindowTitleBorder(g);
                        g.Dispose();
                    }
                }
                else
                {
                    ControlBoxEnabled = false;

                    if (!wasControlBoxClicked)
                    {
                        controlBoxState  = ControlBoxState.Normal;
                        var g = CreateGraphics();
                        PaintOwnerWindowTitleBorder(g);
                        g.Dispose();
                    }
                }
            }
        }

        private SolidBrush GetBorderBrush(SolidBrush bgBrush, SolidBrush stringBrush)
        {
            // Returns the background brush only when not maximized and after the first activation,
            // show or mouse leave; otherwise the string brush, which may be null.
            return owner.WindowState != FormWindowState.Maximized && formHasBeenDrawnOnce ? bgBrush : stringBrush;
        }

        private void PaintCloseButtonToLightColorContrast(Graphics g, SolidBrush titleStringBrush, Point controlBoxUpperLeft)
        {
            g.FillRectangle(titleStringBrush,
                       new Rectangle(controlBoxUpperLeft, closeButtonNormal.Size));
        }

        private void PaintMaximizeButtonToLightColorContrast(Graphics g,
                                                             SolidBrush windowBgBrush,
                                                             Point controlBoxUpperLeft)
        {
            // The backdrop is inset 2 pixels on the left and top, while its right and bottom edges
            // align with the bitmap.
            g.FillRectangle(windowBgBrush,
                            new Rectangle(controlBoxUpperLeft.X + 2, controlBoxUpperLeft.Y + 2,
                                          maximizeButtonNormal.Width - 2, maximizeButtonNormal.Height - 2));
        }

        private static Point GetClientPositionOnHittingNcTest(Message message, out bool isInClientArea)
        {
            // Returns Control.MousePosition. The flag is true only when both lParam coordinates
            // are positive and strictly below the cursor's. Example: lParam (100, 50) with cursor
            // (120, 60) gives true; lParam X 0 gives false.
            var mouseLocation            = new Point(PARAM_POSITION_X(message.LParam), PARAM_POSITION_Y(message.LParam));
            var clientPositionOnHitTest  = Control.MousePosition;
            var isBetweenWScreenBorder   = clientPositionOnHitTest.X > mouseLocation.X && mouseLocation.X > 0;
            var isBetweenHScreenBorder   = clientPositionOnHitTest.Y > mouseLocation.Y && mouseLocation.Y > 0;

            isInClientArea               = isBetweenWScreenBorder && isBetweenHScreenBorder;

            return clientPositionOnHitTest;
        }

		
        /// <summary>
        /// Calculates the form size.
        /// </summary>
        /// <returns>
        /// A <see cref="Size"/> object representing the form size.
        /// </returns>     
        private Size CalculateFormSize()
        {
            // Looks up MinimumSize.Width - Width in a fixed table and subtracts the paired amount
            // from the current height, using that value for both width and height. Example:
            // MinimumSize.Width 600, Width 610 and height 500 give a gap of -10 and a 460x460
            // result. A gap not in the table leaves both at 0.
            int newFormHeightSize = 0,
                newFormWidthSize = 0;

            if (owner.MinimumSize.Width - owner.Width == 20)
            {
                newFormHeightSize = owner.Height - 4;
                newFormWidthSize = owner.Height - 4;
            }

            if (owner.MinimumSize.Width - owner.Width == 24)
            {
                newFormHeightSize = owner.Height - 2;
                newFormWidthSize = owner.Height - 2;
            }

            if (owner.MinimumSize.Width - owner.Width == 22)
            {
                newFormHeightSize = owner.Height - 3;
                newFormWidthSize = owner.Height - 3;
            }

            if (owner.MinimumSize.Width - owner.Width == 18)
            {
                newFormHeightSize = owner.Height - 6;
                newFormWidthSize = owner.Height - 6;
            }

            if (owner.MinimumSize.Width - owner.Width == 16)
            {
                newFormWidthSize = owner.Height - 8;
                newFormHeightSize = owner.Height - 8;
            }
            if (owner.MinimumSize.Width - owner.Width == 15)
            {
                newFormHeightSize = owner.Height - 9;
                newFormWidthSize = owner.Height - 9;
            }
            if (owner.MinimumSize.Width - owner.Width == 14)
            {
                newFormHeightSize = owner.Height - 9;
                newFormWidthSize = owner.Height - 9;
            }
            if (owner.MinimumSize.Width - owner.Width == 13)
            {
                newFormHeightSize = owner.Height - 10;
                newFormWidthSize = owner.Height - 10;
            }
            if (owner.MinimumSize.Width - owner.Width == 12)
            {
                newFormHeightSize = owner.Height - 10;
                newFormWidthSize = owner.Height - 10;
            }
            if (owner.MinimumSize.Width - owner.Width == 10)
            {
                newFormHeightSize = owner.Height - 11;
                newFormWidthSize = owner.Height - 11;
            }
            if (owner.MinimumSize.Width - owner.Width == 8)
            {
                newFormHeightSize = owner.Height - 12;
                newFormWidthSize = owner.Height - 12;
            }
            if (owner.MinimumSize.Width - owner.Width == 6)
            {
                newFormHeightSize = owner.Height - 14;
                newFormWidthSize = owner.Height - 14;
            }
            if (owner.MinimumSize.Width - owner.Width == 2)
            {
                newFormHeightSize = owner.Height - 14;
                newFormWidthSize = owner.Height - 14;
            }
            if (owner.MinimumSize.Width - owner.Width == 4)
            {
                newFormHeightSize = owner.Height - 14;
                newFormWidthSize = owner.Height - 14;
            }
            if (owner.MinimumSize.Width - owner.Width == 3)
            {
                newFormHeightSize = owner.Height - 16;
                newFormWidthSize = owner.Height - 16;
            }
            if (owner.MinimumSize.Width - owner.Width == 1)
            {
                newFormHeightSize = owner.Height - 20;
                newFormWidthSize = owner.Height - 20;
            }
            if (owner.MinimumSize.Width - owner.Width == -1)
            {
                newFormHeightSize = owner.Height - 22;
                newFormWidthSize = owner.Height - 22;
            }
            if (owner.MinimumSize.Width - owner.Width == -2)
            {
                newFormHeightSize = owner.Height - 24;
                newFormWidthSize = owner.Height - 24;
            }
            if (owner.MinimumSize.Width - owner.Width == -3)
            {
                newFormHeightSize = owner.Height - 26;
                newFormWidthSize = owner.Height - 26;
            }
            if (owner.MinimumSize.Width - owner.Width == -4)
            {
                newFormHeightSize = owner.Height - 30;
                newFormWidthSize = owner.Height - 30;
            }
            if (owner.MinimumSize.Width - owner.Width == -5)
            {
                newFormHeightSize = owner.Height - 32;
                newFormWidthSize = owner.Height - 32;
            }
            if (owner.MinimumSize.Width - owner.Width == -6)
            {
                newFormHeightSize = owner.Height - 35;
                newFormWidthSize = owner.Height - 35;
            }
            if (owner.MinimumSize.Width - owner.Width == -7)
            {
                newFormHeightSize = owner.Height - 36;
                newFormWidthSize = owner.Height - 36;
            }
            if (owner.MinimumSize.Width - owner.Width == -8)
            {
                newFormHeightSize = owner.Height - 37;
                newFormWidthSize = owner.Height - 37;
            }
            if (owner.MinimumSize.Width - owner.Width == -9)
            {
                newFormHeightSize = owner.Height - 39;
                newFormWidthSize = owner.Height - 39;
            }
            if (owner.MinimumSize.Width - owner.Width == -10)
            {
                newFormHeightSize = owner.Height - 40;
                newFormWidthSize = owner.Height - 40;
            }
            if (owner.MinimumSize.Width - owner.Width == -11)
            {
                newFormHeightSize = owner.Height - 42;
                newFormWidthSize = owner.Height - 42;
            }
            if (owner.MinimumSize.Width - owner.Width == -13)
            {
                newFormHeightSize = owner.Height - 44;
                newFormWidthSize = owner.Height - 44;
            }
            if (owner.MinimumSize.Width - owner.Width == -15)
            {
                newFormHeightSize = owner.Height - 46;
                newFormWidthSize = owner.Height - 46;
            }
            if (owner.MinimumSize.Width - owner.Width == -17)
            {
                newFormHeightSize = owner.Height - 48;
                newFormWidthSize = owner.Height - 48;
            }
            if (owner.MinimumSize.Width - owner.Width == -19)
            {
                newFormHeightSize = owner.Height - 50;
                newFormWidthSize = owner.Height - 50;
            }
            if (owner.MinimumSize.Width - owner.Width == -21)
            {
                newFormHeightSize = owner.Height - 52;
                newFormWidthSize = owner.Height - 52;
            }
            if (owner.MinimumSize.Width - owner.Width == -23)
            {
                newFormHeightSize = owner.Height - 54;
                newFormWidthSize = owner.Height - 54;
            }

            return new Size(newFormWidthSize, newFormHeightSize);
        }

        private void ForceSetWindowSizeChange(Message message)
        {
            // Any WParam other than SIZE_RESTORED forces the form back to Normal.
            if (message.WParam.ToInt32() != SIZE_RESTORED)
              owner.WindowState = FormWindowState.Normal;
        }

        private void SetClientRegionOnOwner(Bitmap borderBitmap)
        {
            // Corrects the size, then clips the window to the rectangle from (6, 50) to 4 pixels
            // inside the point GetClientRegion returns. SetWindowRgn is told not to redraw, so the
            // Refresh that follows repaints.
            var point      = GetClientRegion();
            var clientSize = owner.Size;

            formResizeValidator.CorrectFormSize(clientSize.Height, clientSize.Width);
            var region = Rectangle.FromLTRB(5, 50, point.X - 5, point.Y - 5);
            SetWindowRgn(owner.Handle, CreateRectRgn(region.Left + 1, region.Top, region.Right + 1, region.Bottom + 1), false);
            owner.Refresh();
        }

        private Bitmap GetBorderBitmap()
        {

            DrawingStyle drawingStyle = formSettingProvider.GetFormDrawingStyle();
            // A width offset of zero or less leaves the canvas at the full form width.
            var formWidth = borderSizeCalculator.GetWidthOffset() <= 0
                          ? owner.Width
                          : owner.Width - borderSizeCalculator.GetWidthOffset();

            // The canvas is controlBoxHeight + 56 high; the outline below is drawn on its
            // outermost pixels.
            var bitmap   = new Bitmap(formWidth, controlBoxHeight + 56);
            var graphics = Graphics.FromImage(bitmap);

            #region Draw Background
            // Example: caption 40 and padding 4 give 13 + 4 - 4 = 13, so the window brush starts
            // 13 pixels down and covers most of the inactive caption fill.
            int height = (int)(controlBoxHeight * 0.34) + (int)(controlBoxHeight * 0.10) - drawingStyle.PaddingSize;
            SolidBrush brush = (GetWindowSolidBrush());

            graphics.FillRectangle(captionColorInactive, 0, 0, formWidth, controlBoxHeight);
            graphics.FillRectangle(brush , 0, height, formWidth, controlBoxHeight);
            #endregion Draw Background

            #region Draw Border
            graphics.DrawRectangle(formBorderPen, 0, 0, formWidth - 1, controlBoxHeight + 55);

            #endregion Draw Border

            return bitmap;
        }

        private void LoadGdiGraphicsValues()
        {
            // Pens and brushes built from the setting provider's colors; called once from the
            // constructor before the border bitmap is drawn.
            borderSolidBrush           = new SolidBrush(formSettingProvider.BorderSolidBrushColor);
            gripPen                    = new Pen(formSettingProvider.GripColor);
            formBorderPen              = new Pen(formSettingProvider.FormOutlineColor);
            captionColorActive         = new SolidBrush(formSettingProvider.CaptionActiveColor);
            captionColorInactive       = new SolidBrush(formSettingProvider.CaptionInactiveColor);
            windowColor                = new SolidBrush(formSettingProvider.WindowColor); 
        }

        #endregion Private Methods
    }

    #endregion FormTitleRenderer

    #region IFormTitleRenderer

    /// <summary>
    /// Describes a renderer that draws the title bar of a form.
    /// </summary>
    internal interface IFormTitleRenderer : IDisposable
    {
        FormSettingProvider Setting { get; }

        int ControlBoxWidth { get; }

        int ControlBoxHeight { get; }

        event EventHandler<FormWindowState> WindowsStateChanged;
    }

    #endregion IFormTitleRenderer

    #region MessageType

    /// <summary>
    /// Windows message identifiers handled by the form title renderer.
    /// </summary>
    internal struct MessageType
    {
        /// <summary>
        /// WndProc switches on the WM_ constants directly through the static using of this struct.
        /// </summary>
        public const int WM_SETCURSOR            = 0x0020;
        public const int WM_GETMINMAXINFO        = 0x0024;
        public const int WM_NCHITTEST            = 0x0084;
        public const int WM_NCPAINT              = 0x0085;
        public const int WM_PAINT                = 0x000F;
        public const int WM_NCACTIVATE           = 0x0086;
        public const int WM_NCCALCSIZE           = 0x0083;
        public const int WM_NCLBUTTONDBLCLK      = 0x00A3;
        public const int WM_NCLBUTTONDOWN        = 0x00A1;
        public const int WM_NCLBUTTONUP          = 0x00A2;
        public const int WM_NCMOUSEMOVE          = 0x00A0;
        public const int WM_NCMOUSELEAVE         = 0x02A2;
        public const int WM_NCCREATE             = 0x0081;
        public const int WM_SHOWWINDOW           = 0x0018;
        public const int WM_SIZE                 = 0x0005;
        public const int WM_AFTERRESIZEMOUSEDOWN = 0x00AE;
        public const int WM_SYSCOMMAND           = 0x0112;
        public const int SC_MAXIMIZE             = 0xF030;
        public const int SC_MINIMIZE             = 0xF020;
        public const int SC_RESTORE              = 0xF120;
        public const int WM_CREATE               = 0x0001;
    }

    #endregion MessageType

    #region NchutTestResult

    /// <summary>
    /// Results of a non-client hit test.
    /// </summary>
    internal enum NchutTestResult : int
    {
        /// <summary>
        /// Win32 hit-test codes. Some share a value: HTMINBUTTON and HTREDUCE are 8, HTMAXBUTTON
        /// and HTZOOM are 9, and HTGROWBOX and HTSIZE are 4.
        /// </summary>
        HTBORDER      = 18,
        HTBOTTOM      = 15,
        HTBOTTOMLEFT  = 16,
        HTBOTTOMRIGHT = 17,
        HTCAPTION     = 2,
        HTCLIENT      = 1,
        HTCLOSE       = 20,
        HTERROR       = -2,
        HTGROWBOX     = 4,
        HTHELP        = 21,
        HTHSCROLL     = 6,
        HTLEFT        = 10,
        HTMENU        = 5,
        HTMAXBUTTON   = 9,
        HTMINBUTTON   = 8,
        HTNOWHERE     = 0,
        HTREDUCE      = 8,
        HTRIGHT       = 11,
        HTSIZE        = 4,
        HTSYSMENU     = 3,
        HTTOP         = 12,
        HTTOPLEFT     = 13,
        HTTOPRIGHT    = 14,
        HTTRANSPARENT = -1,
        HTVSCROLL     = 7,
        HTZOOM        = 9,
    }

    #endregion NchutTestResult
}
