/*
 * Holds the content of a shared signal: a name, a symbol, a seasonal potential and an array of
 * signal descriptions, all plain settable properties. The MIME type is fixed to Signal and kept
 * out of JSON. GetName returns the name, and ToString builds a one-line summary from the symbol,
 * the name and the signal names.
 */
using ValbeZa.Plugins.ZendaRia;
using ValbeZa.Plugins.ZendaRia.MimeTypes;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ValbeZa.Helper.ZendaRia.SharedData
{
    public class SharedSignalContent : SharedContentBase, ISharedSignal
    {
        private string name;

        private ISeasonalPotential seasonalPotential;

        private ISignalDesc[] signals;

        private string symbol;

        /// <summary>
        /// JsonIgnore keeps this fixed value out of serialized content, since it is not stored
        /// data.
        /// </summary>
        [JsonIgnore]
        public override ZendaRiaMimeType MimeType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ZendaRiaMimeType.Signal;
            }
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return name;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                name = value;
            }
        }

        public ISeasonalPotential SeasonalPotential
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return seasonalPotential;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                seasonalPotential = value;
            }
        }

        public ISignalDesc[] Signals
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return signals;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                signals = value;
            }
        }

        public string Symbol
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return symbol;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                symbol = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string GetName()
        {
            return Name;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // A null Signals array counts as empty, but every element must be non-null because its
            // Name is read. For example, Symbol "EURUSD", Name "Breakout" and signals named "A"
            // and "B" give "EURUSD: Breakout (A, B)"; with no signals the result is "EURUSD:
            // Breakout ()".
            IEnumerable<string> signalNames = (Signals ?? new ISignalDesc[0]).Select((ISignalDesc s) => s.Name);
            return $"{Symbol}: {Name} ({string.Join(", ", signalNames)})";
        }
    }
}
