/*
 * Maps a platform instrument to the symbol, trading symbol, product, exchange and expiry used by
 * the Rithmic RAPI feed, and exposes these as XML attributes. For futures, CreateFromInstrument
 * builds a trading symbol from the next month code and a year digit. For other instruments it
 * submits a reference data request with retries. CheckMapping looks up or creates the mapping for
 * an instrument whose exchange name is longer than three characters. It may add a copy to the
 * datafeed's contiguous pool, triggers instrument updates, and passes the result to
 * PendingResolvedMapping. Equality rests on symbol and expiration alone.
 */
using ValbeZa.API;
using ValbeZa.Helper;
using ValbeZa.Plugins;
using RefData;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using com.omnesys.omne.om;
using System.Linq;
using System.Xml.Serialization;
using LogLevel = ValbeZa.Plugins.InfoLogLevel;

namespace ValbeZa.Rithmic.RAPIPlus
{
   [Serializable]
   public sealed partial class MappedInstrument : IEquatable<MappedInstrument>
   {
      private string symbol;
      private string tradingSymbol;
      private string product;
      private string exchange;
      /// <summary>
      /// The five-argument constructor truncates this to its date part. The copy constructor and
      /// the setter keep whatever time component they receive.
      /// </summary>
      private DateTime expiration;
      private bool resolved;
      private static readonly Regex contractSymbolPattern;

      /// <summary>
      /// Symbol must not be null because GetHashCode calls it directly. The other fields may be
      /// null.
      /// </summary>
      public MappedInstrument(string symbol, string tradingSymbol, string product,
         string exchange, DateTime expiration)
      {
         if(symbol == null)
            throw new ArgumentNullException("symbol");
         this.symbol = symbol;
         this.tradingSymbol = tradingSymbol;
         this.product = product;
         this.exchange = exchange;
         this.expiration = expiration.Date;
      }

      /// <summary>
      /// Takes every field but the symbol from other, keeping other's expiration unchanged.
      /// </summary>
      public MappedInstrument(string symbol, MappedInstrument other)
      {
         if(symbol == null)
            throw new ArgumentNullException("symbol");
         this.symbol = symbol ?? other.Symbol;
         this.tradingSymbol = other.TradingSymbol;
         this.product = other.Product;
         this.exchange = other.Exchange;
         this.expiration = other.expiration;
      }

      /// <summary>
      /// Parameterless constructor that XmlSerializer needs to rebuild instances.
      /// </summary>
      public MappedInstrument()
      {
      }

      [XmlAttribute]
      public string Symbol
      {
         get => this.symbol;
         set => this.symbol = value;
      }

      [XmlAttribute]
      public string TradingSymbol
      {
         get => this.tradingSymbol;
         set => this.tradingSymbol = value;
      }

      [XmlAttribute]
      public string Product
      {
         get => this.product;
         set => this.product = value;
      }

      [XmlAttribute]
      public string Exchange
      {
         get => this.exchange;
         set => this.exchange = value;
      }

      [XmlAttribute]
      public DateTime Expiration
      {
         get => this.expiration;
         set => this.expiration = value;
      }

      [XmlIgnore]
      public bool Resolved
      {
         get => true;
         set => this.resolved = value;
      }

      /// <summary>
      /// True when the trading symbol ends in a digit followed by an uppercase letter. For example,
      /// "AB1C" gives true and "ABZ4" gives false. It throws for a null trading symbol or one
      /// shorter than two characters.
      /// </summary>
      [XmlIgnore]
      public bool IsContiniousContract
      {
         get => char.IsUpper(this.tradingSymbol[this.tradingSymbol.Length - 1]) &&
            char.IsDigit(this.tradingSymbol[this.tradingSymbol.Length - 2]);
      }

      /// <summary>
      /// Pipe-separated dump of all five fields, with the expiration in the default DateTime
      /// format.
      /// </summary>
      public override string ToString() => $"{this.symbol}|{this.tradingSymbol}|{this.product}|{this.exchange}|{this.expiration}";

      /// <summary>
      /// Only symbol and expiration take part, so mappings that differ in trading symbol, product
      /// or exchange hash and compare as equal.
      /// </summary>
      public override int GetHashCode() =>
            this.symbol.GetHashCode() ^ this.expiration.GetHashCode();

      public bool Equals(MappedInstrument other) => other != null && this.symbol == other.symbol &&
            this.expiration == other.expiration;

      public override bool Equals(object obj) => this.Equals(obj as MappedInstrument);

