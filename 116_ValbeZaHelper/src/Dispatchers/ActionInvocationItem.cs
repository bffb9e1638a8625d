/*
 * An IInvocationItem that wraps an Action delegate given to its constructor. InvokeAsync is the
 * IInvocationItem member and returns a Task.
 */
using System;
using System.Threading.Tasks;
using ValbeZa.Plugins;

namespace ValbeZa.Helper.Dispatchers
{
    public sealed class ActionInvocationItem : IInvocationItem
    {
        private readonly Action action;

        public Action Action { get { return null; } }

        public ActionInvocationItem(Action action)
        {
        }

        public Task InvokeAsync()
        {
            return null;
        }
    }
}
