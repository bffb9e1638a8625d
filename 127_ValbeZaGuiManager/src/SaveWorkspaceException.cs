/*
 * Exception type that wraps an inner exception with a message; it is marked serializable and adds
 * no data beyond the base Exception.
 */
using System;
using System.Runtime.CompilerServices;

namespace ValbeZa.GuiManager
{
    [Serializable]
    internal class SaveWorkspaceException : Exception
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SaveWorkspaceException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