      /// <summary>
      /// A future maps its name as the symbol, "Future" as the product, and a trading symbol built
      /// from its contract month and group. Any other instrument maps its symbol onto symbol,
      /// trading symbol and product, with DateTime.MaxValue as the expiry. For these, a reference
      /// data request is first submitted, which may block the thread while it retries.
      /// </summary>
      public static MappedInstrument CreateFromInstrument(IInstrument instrument,
         RithmicDatafeed datafeed)
      {
         IBasicInstrument basicInstrument = instrument.GetBasicInstrument();
         if(basicInstrument is Future)
         {
            Future future = (Future) basicInstrument;
            // The contract month serves as the base symbol, and the group is the key for the
            // datafeed's expiration date lookup.
            string str = MappedInstrument.BuildTradingSymbol(datafeed, future, future.ContractMonth,
               future.Group);
            return new MappedInstrument(future.Name, str, "Future", future.Exchange.Name,
               future.Expiration);
         }
         string symbol = instrument.Symbol;
         string exchange = instrument.Exchange.Name;
         MappedInstrument instrument1 = new MappedInstrument(symbol, symbol, symbol, exchange, DateTime.MaxValue);
         MappedInstrument.SubmitRefDataRequest(datafeed, new RefDataWaiter(),
            symbol, exchange);
         return instrument1;
      }

      /// <summary>
      /// Exchange names longer than three characters need a search mapping. For example, "CME"
      /// gives false and any four-letter name gives true. A null name throws.
      /// </summary>
      public static bool IsSearchMappingNeeded(string exchange) => exchange.Length > 3;

      /// <summary>
      /// The month code comes from the datafeed's expiration rule. The datafeed's expiration date
      /// only decides the year when no later future of the same base symbol is loaded.
      /// </summary>
      private static string BuildTradingSymbol(RithmicDatafeed datafeed, IInstrument instrument, string baseSymbol, string group)
      {
         string str = datafeed.ExpirationRule.GetNextMonthCode(instrument);
         return MappedInstrument.ResolveTradingSymbol(datafeed, baseSymbol, instrument, str,
            datafeed.GetInstrumentExpirationDate(group, baseSymbol, str));
      }

      private static void SubmitRefDataRequest(RithmicDatafeed datafeed, RefDataWaiter waiter,
         string symbol, string exchange)
      {
         // The "symbol|exchange" key is sent as the request's user message and used in log and
         // error text.
         string requestKey = $"{symbol}|{exchange}";
         int attempts = 0;
         while(!datafeed.RAPIPlus.SubmitRequest(new com.omnesys.omne.om.Request()
         {
            Header = {
               TemplateId = 303
            },
            RequestType = 8,
            Symbol = symbol,
            Exchange = exchange,
            UserMsg = new string[1] {
               requestKey
            }
         }, out string _))
         {
            // Each failure logs a warning and sleeps one second. The tenth failure throws instead,
            // so the caller can be blocked for about nine seconds before the exception.
            if(++attempts >= 10)
               throw new InvalidOperationException("Unable to submit ref request! Request: " +
                  requestKey);
            datafeed._core.Log($"Warning! Unable to submit ref request. Request: {requestKey}! " +
               "Trying again in 1 second.", LogLevel.Warning);
            System.Threading.Thread.Sleep(1000);
         }
      }

      private static string ResolveTradingSymbol(RithmicDatafeed datafeed, string baseSymbol,
         IInstrument instrument, string monthCode, DateTime expiration)
      {
         // The year digit comes from the nearest later loaded future when one exists, otherwise
         // from the expiration passed in.
         if(!MappedInstrument.TryGetNextExpiration(baseSymbol, instrument, out DateTime nextExpiration))
            return FormatTradingSymbol(baseSymbol, monthCode, expiration.Year);
         return MappedInstrument.FormatTradingSymbol(baseSymbol, monthCode, nextExpiration.Year);
      }

      private static string FormatTradingSymbol(string baseSymbol, string monthCode, int year)
      {
         // The result is the base symbol, then "MI" when the base is "ES" and the month code's
         // second character is 'e' in either case, then the month code's first character and the
         // last digit of the year. For example, base "CL", month code "Fx" and a year ending in 7
         // give "CLF7". The month code needs at least two characters.
         return $"{baseSymbol}{(char.ToUpper(monthCode[1]) == 'E' && baseSymbol == "ES" ? "MI" : string.Empty)}{monthCode[0]}{year % 10}";
      }

      /// <summary>
      /// Keeps loaded instruments with the same base symbol that are non-continuous futures dated
      /// after the given instrument's date (date part only), and reports the earliest of them. With
      /// none, it returns false and DateTime.MaxValue.
      /// </summary>
      private static bool TryGetNextExpiration(string baseSymbol, IInstrument instrument, out DateTime nextExpiration)
      {
         List<IInstrument> list = instrument.Core.Instruments.Where(candidate =>
         {
            return candidate.BaseSymbol == baseSymbol && !candidate.IsContinuousContract &&
               candidate.GetBasicInstrument() is Future &&
               candidate.Date > instrument.Date.Date;
         }).ToList();
         if(list.Count > 0)
         {
            nextExpiration = list.Min(n => n.Date);
            return true;
         }
         nextExpiration = DateTime.MaxValue;
         return false;
      }

