/*
 * Handle to an HTTP request: check Done, wait with or without a millisecond timeout, or cancel it.
 */
namespace ValbeZa.Plugins.Dispatchers
{
    public interface IHttpRequest
    {
        bool Done { get; }

        bool Wait();

        bool Wait(int millisecond);

        void Cancel();
    }
}
