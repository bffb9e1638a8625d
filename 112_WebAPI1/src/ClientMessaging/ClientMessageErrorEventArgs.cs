/*
 * Event data pairing a ClientMsg with an Exception, both fixed at construction and returned
 * through two accessor methods.
 */
using System;
using WebAPI_1;
namespace ClientMessaging;

internal sealed class ClientMessageErrorEventArgs : EventArgs
{
	private readonly ClientMsg message;

	private readonly Exception error;

	[System.Runtime.CompilerServices.SpecialName]
	public ClientMsg Message()
	{
		return message;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public Exception Error()
	{
		return error;
	}

	/// <summary>
	/// Stores both arguments unchecked, so either accessor may return null.
	/// </summary>
	public ClientMessageErrorEventArgs(ClientMsg a, Exception b)
	{
		message = a;
		error = b;
	}
}
