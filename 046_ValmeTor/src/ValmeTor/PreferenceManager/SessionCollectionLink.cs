namespace ValmeTor.PreferenceManager
{
    /// <summary>
    /// Groups the four managers used for one analyzer session.
    /// </summary>
    public class SessionCollectionLink
    {
        public string analyzerSession;
        //General grouping of manager by analyzerSession and engine type
        public EscortManager EscortManager;
        public EscortManager ManualManager;
        public EscortManager ConditionsManager;
        public EscortManager ScriptedConditionsManager;

        /// <summary>
        /// Parameterless constructor for links that set only the session and the escort manager;
        /// the other managers stay null, so Clone on such an instance would throw.
        /// </summary>
        public SessionCollectionLink() => analyzerSession = string.Empty;

        public SessionCollectionLink(string session, EscortManager eManager, EscortManager mManager, EscortManager cManager, EscortManager scManager)
        {
            analyzerSession = session;
            EscortManager = eManager;
            ManualManager = mManager;
            ConditionsManager = cManager;
            ScriptedConditionsManager = scManager;
        }

        /// <summary>
        /// Each manager is cloned through its own override, so the copy gets deep or shallow copies
        /// depending on the manager type. Every manager must be non-null.
        /// </summary>
        public SessionCollectionLink Clone()
        {
            SessionCollectionLink cln = new SessionCollectionLink
            (
                analyzerSession,
                EscortManager.Clone(),
                ManualManager.Clone(),
                ConditionsManager.Clone(),
                ScriptedConditionsManager.Clone()
            );

            return cln;
        }
    }
}
