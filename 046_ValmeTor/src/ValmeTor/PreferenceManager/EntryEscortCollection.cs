/*
 * Keeps entry escorts (IEntryBase) in the inherited escort list. Clone copies each entry escort
 * through CloneEscort. Combine adds another collection's escorts that this list does not already
 * hold. The GetEscort overloads find by name or index and give null when the item found is not an
 * entry escort.
 */
using ValbeZa.Plugins;
using System.Collections.Generic;

namespace ValmeTor.PreferenceManager
{
    public partial class EntryEscortCollection
    : EscortManager
    {
        /// <summary>
        /// Has no core; Clone uses this, so a clone's Core is null.
        /// </summary>
        public EntryEscortCollection() : base(null)
        {
        }

        /// <summary>
        /// An empty collection for the analyzer session's escorts of the given setup type.
        /// </summary>
        public EntryEscortCollection(string analyzerSession, ICore core, SetupType setupType) : base(core)
        {
        }

        public override EscortManager Clone()
        {
            var cln = new EntryEscortCollection();

            // Items that are not IEntryBase are left out of the copy.
            escorts.ForEach(s =>
            {
                IEntryBase obj = s as IEntryBase;
                if(obj != null)
                    cln.escorts.Add(obj.CloneEscort());
            }
            );

            return cln;
        }

        private List<object> AddEntryEscort(string escortName, AnalyzerSession session, IEntryBase eobj, List<object> list)
        {
            if(eobj != null)
            {
                // For example, "S1.Entry_X" is added only when no escort's ToString equals it; the
                // same list is returned either way.
                var displayName = $"{session.GetSessionName()}.{escortName}";
                if(Check4EscortName(displayName))
                    list.Add(eobj);
            }

            return list;
        }

        public void Combine(EntryEscortCollection otherCollection)
        {
            // Combine Entry escortlist with given list ("Metric Generator" scripts)
            otherCollection.GetEScriptList(ref escorts);
        }

        public IEntryBase GetEscort(string escortName)
        {
            IEntryBase escort = base.GetEscortObject(escortName) as IEntryBase;

            return escort;
        }

        /// <summary>
        /// Hides the base GetEscort(int). An index outside the list throws from the list indexer.
        /// </summary>
        public new IEntryBase GetEscort(int index)
        {
            IEntryBase escort = null;

            if(base.GetEscort(index) is IEntryBase obj)
                escort = obj;

            return escort;
        }
    }
}
