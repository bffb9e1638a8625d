namespace ValbeZa.CoreComponents.AgenaClock
{
    /// <summary>
    /// Hands a request to whoever answers it (a dialog) and gives back the answer; null when it was cancelled.
    /// </summary>
    internal sealed class MessageParker
    {
        public static readonly MessageParker Instance = new MessageParker();

        public void GetMessage<TResult>(IParkedRequest<TResult> request, out TResult result) where TResult : class
        {
            result = request.Answer();
        }
    }

    internal interface IParkedRequest<TResult> where TResult : class
    {
        TResult Answer();
    }
}
