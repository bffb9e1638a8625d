/*
 * Declares a registry over a private dictionary that maps request id strings to PendingRequest
 * objects. Its methods take either a request, a request id with an O2GResponse, or a request id
 * with an error text.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using fxcore2;
using RequestWaits;

namespace RequestRegistries;

internal class PendingRequestRegistry
{
	/// <summary>
	/// Readonly, so the same dictionary lives as long as the registry. The default string comparer
	/// is ordinal and case-sensitive, so ids must match exactly.
	/// </summary>
	private readonly Dictionary<string, PendingRequest> requests = new Dictionary<string, PendingRequest>();

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Add(PendingRequest request)
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool CompleteRequest(string requestID, O2GResponse response)
	{
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsMatchingRequest(string requestID, string error)
	{
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void Clear()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private bool SetRequestResult(string requestID, string error, O2GResponse response)
	{
		return true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public PendingRequestRegistry()
	{
	}
}
