/*
 * Non-generic form of the handler, with its type argument fixed to object.
 */
namespace ValbeZa.Helper.Handlers
{
    public class OneDfSymbolSubscribe4DifferentSubscriptionsHandler : OneDfSymbolSubscribe4DifferentSubscriptionsHandler<object>
    {
    }
}
