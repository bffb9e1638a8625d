/*
 * Holds one primary instrument with an expiry date plus a string-keyed lookup of further
 * instruments. The primary instrument and expiry are fixed at construction, while the dictionary
 * grows through Add.
 */
using ValbeZa.Plugins;
using System;
using System.Collections.Generic;

namespace InstrumentCaching
{
   internal sealed class InstrumentRegistry
   {
      private readonly Dictionary<string, IInstrument> instruments;
      private readonly IInstrument instrument;
      private readonly DateTime expiry;

      public IInstrument GetInstrument() => this.instrument;

      public DateTime GetExpiry() => this.expiry;

      public InstrumentRegistry(IInstrument instrument, DateTime expiry)
      {
         this.instruments = new Dictionary<string, IInstrument>();
         this.instrument = instrument;
         this.expiry = expiry;
      }

      /// <summary>
      /// The indexer assignment overwrites an instrument already stored under the same key instead
      /// of throwing on duplicates.
      /// </summary>
      public void Add(string key, IInstrument value) => this.instruments[key] = value;

      public bool TryGetInstrument(string key, out IInstrument value) => this.instruments.TryGetValue(key, out value);
   }
}
