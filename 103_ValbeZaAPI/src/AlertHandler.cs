/*
 * Abstract base that alert handlers derive from, joining ApiBase with the IAlertHandler contract.
 * Each of its four properties returns null, so code reading them gets no analysers, strategy
 * manager, running strategies or alert manager.
 */
using System.Collections.Generic;
using ValbeZa.Plugins;

namespace ValbeZa.API
{
    /// <summary>
    /// Base class for all alert handlers.
    /// </summary>
    public abstract class AlertHandler : ApiBase, IAlertHandler
    {
        /// <summary>
        /// Null here, so enumerate it only after a null check.
        /// </summary>
        public IList<IWatchComponent> Analysers
        {
            get
            {
                return null;
            }
        }
        public IStrategyManager StrategyManager
        {
            get
            {
                return null;
            }
        }
        public IEnumerable<IRunningStrategy> RunningStrategies
        {
            get
            {
                return null;
            }
        }
        public IAlertManager AlertManager
        {
            get
            {
                return null;
            }
        }
    }
}
