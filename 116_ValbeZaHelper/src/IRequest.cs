/*
 * Identifies a request by a read-only Id with a settable cancellation flag.
 */
namespace ValbeZa.Helper
{
    public interface IRequest
    {
        int Id { get; }
        bool IsCancelled { get; set; }
    }
}
