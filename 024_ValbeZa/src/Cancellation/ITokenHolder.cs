/*
 * Holds a cancellation token that callers can read or replace, and must be disposed.
 */
using System;
using System.Threading;

namespace Cancellation
{
    internal interface ITokenHolder : IDisposable
    {
        CancellationToken GetToken();
        void SetToken(CancellationToken token);
    }
}
