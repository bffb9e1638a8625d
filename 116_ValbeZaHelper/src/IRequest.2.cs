/*
 * Minimal request contract: a settable integer identifier and cancellation flag.
 */
namespace ValbeZa.Helper
{
    public interface IRequest
    {
        int Id { get; set; }
        bool IsCancelled { get; set; }
    }
}
