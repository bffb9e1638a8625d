/*
 * Keeps stop escorts (IStopBase) in the inherited escort list. Clone copies each stop escort
 * through CloneEscort, and Combine adds another collection's escorts that this list does not
 * already hold. GetEscort by name or index gives null when the item found is not a stop escort.
 * InitialStopEscortCollection reuses all of this and only overrides Clone, so a copy keeps its
 * type.
 */
using ValbeZa.Plugins;
using System.Collections.Generic;

namespace ValmeTor.PreferenceManager
{
    public partial class StopEscortCollection
    : EscortManager
    {
        /// <summary>
        /// Has no core; the Clone overrides use this, so copies have a null Core.
        /// </summary>
        public StopEscortCollection() : base(null)
        {
        }

        /// <summary>
        /// An empty collection for the analyzer session's escorts of the given setup type.
        /// </summary>
        public StopEscortCollection(string analyzerSession, ICore core, SetupType setupType) : base(core)
        {
        }

        /// <summary>
        /// The display name joins the session name and escort name with a dot, as in "S1.Stop_X".
        /// It is added only when no escort's ToString equals it; the given list is returned either
        /// way.
        /// </summary>
        private List<object> AddStopEscort(string escortName, AnalyzerSession session, IStopBase eobj, List<object> list)
        {
            if(eobj != null)
            {
                string displayName = $"{session.GetSessionName()}.{escortName}";
                if(Check4EscortName(displayName))
                    list.Add(eobj);
            }

            return list;
        }

        public void Combine(StopEscortCollection otherCollection)
        {
            // Combine Stop escortlist with given lists ("Metric Generator" scripts, current active analyzer)
            otherCollection.GetEScriptList(ref escorts);
        }

        public override EscortManager Clone()
        {
            StopEscortCollection cln = new StopEscortCollection();

            // Each IStopBase gets its own copy, so changing the clone leaves this collection
            // alone; other items are dropped.
            escorts.ForEach(s =>
            {
                IStopBase obj = s as IStopBase;
                if(obj != null)
                    cln.escorts.Add(obj.CloneEscort());
            }
            );

            return cln;
        }

        public IStopBase GetEscort(string escortName)
        {
            IStopBase escort = null;

            // The name lookup compares each escort's ToString with escortName and takes the first
            // match.
            if(base.GetEscortObject(escortName) is IStopBase obj)
                escort = obj;

            return escort;
        }

        /// <summary>
        /// Hides the base GetEscort(int). An index outside the list throws from the list indexer.
        /// </summary>
        public new IStopBase GetEscort(int index)
        {
            IStopBase escort = null;

            if(base.GetEscort(index) is IStopBase obj)
                escort = obj;

            return escort;
        }
    }

    public partial class InitialStopEscortCollection : StopEscortCollection
    {
        /// <summary>
        /// Without this override, Clone would give a plain StopEscortCollection and lose the
        /// subclass type.
        /// </summary>
        public override EscortManager Clone()
        {
            InitialStopEscortCollection cln = new InitialStopEscortCollection();

            escorts.ForEach(s =>
            {
                IStopBase obj = s as IStopBase;
                if(obj != null)
                    cln.escorts.Add(obj.CloneEscort());
            }
            );

            return cln;
        }
    }
}
