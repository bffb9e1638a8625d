/*
 * Marks a canceled connection; catch blocks for OperationCanceledException also catch it.
 */
using System;
namespace Exceptions
{
    internal class ConnectionCanceledException : OperationCanceledException
    {
    }
}
