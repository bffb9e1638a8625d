/*
 * Copies a native bitmap descriptor into a managed struct and wraps its pixel buffer in a
 * System.Drawing Bitmap, treating the pixels as 24-bit RGB.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;

namespace raldaNo.InterfaceLib
{
	internal static class BitmapMarshalHelper
	{
		public static Bitmap marshal(IntPtr ptrBitmapInfo)
		{
			var structBitmap = (BitmapStructDll)Marshal.PtrToStructure(ptrBitmapInfo, typeof(BitmapStructDll));
			// This Bitmap constructor reads pixels straight from pBuffer, so that native memory
			// must outlive the Bitmap.
			return new Bitmap(
				(Int32)structBitmap.uiWidth,
				(Int32)structBitmap.uiHeight, 
				(Int32)structBitmap.uiStride, 
				PixelFormat.Format24bppRgb, 
				structBitmap.pBuffer
			);
		}

		public enum BitmapTypeEnum
		{
			Unknown = 0,
			RGB8 = 1
		};

		/// <summary>
		/// With Pack = 1, the four 32-bit fields and the enum sit back to back, which puts pBuffer
		/// at byte offset 20.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		public struct BitmapStructDll
		{
			public UInt32 uiWidth;
			public UInt32 uiHeight;
			public UInt32 uiStride;
			public BitmapTypeEnum eType;
			public UInt32 uiLenght;
			public IntPtr pBuffer;
		}
	}
}
