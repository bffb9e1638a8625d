/*
 * Declares a COM interface with three methods so that .NET code can implement or call it through
 * COM interop.
 */
using System.Runtime.InteropServices;
using EnvDTE80;
using EnvDTE;
using System;
using System.Windows.Forms;
using Microsoft.VisualStudio.CommandBars;
namespace ValbeZa.VisualStudioWrapper
{
	/// <summary>
	/// The Guid must match the interface identifier COM uses when it queries for this interface.
	/// </summary>
	[System.Runtime.InteropServices.ComImport]
	[System.Runtime.InteropServices.Guid("00000016-0000-0000-C000-000000000046")]
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	internal interface IOleMessageFilter
	{
		/// <summary>
		/// PreserveSig returns the raw int status as the result rather than turning failure codes
		/// into exceptions.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
		int HandleInComingCall(int dwCallType, nint hTaskCaller, int dwTickCount, nint lpInterfaceInfo);

		/// <summary>
		/// Same raw int return as the method above.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
		int RetryRejectedCall(nint hTaskCallee, int dwTickCount, int dwRejectType);

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.PreserveSig)]
		int MessagePending(nint hTaskCallee, int dwTickCount, int dwPendingType);
	}
}
