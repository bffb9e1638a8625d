using System.Collections.Generic;

namespace ValbeZa.Helper
{
    /// <summary>
    /// Builds a text of values with Delimiter between each two (the chart drawings' ToString).
    /// </summary>
    public class DelimitedStringBuilder
    {
        private readonly List<string> _values = new List<string>();

        public string Delimiter { get; set; } = ToStringHelper.Pipe;

        public override string ToString()
        {
            return string.Join(Delimiter, _values);
        }
    }
}
