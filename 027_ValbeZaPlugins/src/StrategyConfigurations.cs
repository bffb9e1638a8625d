/*
 * Keeps strategy configurations in a SortedList keyed by each configuration's EntryEscort, with
 * add, remove and lookup by that key and a deep copy. Cloning rebuilds the list from copies of
 * each entry, so edits made to a clone's configurations leave the source untouched.
 */
using System;
using System.Collections;

namespace ValbeZa.Plugins
{
    public class StrategyConfigurations : ICloneable<StrategyConfigurations>, ICloneable
    {
        #region Fields

        private readonly SortedList list;

        #endregion

        #region Constructor

        public StrategyConfigurations()
        {
            list = new SortedList();
        }

        #endregion

        #region Methods

        public void AddStrategy(StrategyConfiguration sc)
        {
            // Indexer assignment replaces any existing entry with the same EntryEscort instead of
            // throwing, while a null EntryEscort makes SortedList throw.
            list[sc.EntryEscort] = sc;
        }

        public void RemoveStrategy(string key)
        {
            list.Remove(key);
        }

        public StrategyConfiguration GetStrategy(string key)
        {
            if (!list.ContainsKey(key))
                return null;

            return (StrategyConfiguration)list[key];
        }

        #endregion

        #region Properties

        public SortedList List => list;

        #endregion

        #region ICloneable<StrategyConfigurations>

        public StrategyConfigurations Clone()
        {
            var clone = new StrategyConfigurations();

            foreach (DictionaryEntry entry in list)
            {
                if (entry.Value is StrategyConfiguration sc)
                    clone.AddStrategy(sc.Clone());
            }

            return clone;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        #endregion
    }
}
