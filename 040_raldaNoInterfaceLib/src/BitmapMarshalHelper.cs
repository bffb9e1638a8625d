/*
 * Copies a native bitmap description into a managed Bitmap, accepting only the BGRX8 layout and
 * returning null for every other type.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;

namespace raldaNo.InterfaceLib
{
    internal static class BitmapMarshalHelper
    {
        public static Bitmap marshal(IntPtr ptrBitmapInfo)
        {
            // get struct with pointer
            BitmapStructDll structBitmapInfo = (BitmapStructDll)Marshal.PtrToStructure(ptrBitmapInfo, typeof(BitmapStructDll));

            // only accept type after normalization
            if (BitmapTypeEnum.BGRX8 == (BitmapTypeEnum)structBitmapInfo.iType)
            {
                // Wraps the native pixel buffer in place and uses the native stride, so rows
                // padded beyond width times four bytes are stepped over correctly.
                Bitmap bmpTemp = new Bitmap(
                    (int)structBitmapInfo.uiWidth, 
                    (int)structBitmapInfo.uiHeight,
                    (int)structBitmapInfo.uiStride,
                    PixelFormat.Format32bppRgb,
                    structBitmapInfo.pBuffer);

                // de-attatch buffer from native lifetime
                Bitmap bmpResult = new Bitmap(bmpTemp);
                // The copy owns its own pixels, so it stays valid after the native buffer is
                // released.
                return bmpResult;
            }

            return null;
        }

        public enum BitmapTypeEnum
        {
            Unknown = 0,
            RGB8 = 1,
            BGR8 = 2,
            BGRX8 = 3,
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BitmapStructDll
        {
            public uint uiWidth;
            public uint uiHeight;
            public uint uiStride;
            /// <summary>
            /// Read as an unsigned int and cast to BitmapTypeEnum; only the value 3 (BGRX8) is
            /// accepted.
            /// </summary>
            public uint iType;
            public IntPtr pBuffer;
            public uint uiLenght;
        }
    }
}
