using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ValbeZa.Plugins.Instruments
{
    /// <summary>
    /// Serializable class (plugin) that contains a list of options and the corresponding helper methods and properties.
    /// </summary>
    public sealed class AvailableOptionsParameters
    {
        #region private properties

        // backing field for solving serialization issues while not losing the property name (-> better naming convention)
        private readonly IList<OptionParameter> _options = new List<OptionParameter>();

        #endregion


        #region public properties

        /// <summary>
        /// Gets a list of all available OptionParameters.
        /// </summary>
        public IList<OptionParameter> Parameters { get { return _options; } }

        #endregion

        #region constructor

        /// <summary>
        /// Creates a new empty list of option parameters.
        /// </summary>
        public AvailableOptionsParameters()
        {
        }

        /// <summary>
        /// Copy constructor. Clones a list of option parameters.
        /// </summary>
        public AvailableOptionsParameters(IEnumerable<OptionParameter> collection)
        {
            // add the cloned option parameters to this collection
            _options = collection.Select(p => p.Clone()).ToList();
        }

        #endregion


        /// <summary>
        /// Joins each parameter's text with a trailing space, so a non-empty result ends in a space
        /// and an empty list gives an empty string.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sbParameters = new StringBuilder();
            foreach (OptionParameter options in _options)
                sbParameters.Append(options + " ");
            return sbParameters.ToString();
        }
    }
}
