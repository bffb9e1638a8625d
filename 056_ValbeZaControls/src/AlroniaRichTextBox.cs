/*
 * A rich text box that creates its native window from the RICHEDIT50W class and handles link
 * notifications itself. WndProc first passes every message to HandleLinkMessage. For message 532
 * it reads the link details, remembers the range of the last link that has text and raises
 * LinkClicked in its 514 case; message 123 is swallowed when its point lands inside that range.
 * Only then does the base control see the message, and the cursor is set afterward. Link text is
 * fetched with EmGetTextRange through a CharBuffer that copies characters between managed memory
 * and a native block it allocates and frees.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    public class AlroniaRichTextBox : NRichTextBox
    {
        /// <summary>
        /// Message number sent to the native control to copy a character range into a
        /// caller-supplied buffer.
        /// </summary>
        private const int EmGetTextRange = 0x044B;

        public AlroniaRichTextBox()
        {
        }

        /// <summary>
        /// A box made by a designer: the container disposes it with its other components.
        /// </summary>
        public AlroniaRichTextBox(System.ComponentModel.IContainer container)
        {
            container.Add(this);
        }

        /// <summary>
        /// What the Down key does; Disabled leaves it to the text box.
        /// </summary>
        public DownBehaviorModes DownBehaviorMode { get; set; }

        /// <summary>Appends the text and a line break.</summary>
        public void WriteLine(string text)
        {
            AppendText(text + Environment.NewLine);
        }

        /// <summary>
        /// Range of the last link seen with non-empty text, start included and end excluded; at -1
        /// and -1 no character index can fall inside, so nothing is suppressed until a link has
        /// been reported.
        /// </summary>
        private int linkStart = -1;
        private int linkEnd = -1;

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref TEXTRANGEW lParam);

        protected override CreateParams CreateParams
        {
            get
            {
                var createParams = base.CreateParams;
                // Replaces the window class chosen by the base control, so the native window is
                // created from this rich edit class.
                createParams.ClassName = "RICHEDIT50W";
                return createParams;
            }
        }

        protected override void WndProc(ref Message m)
        {
            // A false result means HandleLinkMessage has already set the message result, and the
            // base control must not process the message.
            if (!HandleLinkMessage(ref m))
                return;
            base.WndProc(ref m);
            switch (m.Msg)
            {
                case 532:
                {
                    var enlink = GetLinkInfo(ref m);
                    // 513 is a left-button press over a link (hand cursor); 516 is a right-button
                    // press, which keeps the current cursor only if the range has text.
                    if (enlink.msg == 513)
                        Cursor.Current = Cursors.Hand;
                    else if (enlink.msg != 516 || string.IsNullOrEmpty(GetTextRange(enlink.chrg)))
                        Cursor.Current = Cursors.IBeam;
                    break;
                }
                case 123:
                    Cursor.Current = Cursors.IBeam;
                    break;
            }
        }

        private bool HandleLinkMessage(ref Message m)
        {
            switch (m.Msg)
            {
                case 532:
                {
                    var enlink = GetLinkInfo(ref m);
                    var link = GetTextRange(enlink.chrg);
                    if (!string.IsNullOrEmpty(link))
                    {
                        linkStart = enlink.chrg.cpMin;
                        linkEnd = enlink.chrg.cpMax;
                    }

                    if (enlink.msg == 514 && !string.IsNullOrEmpty(link))
                        OnLinkClicked(new LinkClickedEventArgs(link));

                    break;
                }
                case 123:
                {
                    var num2 = (int) m.LParam.ToInt64();
                    // Splits lParam into low and high 16-bit screen coordinates, and the short
                    // casts keep negative values; a low half of 100 and a high half of 200 give
                    // screen point (100, 200) before PointToClient.
                    var pt = PointToClient(new Point((short) (num2 & ushort.MaxValue), (short) (num2 >> 16)));
                    var cursorPosition = GetCharIndexFromPosition(pt);
                    // Positions inside the remembered link get a zero result and skip the base
                    // control, so it does not act on them.
                    if (cursorPosition >= linkStart && cursorPosition < linkEnd)
                    {
                        m.Result = new IntPtr(0);
                        return false;
                    }

                    break;
                }
            }

            return true;
        }

        private ENLINK GetLinkInfo(ref Message m)
        {
            var lParam = m.LParam;
            // The ENLINK layout depends on pointer size: a 4-byte process reads it directly, while
            // a 64-bit one reads ENLINK64 and narrows it.
            if (IntPtr.Size == 4)
                return (ENLINK) Marshal.PtrToStructure(lParam, typeof(ENLINK));
            return ConvertLink((ENLINK64) Marshal.PtrToStructure(lParam, typeof(ENLINK64)));
        }

        private string GetTextRange(CHARRANGE range)
        {
            // One extra character leaves room for the terminator; for cpMin 10 and cpMax 15 that
            // is six characters, or twelve bytes in UnicodeByteBuffer.
            CharBuffer pointer = CharBuffer.Create(range.cpMax - range.cpMin + 1);
            var textRange = default(TEXTRANGEW);
            textRange.chrg.cpMax = range.cpMax;
            textRange.chrg.cpMin = range.cpMin;
            textRange.lpstrText = pointer.AllocateNative();
            // The native block must be allocated before this call and read back after it;
            // ReadNative also frees it, so lpstrText is not valid afterward.
            SendMessage(Handle, EmGetTextRange, IntPtr.Zero, ref textRange);
            pointer.ReadNative(textRange.lpstrText);
            // GetString cuts at the first NUL, so a range with no text gives an empty string,
            // which the callers treat as no link.
            return pointer.GetString();
        }

        /// <summary>
        /// Narrows the 64-bit character positions to int and copies the remaining fields unchanged.
        /// </summary>
        private ENLINK ConvertLink(ENLINK64 link)
        {
            return new ENLINK
            {
                nmhdr = link.nmhdr,
                chrg = {
                    cpMin = (int) link.chrg.cpMin,
                    cpMax = (int) link.chrg.cpMax
                },
                msg = link.msg,
                wParam = link.wParam,
                lParam = link.lParam
            };
        }

        /// <summary>
        /// Fixed-size character storage that can be copied to a fresh native block and back. Create
        /// picks the subclass from Marshal.SystemDefaultCharSize: any size other than one byte gets
        /// UnicodeByteBuffer.
        /// </summary>
        private abstract class CharBuffer
        {
            protected int offset;

            public abstract IntPtr AllocateNative();

            public abstract string GetString();

            public abstract void ReadNative(IntPtr pointer);

            public abstract void PutString(string text);

            public static CharBuffer Create(int size)
            {
                if (Marshal.SystemDefaultCharSize != 1)
                    return new UnicodeByteBuffer(size);
                return new CharArrayBuffer(size);
            }
        }

        private class UnicodeByteBuffer : CharBuffer
        {
            private readonly byte[] buffer;

            public UnicodeByteBuffer(int size)
            {
                // Two bytes per UTF-16 character.
                buffer = new byte[size * 2];
            }

            public override IntPtr AllocateNative()
            {
                // The block starts as a copy of the managed buffer, which is all zeros when newly
                // created, so bytes the control does not write read back as terminators.
                IntPtr pointer = Marshal.AllocCoTaskMem(buffer.Length);
                Marshal.Copy(buffer, 0, pointer, buffer.Length);
                return pointer;
            }

            public override string GetString()
            {
                string text = Encoding.Unicode.GetString(buffer);
                int end = text.IndexOf('\0');
                return end < 0 ? text : text.Substring(0, end);
            }

            public override void ReadNative(IntPtr pointer)
            {
                Marshal.Copy(pointer, buffer, 0, buffer.Length);
                Marshal.FreeCoTaskMem(pointer);
            }

            public override void PutString(string text)
            {
                byte[] bytes = Encoding.Unicode.GetBytes(text);
                int num = bytes.Length;
                // Keeps at least four bytes spare; for a 12-byte buffer and a six-character string
                // (12 bytes), 16 >= 12, so num becomes 8, an even count, and the two NUL bytes
                // land at 8 and 9.
                if (4L + num >= buffer.Length)
                {
                    num = buffer.Length - 4;
                    num -= (num % 2);
                }

                Array.Copy(bytes, 0, buffer, 0, num);
                buffer[num] = (byte) '\0';
                buffer[num + 1] = (byte) '\0';
            }
        }

        private class CharArrayBuffer : CharBuffer
        {
            private readonly char[] buffer;

            public CharArrayBuffer(int size)
            {
                buffer = new char[size];
            }

            public override IntPtr AllocateNative()
            {
                // Each char takes two bytes in native memory, so the block is twice the array
                // length.
                IntPtr pointer = Marshal.AllocCoTaskMem(buffer.Length * 2);
                Marshal.Copy(buffer, 0, pointer, buffer.Length);
                return pointer;
            }

            public override string GetString()
            {
                string text = new string(buffer);
                int end = text.IndexOf('\0');
                return end < 0 ? text : text.Substring(0, end);
            }

            public override void ReadNative(IntPtr pointer)
            {
                Marshal.Copy(pointer, buffer, 0, buffer.Length);
                Marshal.FreeCoTaskMem(pointer);
            }

            public override void PutString(string text)
            {
                int num;
                // Stops two slots short of the end; with six slots and a seven-character string it
                // copies four characters and writes NULs at 4 and 5.
                for (num = 0; num < text.Length && 2 + num < buffer.Length; num++)
                    buffer[num] = text[num];
                if (num < buffer.Length) buffer[num] = '\0';
                if (num + 1 < buffer.Length) buffer[num + 1] = '\0';
            }
        }
    }
}
