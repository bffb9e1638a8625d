using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ValbeZa.GuiManager.FormTitleRender;

namespace ValbeZa.UserInterface.Common
{
    /// <summary>
    /// Values of the Win32 messages the title-bar renderer reads, and the scaling of its button images.
    /// </summary>
    internal static class GdiValueProvider
    {
        public const int SIZE_RESTORED = 0;
        public const int SIZE_MINIMIZED = 1;
        public const int SIZE_MAXIMIZED = 2;

        public const int HTCLIENT = 1;
        public const int HTCAPTION = 2;
        public const int HTMINBUTTON = 8;
        public const int HTMAXBUTTON = 9;
        public const int HTCLOSE = 20;

        /// <summary>
        /// The x coordinate packed in the low word of a message parameter.
        /// </summary>
        public static int PARAM_POSITION_X(IntPtr param)
        {
            return (short)(param.ToInt64() & 0xFFFF);
        }

        /// <summary>
        /// The y coordinate packed in the high word of a message parameter.
        /// </summary>
        public static int PARAM_POSITION_Y(IntPtr param)
        {
            return (short)((param.ToInt64() >> 16) & 0xFFFF);
        }

        /// <summary>
        /// The image scaled to the button's size.
        /// </summary>
        public static Bitmap ApplyDpi(Image image, int height, int width)
        {
            return new Bitmap(image, Math.Max(1, width), Math.Max(1, height));
        }
    }

    /// <summary>
    /// The Win32 region calls that clip the window to its drawn frame.
    /// </summary>
    internal static class UnmanagedGdiProvider
    {
        [DllImport("user32.dll")]
        public static extern int SetWindowRgn(IntPtr hWnd, IntPtr hRgn, bool redraw);

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateRectRgn(int left, int top, int right, int bottom);
    }
}

namespace ValbeZa.Helper.Unmanaged
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }
}

namespace ValbeZa.GuiManager.FormTitleRender
{
    using static ValbeZa.UserInterface.Common.GdiValueProvider;

    internal enum ControlBoxState
    {
        Normal,
        Mouse,
        MouseDown
    }

    /// <summary>
    /// Spacing of the grip lines and the caption's padding.
    /// </summary>
    internal sealed class DrawingStyle
    {
        public int PaddingSize { get; set; }

        public double OffsetCounterRatio { get; set; }
    }

    internal static class FormSettingProviderFactory
    {
        public static FormSettingProvider Create(Form owner)
        {
            return new FormSettingProvider(owner, false);
        }
    }

    /// <summary>
    /// The system's caption metrics, colours and button glyphs.
    /// </summary>
    internal partial class FormSettingProvider
    {
        public int CaptionHeight => SystemInformation.CaptionHeight;

        public int CaptionWidth => SystemInformation.CaptionButtonSize.Width;

        public int CloseWidth => SystemInformation.CaptionButtonSize.Width;

        public Font TitleFont => SystemFonts.CaptionFont;

        public Color WindowColor => SystemColors.Window;

        public Color GripColor => SystemColors.ControlDark;

        public Color FormOutlineColor => SystemColors.ActiveBorder;

        public Color CaptionActiveColor => SystemColors.ActiveCaption;

        public Color CaptionInactiveColor => SystemColors.InactiveCaption;

        public Color BorderSolidBrushColor => SystemColors.ActiveBorder;

        public Image Close => Glyph((g, r) => { g.DrawLine(Pens.Black, r.Left, r.Top, r.Right, r.Bottom); g.DrawLine(Pens.Black, r.Left, r.Bottom, r.Right, r.Top); });

        public Image Maximize => Glyph((g, r) => g.DrawRectangle(Pens.Black, r));

        public Image Minimize => Glyph((g, r) => g.DrawLine(Pens.Black, r.Left, r.Bottom, r.Right, r.Bottom));

        public DrawingStyle GetFormDrawingStyle()
        {
            return new DrawingStyle { PaddingSize = 4, OffsetCounterRatio = 0.5 };
        }

