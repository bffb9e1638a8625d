/*
 * Plugin contract for a hedge escort component. It can be shown and is exposed as an object, and
 * it adds and removes signals. It also manages lists, shows messages, updates reversal relations
 * and tracks account connection strings.
 */
namespace ValbeZa.Plugins
{
    public interface IHedgeEscortManager : IPlugin
    {
        /*
         New Component: The HedgeEscort
         */

        void ShowHedgeEscort();
        /// <summary>
        /// Typed as object, so callers must cast it to use it.
        /// </summary>
        object HedgeEscort
        {
            get;
        }
        void AddSignal(string symbol, object analyzerEscort);
        /// <summary>
        /// Removal is keyed differently from AddSignal: by symbol, time frame and session name
        /// rather than symbol and object.
        /// </summary>
        void RemoveSignal(string symbol, ITimeFrame timeFrame, string AnalyzerSession);
        void ManageLists(object valmeTor);
        void ShowMessage(string message);
        void UpdateReversalRelations(string longReversals, string shortReversals);
        bool ShowGlobalMessage(string globalMessage, int currentBar);
        void AppendAccountConnection(string accountConnection);
        void RemoveAccountConnection(string accountConnection);
    }


}
