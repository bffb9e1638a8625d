/*
 * Starts an asynchronous request for a feature, awaited as a Task.
 */
using System.Threading.Tasks;

namespace ValbeZa.Plugins.Features
{
    public interface IFeatureRequestor
    {
        Task RequestFeatureAsync();
    }
}
