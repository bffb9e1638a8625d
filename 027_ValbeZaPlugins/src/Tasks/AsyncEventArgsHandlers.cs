using System.Xml.Serialization;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;

namespace ValbeZa.Plugins.Tasks
{
    /// <summary>
    /// Holds one pending asynchronous handler task so a raiser of the event can wait on it.
    /// </summary>
    public sealed class AsyncEventArgsHandlers
    {
        private Task waiter;
        
        [XmlIgnore]
        public Task Waiter
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return waiter; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set { waiter = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddHandler(Task asyncHandler)
        {
            // While the current handler is still running, later handlers are combined with it,
            // so Waiter tracks every unfinished one.
            if (this.waiter != null && !this.waiter.IsFinished())
                asyncHandler = Task.WhenAll(this.waiter, asyncHandler);

            this.waiter = asyncHandler;
        }
    }
}
