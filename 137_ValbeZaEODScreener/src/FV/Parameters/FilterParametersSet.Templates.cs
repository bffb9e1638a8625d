using System.Linq;

namespace ValbeZa.EODScreener.FV.Parameters
{
    /// <summary>
    /// What a saved template applies to the set: its symbols and its parameters found by name.
    /// </summary>
    internal sealed partial class FilterParametersSet
    {
        public string Symbols { get; private set; }

        public void Apply2Parameters(string symbols)
        {
            Symbols = symbols;
        }

        public FilterParameter GetParameter(string name)
        {
            return GetAllParameters().FirstOrDefault(p => p.Name == name);
        }
    }
}