      public static IInstrument GetInstrument(RithmicDatafeed df, ICore core, string symbol,
         string exchange, bool allowDifferentExpiry = false)
      {
         // Matches by basic instrument name when the second-to-last character of symbol is not a
         // digit. For example, "ESZ4" has 'Z' there and so matches by name. A symbol like "AB12"
         // matches by its full symbol unless allowDifferentExpiry is set. Exchange must match in
         // both modes. The symbol needs at least two characters, and the call returns null when
         // nothing matches.
         bool useBaseSymbol = MappedInstrument.GetSymbolMode(df, symbol[symbol.Length - 2],
            symbol.Substring(0, symbol.Length - 2)) != 0;
         return core.Instruments.FirstOrDefault(inst =>
         {
            if(!useBaseSymbol && !allowDifferentExpiry)
               return inst.Symbol == symbol && inst.Exchange.Name == exchange;
            return inst.GetBasicInstrument().Name == symbol &&
               inst.Exchange.Name == exchange;
         });
      }

      private static int GetSymbolMode(RithmicDatafeed datafeed, char marker,
         string baseSymbol)
      {
         // Only the marker decides the mode: 1 when it is not a digit, otherwise 0.
         return !char.IsDigit(marker) ? 1 : 0;
      }

      public static void CheckMappings(IDatafeedManager manager)
      {
         // Runs CheckMapping for each instrument in the Rithmic datafeed's core, one at a time on
         // the calling thread.
         foreach(IInstrument instrument in manager.Datafeeds[RithmicDatafeed.DatafeedName]
            .Core.Instruments)
            MappedInstrument.CheckMapping(manager, instrument);
      }
      public static void CheckMapping(IDatafeedManager manager, IInstrument instrument)
      {
         // Returns without effect when no Rithmic datafeed is registered or when the exchange name
         // has three characters or fewer.
         if(!manager.Datafeeds.ContainsKey(RithmicDatafeed.DatafeedName))
            return;
         RithmicDatafeed datafeed = (RithmicDatafeed) manager.Datafeeds[RithmicDatafeed.DatafeedName];
         if(!IsSearchMappingNeeded(instrument.Exchange.Name))
            return;

         string symbolName = instrument.Symbol;
         string exchangeName = instrument.Exchange.Name;
         RefDataWaiter waiter = new RefDataWaiter();
         string mappingKey = $"{symbolName}|{exchangeName}";

         MappedInstrument resolvedMapping;

         lock(waiter)
         {
            MappedInstrument mapping;
            // When no saved mapping exists, it subscribes to quotes and waits up to 10 seconds for
            // reference data. On timeout it logs a warning and returns without calling
            // PendingResolvedMapping. Otherwise it requests reference data, refreshes the core's
            // instrument cache and builds a fresh mapping.
            if(!datafeed._settings.Mappings.Mappings.TryGetValue(
               mappingKey, out mapping))
            {
               datafeed.RAPIPlus.SubmitQuoteSubscribe(new com.omnesys.omne.om.Instrument()
               {
                  Exchange = exchangeName,
                  Symbol = symbolName
               });
               if(!waiter.WaitForData())
               {
                  datafeed._core.Log($"Timeout while waiting for reference data. Request: {mappingKey}", LogLevel.Warning, LogType.Datafeed);
                  return;
               }
               MappedInstrument.SubmitRefDataRequest(datafeed, waiter, instrument.Symbol,
                  instrument.Exchange.Name);
               datafeed._core.updateInstrumentCache(instrument.Symbol, instrument.Exchange.Name);
               mapping = MappedInstrument.CreateFromInstrument(instrument, datafeed);
            }
            // Reads and writes of the contiguous pool are serialized by locking on the pool
            // itself.
            lock(datafeed._contiguousPool)
            {
               // Only when a later future of the same base name is loaded is a copy of the
               // mapping, carrying this instrument's symbol, added to the pool. An update is
               // triggered if the datafeed held no mapped instruments for this symbol and exchange
               // beforehand.
               if(MappedInstrument.TryGetNextExpiration(instrument.GetBasicInstrument().Name,
                  instrument, out DateTime _))
               {
                  bool hasInstruments = datafeed.HasMappedInstruments(symbolName,
                     exchangeName);
                  MappedInstrument instrument1 = new MappedInstrument(instrument.Symbol, mapping);
                  datafeed._contiguousPool.Add(instrument1);
                  if(!hasInstruments)
                  {
                     datafeed._core.TriggerInstrumentUpdate(instrument);
                  }
               }
               // An instrument with no pool entries under its symbol also gets an update
               // triggered.
               if(datafeed._contiguousPool.Find(symbolName).Count <= 0)
               {
                  datafeed._core.TriggerInstrumentUpdate(instrument);
               }
               resolvedMapping = new MappedInstrument(instrument.Symbol, mapping);
            }
         }
         // The resolved copy is passed on only when a listener is attached.
         if(datafeed.PendingResolvedMapping == null)
            return;
         datafeed.PendingResolvedMapping(resolvedMapping);
      }

      static MappedInstrument()
      {
         // Matches any symbol that ends in one letter from FGHJKMNQUVXZ followed by a single
         // digit, such as "ABZ4".
         contractSymbolPattern = new Regex("^.+[FGHJKMNQUVXZ]\\d$", RegexOptions.Compiled);
      }
   }
}
