/*
 * Hands out per-session escort collections (entry, stop, initial stop, target and combined
 * stop/target) from two kinds of store. Static dictionaries keyed by a type prefix plus the
 * session name are shared by every SetupManager, and private Get...Link helpers read them,
 * returning null for a missing key. GetAllEntries and GetAllStopEscorts fill instance lists on
 * demand, creating a collection with Core the first time a session is asked for. Some public
 * getters check the link for null; GetStopEscorts, GetInitialStopEscorts, GetTargetEscorts and
 * GetStopTargetStopEscorts do not, so they need the session to be registered already.
 */
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValmeTor.PreferenceManager
{
    public class SetupManager
    {
        private readonly List<SessionCollectionLink> entryEscortsManager = new List<SessionCollectionLink>();                   //for all entry scripts
        /// <summary>
        /// GetAllEntries fills this list with at most one link per session name; unlike the static
        /// dictionaries, it belongs to this SetupManager instance alone.
        /// </summary>
        private readonly List<SessionCollectionLink> entryScriptedEscortsManager = new List<SessionCollectionLink>();           //for all entry scripts
        private readonly List<SessionCollectionLink> stopEscortsManager = new List<SessionCollectionLink>();                    //for all stop scripts excluding Initial stop script
        private readonly List<SessionCollectionLink> initialStopEscortsManager = new List<SessionCollectionLink>();             //for initial stops script
        private readonly List<SessionCollectionLink> targetEscortsManager = new List<SessionCollectionLink>();                  //for all target scripts including Initial Target Script
        /// <summary>
        /// Passed to every collection that GetAllEntries and GetAllStopEscorts create.
        /// </summary>
        private readonly ICore core;

        #region Public Properties

        public ICore Core
        {
            get { return core; }
        }


        #endregion //Public Properties

        #region Static Fields

        /// <summary>
        /// These are static, so every SetupManager instance sees the same links; keys are a prefix
        /// (Entries, Stops, StopsTargets, Targets) followed by the session name.
        /// </summary>
        private static readonly Dictionary<string, SessionCollectionLink> entryEscorts;                     //stores both entry script and entry condition, entry and escortForm process with this data
        private static readonly Dictionary<string, SessionCollectionLink> stopTargetEscorts;                //stores both stop and target scripts and their conditions
        private static readonly Dictionary<string, SessionCollectionLink> stopEscorts;                      //stores stop scripts except from Initial Stop Script
        private static readonly Dictionary<string, SessionCollectionLink> initialStopEscorts;               //initial Stops
        private static readonly Dictionary<string, SessionCollectionLink> targetEscorts;                    //stores target script except from Initial Target Script


        #endregion

        static SetupManager()
        {
            entryEscorts = new Dictionary<string, SessionCollectionLink>();
            stopTargetEscorts = new Dictionary<string, SessionCollectionLink>();
            stopEscorts = new Dictionary<string, SessionCollectionLink>();
            initialStopEscorts = new Dictionary<string, SessionCollectionLink>();
            targetEscorts = new Dictionary<string, SessionCollectionLink>();
        }

        public SetupManager(ICore core)
        {
            this.core = core;
        }

        public void CleanUp()
        {
        }

        /// <summary>
        /// The key is the prefix "Entries" plus the session, so session "S1" is looked up as
        /// "EntriesS1"; a missing key gives null rather than an exception.
        /// </summary>
        private SessionCollectionLink GetEntriesEscortLink(string analyzerSession)
        {
            var key = $"Entries{analyzerSession}";
            if (entryEscorts.ContainsKey(key))
                return entryEscorts[key];
            return null;
        }

        public void ReloadEntries(string analyzerSession, SetupType setupType)
        {               
        }

        public EntryEscortCollection GetEscortEntries(string analyzerSession)
        {
            return null;
        }

        public EntryEscortCollection GetEntries(string analyzerSession, SetupType setupType)
        {
            return null;
        }

        public void RenewEntries(string analyzerSession)
        {
        }

        public void RenewStops(string analyzerSession)
        {
        }

        public void RenewTargets(string analyzerSession)
        {
        }

        /// <summary>
        /// The collections are concatenated in a fixed order: entries, then stops, then targets.
        /// A collection that is null for the session is skipped.
        /// </summary>
        public List<IEscortBase> GetAllConditions(string analyzerSession)
        {
            var conditions = new List<IEscortBase>();
            var entries = GetEntryConditions(analyzerSession);
            if (entries != null)
                conditions.AddRange(entries.List);
            var stops = GetStopConditionsManager(analyzerSession);
            if (stops != null)
                conditions.AddRange(stops.List);
            var targets = GetTargetConditions(analyzerSession);
            if (targets != null)
                conditions.AddRange(targets.List);
            return conditions;
        }

        /// <summary>
        /// The explicit cast throws InvalidCastException if the link stored under the Entries key
        /// holds some other collection type.
        /// </summary>
        public EntryEscortCollection GetEntryConditions(string analyzerSession)
        {
            var analyzerSessionLink = GetEntriesEscortLink(analyzerSession);
            if (analyzerSessionLink != null)
                return (EntryEscortCollection)analyzerSessionLink.EscortManager;
            return null;
        }

        /// <summary>
        /// The scripted entry conditions kept with the session's entry link; null when the session has none.
        /// </summary>
        public EntryEscortCollection GetScriptedEntryConditions(string analyzerSession)
        {
            // Unlike GetEntryConditions, the as-cast yields null instead of throwing when the
            // scripted manager is not an EntryEscortCollection.
            return GetEntriesEscortLink(analyzerSession)?.ScriptedConditionsManager as EntryEscortCollection;
        }

        public StopEscortCollection GetStopConditionsManager(string analyzerSession)
        {
            return null;
        }

        public StopEscortCollection GetScriptedStopConditionsManager(string analyzerSession)
        {
            return null;
        }

        public TargetEscortCollection GetTargetConditions(string analyzerSession)
        {
            return null;
        }

        public TargetEscortCollection GetScriptedTargetConditions(string analyzerSession)
        {
            return null;
        }

        public EntryEscortCollection GetEntryEscorts(string analyzerSession)
        {
            return null;
        }

        /// <summary>
        /// Get-or-create: the first call for session "A" adds a link holding a new
        /// EntryEscortCollection("A", Core, SetupType.Entry), and later calls return that same
        /// instance. The collection lives only in the instance list, so GetEntryConditions and
        /// IsEntryEscort, which read the static dictionary, do not see it.
        /// </summary>
        public EntryEscortCollection GetAllEntries(string analyzerSession)
        {
            if (entryScriptedEscortsManager.Find(e => e.analyzerSession == analyzerSession) == null)
                entryScriptedEscortsManager.Add(new SessionCollectionLink
                {
                    analyzerSession = analyzerSession,
                    EscortManager = new EntryEscortCollection(analyzerSession, Core, SetupType.Entry)
                });
            // This second Find cannot come back null, because the step above has just added a link
            // for the session if none existed.
            var sessionCollection = (EntryEscortCollection)entryScriptedEscortsManager.Find(e => e.analyzerSession == analyzerSession).EscortManager;
            return sessionCollection;
        }

        private SessionCollectionLink GetStopEscortLink(string analyzerSession)
        {
            // Uses the same "Stops" prefix as GetInitialStopEscortLink, but reads a different
            // dictionary, so the two keys never collide.
            var key = $"Stops{analyzerSession}";
            if (stopEscorts.ContainsKey(key))
                return stopEscorts[key];
            return null;
        }

        /// <summary>
        /// Same get-or-create pattern as GetAllEntries, with a StopEscortCollection built for
        /// SetupType.Stop.
        /// </summary>
        public StopEscortCollection GetAllStopEscorts(string analyzerSession)
        {
            if (stopEscortsManager.Find(e => e.analyzerSession == analyzerSession) == null)
                stopEscortsManager.Add(new SessionCollectionLink
                {
                    analyzerSession = analyzerSession,
                    EscortManager = new StopEscortCollection(analyzerSession, Core, SetupType.Stop)
                });
            var sessionCollection = (StopEscortCollection)stopEscortsManager.Find(e => e.analyzerSession == analyzerSession).EscortManager;
            return sessionCollection;
        }

        public StopEscortCollection GetStopEscorts(string analyzerSession)
        {
            // The link is dereferenced without a null check, so a session with no "Stops" entry
            // throws NullReferenceException.
            return (StopEscortCollection)GetStopEscortLink(analyzerSession).EscortManager;
        }

        private SessionCollectionLink GetInitialStopEscortLink(string analyzerSession)
        {
            var key = $"Stops{analyzerSession}";
            if (initialStopEscorts.ContainsKey(key))
                return initialStopEscorts[key];
            return null;
        }

        public InitialStopEscortCollection GetInitialStopEscorts(string analyzerSession)
        {
            // Like GetStopEscorts, this needs a registered link, or it throws
            // NullReferenceException.
            return (InitialStopEscortCollection)GetInitialStopEscortLink(analyzerSession).EscortManager;
        }

        private SessionCollectionLink GetTargetEscortLink(string analyzerSession)
        {
            var key = $"Targets{analyzerSession}";
            if (targetEscorts.ContainsKey(key))
                return targetEscorts[key];
            return null;
        }

        public TargetEscortCollection GetTargetEscorts(string analyzerSession)
        {
            // A session with no "Targets" entry throws NullReferenceException here.
            return (TargetEscortCollection)GetTargetEscortLink(analyzerSession).EscortManager;
        }

        private SessionCollectionLink GetStopTargetEscortLink(string analyzerSession)
        {
            // The combined stop/target dictionary uses its own "StopsTargets" prefix.
            var key = $"StopsTargets{analyzerSession}";
            if (stopTargetEscorts.ContainsKey(key))
                return stopTargetEscorts[key];
            return null;
        }

        public StopEscortCollection GetStopTargetStopEscorts(string analyzerSession)
        {
            var conditionSet = GetStopTargetEscortLink(analyzerSession);

            // A null link for the session makes this line throw NullReferenceException.
            return (StopEscortCollection)conditionSet.EscortManager;
        }

        //Method is based on the assumption that the names will be unique for entry escort scripts and entry conditions
        public bool IsEntryEscort(string escortName, string analyzerSession)
        {
            // Returns false when the session has no entry link at all, rather than throwing like
            // the unchecked getters; it returns true only when the collection finds an escort by
            // that name.
            var entries = GetEntriesEscortLink(analyzerSession);
            if (entries != null)
            {
                if (((EntryEscortCollection)entries.EscortManager).GetEscort(escortName) != null)
                    return true;
            }
            return false;
        }
    }
}
