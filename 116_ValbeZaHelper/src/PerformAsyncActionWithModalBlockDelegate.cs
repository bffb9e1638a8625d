using System.Threading;
using System.Threading.Tasks;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Work run while the GUI is blocked by a modal wait window; the token is cancelled when the
    /// user cancels the wait.
    /// </summary>
    public delegate Task PerformAsyncActionWithModalBlockDelegate(CancellationToken cancellationToken);
}
