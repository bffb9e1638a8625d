/*
 * Non-generic form of the subscription handler, fixing its type argument to object.
 */
namespace ValbeZa.Helper.Handlers
{
    public class OneDfSymbolSubscribe4DifferentSubscriptionsHandler : OneDfSymbolSubscribe4DifferentSubscriptionsHandler<object>
    {
    }
}
