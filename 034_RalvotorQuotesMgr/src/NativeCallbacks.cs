using System;
using System.Runtime.InteropServices;

namespace Ralvotor.QuotesMgr
{
	// The native side of each adapter: the table of entry points the native task calls, one function pointer per
	// event, each made from the adapter's delegate of that event.

	[StructLayout( LayoutKind.Sequential )]
	struct NativeUpdateInstrumentsCallback
	{
		public IntPtr onTaskFailed;
		public IntPtr onTaskCompleted;
		public IntPtr onTaskCanceled;
	}

	[StructLayout( LayoutKind.Sequential )]
	struct NativeUpdateQuotesCatalogCallback
	{
		public IntPtr onTaskFailed;
		public IntPtr onTaskCompleted;
		public IntPtr onTaskCanceled;
	}

	[StructLayout( LayoutKind.Sequential )]
	struct NativePrepareQuotesCallback
	{
		public IntPtr update;
		public IntPtr onTaskCompleted;
		public IntPtr onTaskCanceled;
	}

	[StructLayout( LayoutKind.Sequential )]
	struct NativeRemoveQuotesCallback
	{
		public IntPtr update;
		public IntPtr onTaskCompleted;
		public IntPtr onTaskCanceled;
	}

	[StructLayout( LayoutKind.Sequential )]
	struct NativeReceiveBarQuotesCallback
	{
		public IntPtr nextBarQuote;
		public IntPtr onTaskFailed;
		public IntPtr onTaskCompleted;
		public IntPtr onTaskCanceled;
	}

	/// <summary>
	/// Copies a callback table into native memory, where the native task can read it, and frees it.
	/// </summary>
	static class NativeMemory
	{
		unsafe internal static T* copy<T>( T value ) where T : unmanaged
		{
			T* ptr = (T*)Marshal.AllocHGlobal( sizeof( T ) );
			*ptr = value;
			return ptr;
		}

		unsafe internal static void free( void* ptr )
		{
			if( ptr != null )
			{
				Marshal.FreeHGlobal( (IntPtr)ptr );
			}
		}

		unsafe internal static void check( void* ptr, object owner )
		{
			if( ptr == null ) throw new ObjectDisposedException( owner.GetType().Name );
		}

		internal static IntPtr entry( Delegate d )
		{
			return Marshal.GetFunctionPointerForDelegate( d );
		}
	}

	internal partial class UpdateInstrumentsCallbackHandle
	{
		unsafe public void set( NativeUpdateInstrumentsCallback callback ) { clear(); mPtr = NativeMemory.copy( callback ); }
		unsafe public void clear() { NativeMemory.free( mPtr ); mPtr = null; }
	}

	internal partial class UpdateQuotesCallbackHandle
	{
		unsafe public void set( NativeUpdateQuotesCatalogCallback callback ) { clear(); mPtr = NativeMemory.copy( callback ); }
		unsafe public void clear() { NativeMemory.free( mPtr ); mPtr = null; }
	}

	internal partial class PrepareQuotesCallbackHandle
	{
		unsafe public void set( NativePrepareQuotesCallback callback ) { clear(); mPtr = NativeMemory.copy( callback ); }
		unsafe public void clear() { NativeMemory.free( mPtr ); mPtr = null; }
	}

	internal partial class RemoveQuotesCallbackHandle
	{
		unsafe public void set( NativeRemoveQuotesCallback callback ) { clear(); mPtr = NativeMemory.copy( callback ); }
		unsafe public void clear() { NativeMemory.free( mPtr ); mPtr = null; }
	}

	internal partial class ReceiveBarQuotesCallbackHandle
	{
		unsafe public void set( NativeReceiveBarQuotesCallback callback ) { clear(); mPtr = NativeMemory.copy( callback ); }
		unsafe public void clear() { NativeMemory.free( mPtr ); mPtr = null; }
	}

	// The task handles hold the native task, which the native library owns: clearing drops the pointer only.

	unsafe partial class UpdateInstrumentsTaskHandle
	{
		public void set( quotesmgr.IUpdateInstrumentsTask* task ) { mPtr = task; }
		public void clear() { mPtr = null; }
	}

	internal partial class UpdateQuotesTaskHandle
	{
		unsafe public void set( quotesmgr.IUpdateQuotesCatalogTask* task ) { mPtr = task; }
		unsafe public void clear() { mPtr = null; }
	}
}
