/*
 * Describes a filter parameter whose id, heading, display type and description are passed in at
 * construction instead of being fixed by a subclass. It also carries numeric bounds, an optional
 * step and a list of range states that callers set after construction. Its choice list holds one
 * value built with no arguments, so SetValueById either matches that value's Id or falls back to
 * it.
 */
using System.Collections.Generic;
using System.Linq;
using ValbeZa.EODScreener.InternalEod.PluginStates;
using ValbeZa.Internal.Eod.Parameters;

namespace ValbeZa.EODScreener.InternalEod.Parameters
{
    internal sealed class FilterParameterGeneral : FilterParameter
    {
        private readonly string _id;
        private readonly string _displayName;
        private readonly DisplayType _displayType;
        private readonly string _description;

        /// <summary>
        /// Min and Max start at 0, while Step and Ranges start at null. Each is stored as given
        /// through its property.
        /// </summary>
        private float _min;
        private float _max;
        /// <summary>
        /// Step is nullable, so "no step" is kept apart from a step of 0.
        /// </summary>
        private float? _step;
        private List<FilterParamRangeState> _ranges;

        /// <summary>
        /// Stores the four read-only identity fields. The bounds, step and ranges are left for
        /// callers to assign afterwards.
        /// </summary>
        public FilterParameterGeneral(
            string id,
            string displayName,
            DisplayType displayType,
            string description)
        {
            _id = id;
            _displayName = displayName;
            _displayType = displayType;
            _description = description;
        }

        public float Min
        {
            get { return _min; }
            set { _min = value; }
        }

        public float Max
        {
            get { return _max; }
            set { _max = value; }
        }

        public float? Step
        {
            get { return _step; }
            set { _step = value; }
        }

        public List<FilterParamRangeState> Ranges
        {
            get { return _ranges; }
            set { _ranges = value; }
        }

        public override string Id { get { return _id; } }
        public override string DisplayName { get { return _displayName; } }
        public DisplayType DisplayType { get { return _displayType; } }

        /// <summary>
        /// Yields exactly one default-constructed FilterParamValue as the whole choice list.
        /// </summary>
        protected override IEnumerable<FilterParamValue> CreateValues()
        {
            yield return new FilterParamValue();
        }

        /// <summary>
        /// SingleOrDefault throws if two values share the id. When nothing matches, First() is
        /// used, so an unknown id selects the first value instead of leaving CurrentValue unset.
        /// </summary>
        public override void SetValueById(string id)
        {
            CurrentValue = Values.SingleOrDefault(x => x.Id == id) ?? Values.First();
        }
    }
}
