/*
 * Holds a master instrument's option contracts keyed by expiry, each expiry mapping to a list of
 * call/put pairs. The constructor fixes only the master, creation time and master expiry. Options,
 * ExpiryList and RegularExpiryList stay null until FillOptions runs, so GetStrikes must come after
 * it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.Plugins;
using ValbeZa.Plugins.Instruments;

namespace ValbeZa.InstrumentManager.OptionsManager
{
    class OptionChain : IOptionsChain
    {
        public Dictionary<DateTime, IList<ICallPutOptionPair>> Options { get; private set; }
        public IList<DateTime> ExpiryList { get; private set; }
        public IList<DateTime> RegularExpiryList { get; private set; }

        public IInstrument MasterInstrument => masterInstrument;
        public DateTime CreatedTimestamp => createdTimestamp;
        public DateTime MasterExpiry => masterExpiry;

        readonly IInstrument masterInstrument;
        readonly DateTime createdTimestamp;
        readonly DateTime masterExpiry;
        public virtual bool IsValid => true;

        public OptionChain(IInstrument masterInstrument, DateTime createTime)
        {
            this.masterInstrument = masterInstrument;
            createdTimestamp = createTime;
            // Keeps the master's year and month but moves the day to the 3rd and drops any time of
            // day.
            masterExpiry = new DateTime(masterInstrument.Expiry.Year, masterInstrument.Expiry.Month, 3);
        }

        /// <summary>
        /// Throws if the expiry is not a key in Options.
        /// </summary>
        public IEnumerable<double> GetStrikes(DateTime expiry) => Options[expiry].Select(x => x.Strike);

        public void FillOptions(Dictionary<DateTime, IList<ICallPutOptionPair>> options)
        {
            Options = options;
            ExpiryList = options.Keys.ToList();
            // Unlike ExpiryList, which keeps the dictionary's key order, this list is sorted
            // ascending. It holds only dates on the 3rd of a month at exactly midnight.
            RegularExpiryList = options.Keys.Where(a => IsRegularExpiry(a)).OrderBy(x => x).ToList();
        }

        public override string ToString()
        {
            return $"OpChain {MasterInstrument.Symbol} - ({CreatedTimestamp:G})";
        }

        bool IsRegularExpiry(DateTime a)
        {
            return a == new DateTime(a.Year, a.Month, 3);
        }
    }
}
