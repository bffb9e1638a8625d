namespace ValbeZa.MetnorneTix5Service
{
    using System;

    using MtApi5;

    using Newtonsoft.Json;

    /// <summary>
    /// Receives the connector service's tick events (a JSON quote per expert) and hands each quote to the
    /// clients listening.
    /// </summary>
    public static class Mt5ConnectorCallback
    {
        public static event Action<Mt5Quote> NewQuote;

        public static void OnNewTick(int expertHandle, string payload)
        {
            var quote = JsonConvert.DeserializeObject<Mt5Quote>(payload);
            if (quote == null)
                return;
            quote.ExpertHandle = expertHandle;
            NewQuote?.Invoke(quote);
        }
    }
}
