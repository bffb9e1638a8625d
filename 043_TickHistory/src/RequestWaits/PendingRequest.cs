/*
 * Represents one outstanding request. The constructor stores its id and the EventWaitHandle that a
 * waiter blocks on, and the other properties carry the outcome: a completion flag, an error
 * message or an O2GResponse. Nothing here signals the handle, so whoever records the outcome must
 * set these fields before signaling for a woken waiter to see them.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using fxcore2;

namespace RequestWaits;

internal class PendingRequest
{
	private string requestId;

	/// <summary>
	/// Neither created nor disposed by this class; the caller that passes it in owns its lifetime.
	/// </summary>
	private EventWaitHandle waitHandle;

	private bool isCompleted;

	private string errorMessage;

	private O2GResponse response;

	public string RequestId
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.requestId;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this.requestId = value;
		}
	}

	public EventWaitHandle WaitHandle
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.waitHandle;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this.waitHandle = value;
		}
	}

	public bool IsCompleted
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.isCompleted;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this.isCompleted = value;
		}
	}

	public string ErrorMessage
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.errorMessage;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this.errorMessage = value;
		}
	}

	public O2GResponse Response
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return this.response;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		set
		{
			this.response = value;
		}
	}

	/// <summary>
	/// Both arguments are stored as given; a null id or null handle is accepted without a check.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public PendingRequest(string requestID, EventWaitHandle requestEvent)
	{
		this.RequestId = requestID;
		this.WaitHandle = requestEvent;
	}
}
