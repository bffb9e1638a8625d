/*
 * The exception the cancellation token throws when cancellation has been requested. Its protected
 * constructor rebuilds it from serialized data.
 */
using System;
using System.Security.Permissions;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace ValbeZa.Plugins.Tasks
{
    [Serializable]
    public class StopException : ApplicationException
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public StopException()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        protected StopException(SerializationInfo info, StreamingContext context) 
            : base(info, context)
        {
        }
    }
}
