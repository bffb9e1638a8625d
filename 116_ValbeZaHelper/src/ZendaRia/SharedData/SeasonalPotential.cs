/*
 * A JSON data object implementing ISeasonalPotential that holds four doubles, potential, upper
 * range, lower range and probability, each in a private field behind a plain property.
 */
using Newtonsoft.Json;
using ValbeZa.Plugins.ZendaRia;
using System.Runtime.CompilerServices;

namespace ValbeZa.Helper.ZendaRia.SharedData
{
    public class SeasonalPotential : ISeasonalPotential
    {
        private double _potential;
        /// <summary>
        /// JsonProperty fixes the lower camel-case JSON names independently of the C# property
        /// names, and the other three properties follow the same pattern. Nothing here enforces an
        /// ordering between LowerRange, Potential and UpperRange or a range for Probability.
        /// </summary>
        [JsonProperty("potential")]
        public double Potential
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _potential; [MethodImpl(MethodImplOptions.NoInlining)] set => _potential = value;
        }

        private double _upperRange;
        [JsonProperty("upperRange")]
        public double UpperRange
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _upperRange; [MethodImpl(MethodImplOptions.NoInlining)] set => _upperRange = value;
        }

        private double _lowerRange;
        [JsonProperty("lowerRange")]
        public double LowerRange
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _lowerRange; [MethodImpl(MethodImplOptions.NoInlining)] set => _lowerRange = value;
        }

        private double _probability;
        [JsonProperty("probability")]
        public double Probability
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _probability; [MethodImpl(MethodImplOptions.NoInlining)] set => _probability = value;
        }
    }
}
