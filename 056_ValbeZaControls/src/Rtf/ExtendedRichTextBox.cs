using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ValbeZa.Controls
{
    /// <summary>
    /// Rich text box that also switches numbered paragraphs on and off for the selection.
    /// </summary>
    public class ExtendedRichTextBox : RichTextBox
    {
        private const int EmGetParaFormat = 0x043D;
        private const int EmSetParaFormat = 0x0447;
        private const int PfmNumbering = 0x00000020;
        private const short PfnArabic = 2;

        [StructLayout(LayoutKind.Sequential)]
        private struct PARAFORMAT
        {
            public int cbSize;
            public int dwMask;
            public short wNumbering;
            public short wReserved;
            public int dxStartIndent;
            public int dxRightIndent;
            public int dxOffset;
            public short wAlignment;
            public short cTabCount;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public int[] rgxTabs;
        }

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref PARAFORMAT lParam);

        /// <summary>
        /// Whether the selected paragraphs are numbered (1, 2, 3 ...).
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool SelectionNumbering
        {
            get
            {
                var format = NewParaFormat(PfmNumbering);
                SendMessage(this.Handle, EmGetParaFormat, IntPtr.Zero, ref format);
                return format.wNumbering == PfnArabic;
            }
            set
            {
                var format = NewParaFormat(PfmNumbering);
                format.wNumbering = value ? PfnArabic : (short)0;
                SendMessage(this.Handle, EmSetParaFormat, IntPtr.Zero, ref format);
            }
        }

        private static PARAFORMAT NewParaFormat(int mask)
        {
            return new PARAFORMAT
            {
                cbSize = Marshal.SizeOf(typeof(PARAFORMAT)),
                dwMask = mask,
                rgxTabs = new int[32]
            };
        }
    }
}
