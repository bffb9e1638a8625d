/*
 * Keeps one managed string as an ANSI copy in COM task memory for passing to native code. The old
 * copy is freed whenever the string is replaced and again on Dispose.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Ralvotor.QuotesMgr
{
	class auto_str_to_native : IDisposable
	{
		private IntPtr mUnmanaged;

		public auto_str_to_native( string managedString )
		{
			this.setString(managedString);
		}

		public auto_str_to_native()
		{
			mUnmanaged = IntPtr.Zero;
		}

		/// <summary>
		/// Frees any previous copy before allocating the new one, so repeated calls do not leak. A
		/// null string yields a zero pointer, which getString then reports as null.
		/// </summary>
		public void setString( string managedString )
		{
			if( IntPtr.Zero != mUnmanaged)
			{
				Marshal.FreeCoTaskMem(mUnmanaged);
			}
			IntPtr pStr = Marshal.StringToCoTaskMemAnsi(managedString);
			mUnmanaged = pStr;
		}
		
		unsafe public sbyte* getString()
		{
			if( IntPtr.Zero == mUnmanaged )
			{
				return null;
			}
			// The returned pointer stays valid only until the next setString or Dispose frees the
			// buffer.
			return (sbyte*)mUnmanaged.ToPointer();
		}

		private void freeString()
		{
			Marshal.FreeCoTaskMem(mUnmanaged);
			mUnmanaged = IntPtr.Zero;
		}

		#region IDisposable Members

		protected virtual void Dispose( bool disposing )
		{
			freeString();
		}

		public void Dispose()
		{
			Dispose( true );
			GC.SuppressFinalize( this );
		}

		#endregion
	}
}
