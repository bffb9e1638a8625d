using ValbeZa.Plugins.ZendaRia.Models;

namespace ValbeZa.Plugins.ZendaRia
{
    /// <summary>
    /// Represents shared signal data object.
    /// </summary>
    public interface ISharedSignal
    {
        /// <summary>
        /// Gets the name of the signal.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the seasonal potential.
        /// </summary>
        ISeasonalPotential SeasonalPotential { get; }

        /// <summary>
        /// Gets the signals.
        /// </summary>
        ISignalDesc[] Signals { get; }

        /// <summary>
        /// Gets the symbol.
        /// </summary>
        string Symbol { get; }
    }
}
