/*
 * A unit of asynchronous work that a dispatcher invokes.
 */
using System.Threading.Tasks;

namespace ValbeZa.Helper.Dispatchers
{
    public interface IInvocationItem
    {
        Task InvokeAsync();
    }
}
