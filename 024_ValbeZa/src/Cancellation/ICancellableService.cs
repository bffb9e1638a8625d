/*
 * Disposable service that carries a stop token, which callers can read and replace.
 */
using System;
using System.Threading;

namespace Cancellation;

internal interface ICancellableService : IDisposable
{
	CancellationToken StopToken();

	void SetStopToken(CancellationToken value);
}
