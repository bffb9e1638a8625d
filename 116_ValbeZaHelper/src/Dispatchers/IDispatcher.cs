/*
 * Contract for invoking items asynchronously, exposing a set of throttling rules alongside the
 * invoker.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ValbeZa.Helper.Dispatchers
{
    public interface IDispatcher
    {
        IEnumerable<IThrottling> Throttles { get; }
        Task<IInvocationItem> InvokeAsync(IInvocationItem item);
    }
}
