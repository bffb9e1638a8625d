using System;
using System.Collections;
using Newtonsoft.Json;
using System.Linq;

namespace ValbeZa.Plugins
{
    /// <summary>
    /// A container, which contains a set of user defined strategy parameters, to save them persistently and load it afterwards.
    /// Every strategy parameters instance will be saved under the given strategy key.
    /// It is not recommended to use instrument properties instance, because the container wont be able to find it and will return null.
    /// </summary>
    public class StrategyParameterContainer : ICloneable<StrategyParameterContainer>
    {
        /// <summary>
        /// A non-generic SortedList keyed by strategy name. Keys stay in sorted order, which fixes
        /// the meaning of the index in Get(int). A null key throws.
        /// </summary>
        private SortedList _container;

        /// <summary>
        /// Initializes an instance of the <see cref="StrategyParameterContainer"/> class
        /// </summary>
        public StrategyParameterContainer()
        {
            _container = new SortedList();
        }

        /// <summary>
        /// Adds a specific instance of the <see cref="StrategyParams"/> class for a specified key (strategy)
        /// </summary>
        /// <param name="sps">The instance of the <see cref="StrategyParams"/> class to add for a specified key (strategy)</param>
        public void Add(StrategyParams sps)
        {
            // The indexer replaces an existing entry with the same strategy rather than throwing
            // on a duplicate key.
            _container[sps.StrategyName] = sps;
        }

        /// <summary>
        /// Adds or sets a strategy parameter for a specified key (strategy)
        /// </summary>
        /// <param name="strategyParameter">The <see cref="StrategyParameter"/> class to add</param>
        public void AddParameter(StrategyParameter strategyParameter)
        {
            // Get creates an empty entry when the strategy is missing, so this loop can add a
            // strategy with no parameters.
            foreach (var sp in Get(strategyParameter.Strategy).Parameters)
            {
                // No new parameter is added when the name is absent; only existing ones are
                // updated. Every parameter with that name is set, not just the first.
                if (sp.Name == strategyParameter.Name)
                    sp.Value = strategyParameter.Value;
            }
        }

        /// <summary>
        /// Removes an instance of the <see cref="StrategyParams"/> class for a specified key (strategy)
        /// </summary>
        /// <param name="strategy">Key (strategy) of an instance to remove</param>
        public void Remove(string strategy)
        {
            // Removing a strategy that is not present does nothing.
            _container.Remove(strategy);
        }

        /// <summary>
        /// Returns an instance of the <see cref="StrategyParams"/> class for a specified key (strategy). Returns new if key (strategy) nor found
        /// </summary>
        /// <param name="strategy">Key (strategy) of the instance to get</param>
        /// <returns>New instance of <see cref="StrategyParams"/> class if the key (strategy) was not found</returns>
        public StrategyParams Get(string strategy)
        {
            // The SortedList indexer returns null for a missing key instead of throwing, which
            // makes the null check below work.
            var sps = (StrategyParams)_container[strategy];

            // Creates and stores an empty entry, so even a read-only lookup grows Count and shifts
            // the indexes used by Get(int).
            if (sps == null)
                _container[strategy] = sps = new StrategyParams { StrategyName = strategy };

            return sps;
        }

        /// <summary>
        /// Gets the strategy <see cref="StrategyParameter"/> class for a specified key (strategy) and name. Returns null if not found
        /// </summary>
        /// <param name="strategy">Key (strategy) of the parameter to get</param>
        /// <param name="parameter">Name of the parameter to get</param>
        /// <returns>The <see cref="StrategyParameter"/> class for a specified key (strategy) and name. Returns null if not found</returns>
        public StrategyParameter GetParameter(string strategy, string parameter)
        {
            return Get(strategy).GetParam(parameter);
        }

        /// <summary>
        /// Sets a strategy parameter <see cref="StrategyParameter"/> value for a specified key (strategy) and name
        /// </summary>
        /// <param name="strategy">Key (strategy) of the parameter to set</param>
        /// <param name="name">Name of the parameter to set</param>
        /// <param name="value">Value of the parameter to set</param>
        public void SetParameterValue(string strategy, string name, object value)
        {
            foreach (var item in Get(strategy).Parameters)
            {
                // Names compare with ordinal, case-sensitive string equality.
                if (item.Name == name)
                    item.SetValue(value);
            }
        }

        /// <summary>
        /// Gets the generic class, inherited from <see cref="StrategyParameter"/> for a specified key (strategy) and name
        /// </summary>
        /// <param name="strategy">Key (strategy) of the parameter to get</param>
        /// <param name="name">Name of the parameter to get</param>
        /// <returns>The value of the generic type, inherited from <see cref="StrategyParameter"/></returns>
        public object GetParameterValue(string strategy, string name)
        {
            return Get(strategy).GetParam(name)?.Value;
        }

        /// <summary>
        /// Gets the count of contained <see cref="StrategyParams"/> instances
        /// </summary>
        public int Count
        {
            get { return _container.Count; }
        }

        /// <summary>
        /// Removes all <see cref="StrategyParams"/> instances from this container 
        /// </summary>
        public void Clear()
        {
            _container.Clear();
        }

        /// <summary>
        /// Gets the <see cref="StrategyParams"/> instance with specified index or null if index wasn't found
        /// </summary>
        /// <param name="index">Index of container item to get</param>
        public StrategyParams Get(int index)
        {
            // Indexes follow the sorted order of the strategy names. An index out of range returns
            // null instead of throwing.
            return index >= 0 && index < _container.Count ? (StrategyParams)_container.GetByIndex(index) : null;
        }

        /// <summary>
        /// MemberwiseClone leaves the clone pointing at this instance's SortedList; the CloneFrom
        /// step gives the clone its own list.
        /// </summary>
        public StrategyParameterContainer Clone()
        {
            var clone = (StrategyParameterContainer)MemberwiseClone();
            clone.CloneFrom(this);
            return clone;
        }

        private void CloneFrom(StrategyParameterContainer source)
        {
            // The memberwise clone still shares the source's list: give it its own, with copied entries.
            _container = new SortedList();
            foreach (DictionaryEntry entry in source._container)
                _container[entry.Key] = ((StrategyParams)entry.Value).Clone();
        }

        object ICloneable.Clone()
        {
            return Clone();
        }
    }
}
