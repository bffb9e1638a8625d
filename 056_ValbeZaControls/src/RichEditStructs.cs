using System;
using System.Runtime.InteropServices;

namespace ValbeZa.Controls
{
    // Rich edit control structures read and sent by AlroniaRichTextBox (user32 messages).

    [StructLayout(LayoutKind.Sequential)]
    internal struct NMHDR
    {
        public IntPtr hwndFrom;
        public IntPtr idFrom;
        public int code;
    }

    [StructLayout(LayoutKind.Sequential)]
    internal struct CHARRANGE
    {
        public int cpMin;
        public int cpMax;
    }

    /// <summary>EN_LINK notification data as a 32-bit process receives it.</summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct ENLINK
    {
        public NMHDR nmhdr;
        public int msg;
        public IntPtr wParam;
        public IntPtr lParam;
        public CHARRANGE chrg;
    }

    /// <summary>EN_LINK notification data as a 64-bit process receives it (8-byte aligned).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    internal struct ENLINK64
    {
        public NMHDR nmhdr;
        public int msg;
        public IntPtr wParam;
        public IntPtr lParam;
        public CHARRANGE chrg;
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    internal struct TEXTRANGEW
    {
        public CHARRANGE chrg;
        public IntPtr lpstrText;
    }
}
