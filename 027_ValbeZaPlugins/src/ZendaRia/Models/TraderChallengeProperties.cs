using System;

namespace ValbeZa.Plugins.ZendaRia.Models
{
    /// <summary>
    /// The dates of a trader challenge; a date not reached stays DateTimeOffset.MinValue.
    /// </summary>
    public class TraderChallengeProperties
    {
        public DateTimeOffset BreachedDate { get; set; } = DateTimeOffset.MinValue;

        public DateTimeOffset PassedDate { get; set; } = DateTimeOffset.MinValue;

        public DateTimeOffset ExpirationDate { get; set; } = DateTimeOffset.MinValue;
    }
}
