namespace ValbeZa.Plugins.ZendaRia
{
    /// <summary>
    /// Represents a seasonal potential.
    /// </summary>
    public interface ISeasonalPotential
    {
        /// <summary>
        /// Gets or sets the potential.
        /// </summary>
        double Potential { get; set; }

        /// <summary>
        /// Gets or sets the upper range.
        /// </summary>
        double UpperRange { get; set; }

        /// <summary>
        /// Gets or sets the lower range.
        /// </summary>
        double LowerRange { get; set; }

        /// <summary>
        /// Gets or sets the probability.
        /// </summary>
        double Probability { get; set; }
    }
}
