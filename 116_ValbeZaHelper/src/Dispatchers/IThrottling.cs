/*
 * Answers whether a given invocation item can be pushed under one throttling rule.
 */
namespace ValbeZa.Helper.Dispatchers
{
    public interface IThrottling
    {
        bool CanPush(IInvocationItem invocationItem);
    }
}
