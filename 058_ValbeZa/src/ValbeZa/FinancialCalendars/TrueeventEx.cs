using System;

namespace ValbeZa.FinancialCalendars
{
    /// <summary>
    /// A calendar grid row's release: what is released and when.
    /// </summary>
    internal sealed class TrueeventEx
    {
        public string Name { get; set; }

        public DateTime ReleasedOn { get; set; }
    }
}