        private static Image Glyph(Action<Graphics, Rectangle> draw)
        {
            var bitmap = new Bitmap(16, 16);
            using (var graphics = Graphics.FromImage(bitmap))
            {
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                draw(graphics, new Rectangle(4, 4, 8, 8));
            }
            return bitmap;
        }
    }

    /// <summary>
    /// The frame's sizes: the system's border widths around the form.
    /// </summary>
    internal partial class BorderSizeCalculator
    {
        private readonly Form owner;
        private readonly FormSettingProvider settings;

        internal BorderSizeCalculator(Form owner, FormSettingProvider settings)
        {
            this.owner = owner;
            this.settings = settings;
        }

        internal int GetWidthOffset() => 2 * SystemInformation.FrameBorderSize.Width;

        internal int GetRightBorderOffset() => SystemInformation.FrameBorderSize.Width;

        internal int GetBottomBorderOffset() => SystemInformation.FrameBorderSize.Height;

        /// <summary>
        /// Room for the three caption buttons and the caption above the frame.
        /// </summary>
        internal Size GetMinimumAllowedFormSize()
        {
            return new Size(3 * settings.CaptionWidth + GetWidthOffset(), settings.CaptionHeight + 2 * GetBottomBorderOffset());
        }
    }

    /// <summary>
    /// Keeps the form at least as large as its frame needs.
    /// </summary>
    internal partial class FormResizeValidator
    {
        private readonly Form owner;
        private readonly BorderSizeCalculator calculator;

        internal FormResizeValidator(Form owner, BorderSizeCalculator calculator)
        {
            this.owner = owner;
            this.calculator = calculator;
        }

        internal bool ShouldResizeFormOnShowingWindow(Message message)
        {
            var minimum = calculator.GetMinimumAllowedFormSize();
            return message.Msg == MessageType.WM_SHOWWINDOW && (owner.Width < minimum.Width || owner.Height < minimum.Height);
        }

        internal void CorrectFormSize(int height, int width)
        {
            var minimum = calculator.GetMinimumAllowedFormSize();
            owner.Size = new Size(Math.Max(width, minimum.Width), Math.Max(height, minimum.Height));
        }

        internal void ValidateThatFormSizeIsWithinMinimumBorders()
        {
            if (owner.Width < owner.MinimumSize.Width || owner.Height < owner.MinimumSize.Height)
                CorrectFormSize(owner.Height, owner.Width);
        }
    }

    /// <summary>
    /// The renderer's brushes and regions.
    /// </summary>
    internal partial class FormTitleRenderer
    {
        private SolidBrush GetWindowSolidBrush()
        {
            return windowColor;
        }

        private SolidBrush GetCaptionSolidBrush()
        {
            return owner.ContainsFocus ? captionColorActive : captionColorInactive;
        }

        /// <summary>
        /// The lower right corner of the window, in its own coordinates.
        /// </summary>
        private Point GetClientRegion()
        {
            return new Point(owner.Width, owner.Height);
        }

        /// <summary>
        /// The caption band drags the window; the rest is client area.
        /// </summary>
        private int GetOwnerFormHableRegionAtPoint(Point screenPoint)
        {
            return owner.PointToClient(screenPoint).Y < controlBoxHeight ? HTCAPTION : HTCLIENT;
        }

        private bool IsBorderLargerThanMinimumBorderSize()
        {
            var minimum = borderSizeCalculator.GetMinimumAllowedFormSize();
            return owner.Width >= minimum.Width && owner.Height >= minimum.Height;
        }
    }
}

namespace ValbeZa.GuiManager.TaskDialog
{
    /// <summary>
    /// What the task dialog tells its Notify handlers.
    /// </summary>
    public enum TaskDialogNotification
    {
        Created,
        ButtonClicked,
        Timer,
        Destroyed
    }

    /// <summary>
    /// Where the task dialog shows: over its owner, or in the middle of the screen.
    /// </summary>
    public enum TaskDialogDisplayPosition
    {
        CenterParent,
        CenterScreen
    }

    public enum TaskDialogProgressType
    {
        None,
        Normal,
        Marquee
    }

    public delegate void AlroniaTaskDialogCallBack(object sender, AlroniaTaskDialogEventArgs e);
}
