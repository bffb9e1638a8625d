/*
 * Builds the full screener parameter set as eleven fixed groups plus a separate signal parameter.
 * It exposes the groups, a flattened sequence of all their parameters in group order, and a reset
 * of every group.
 */
using System.Collections.Generic;
using ValbeZa.EODScreener.FV.Parameters.SpecificFilterParameters;

namespace ValbeZa.EODScreener.FV.Parameters
{
    sealed internal partial class FilterParametersSet
    {
        private readonly List<FilterParametersGroup> _filterParametersGroups = new List<FilterParametersGroup>();

        /// <summary>
        /// Kept outside the group list, so GetAllParameters and Reset below never include it.
        /// </summary>
        public FpSignal FpSignal { get; private set; }

        public IEnumerable<FilterParametersGroup> Groups { get { return _filterParametersGroups; } }

        public FilterParametersSet()
        {
            _filterParametersGroups.AddRange(
                new FilterParametersGroup[]
                    {
                        new FpgLocation(), new FpgVolume(), new FpgMisc(),
                        new FpgEarnings(), new FpgPrice(), new FpgSales(),
                        new FpgReturn(), new FpgRatios(), new FpgInsider(), new FpgPriceMove(),
                        new FpgIndicators()
                    });

            FpSignal = new FpSignal();
        }

        /// <summary>
        /// Lazily yields each group's parameters in turn. Names are only checked for duplicates
        /// within a group, so the same name in two groups would be yielded twice.
        /// </summary>
        public IEnumerable<FilterParameter> GetAllParameters()
        {
            foreach (FilterParametersGroup gr in _filterParametersGroups)
            {
                foreach (FilterParameter p in gr)
                {
                    yield return p;
                }
            }
        }

        public void Reset()
        {
            _filterParametersGroups.ForEach(g => g.Reset());
        }
    }
}
