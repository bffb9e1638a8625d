/*
 * Describes a saved journal filter template, stored through XmlSerializer as elements and
 * attributes. It holds entry and exit names, accounts, instrument types, direction, time frames,
 * date range, entry time of day and strategy tags. Clone copies the lists and time frames into new
 * collections, so editing the copy's lists leaves the original's unchanged.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

using ValbeZa.Plugins;
using ValbeZa.Helper;
using ValbeZa.Helper.TradingManager;

namespace ValmeTor.TradingJournal
{
    public sealed class TradingJournalTemplateItem : TemplateItem
    {
        #region Properties
        [XmlElement]
        public List<string> Entries { get; set; } = new List<string>();

        [XmlElement]
        public List<string> Exits { get; set; } = new List<string>();

        [XmlElement]
        public List<int> Accounts { get; set; } = new List<int>();

        [XmlElement]
        public List<string> InstrymentTypes { get; set; } = new List<string>();

        [XmlAttribute]
        public PositionType Direction { get; set; } = PositionType.Off;

        [XmlElement]
        public List<TimeFrame> TimeFrames { get; set; } = new List<TimeFrame>();

        [XmlAttribute]
        public DateRangeFilterType DateRangeFilterType { get; set; } = DateRangeFilterType.Off;

        [XmlAttribute]
        public DateTime EntryDateFrom { get; set; } = TradingJournalManager.DtMinDate;

        /// <summary>
        /// Defaults to the time the object is created, so a loaded template without this attribute
        /// gets the time it was loaded.
        /// </summary>
        [XmlAttribute]
        public DateTime EntryDateTo { get; set; } = DateTime.Now;

        /// <summary>
        /// The TimeSpan is kept out of the XML; the Ticks property below stores it as a number
        /// instead.
        /// </summary>
        [XmlIgnore]
        public TimeSpan EntryTimeFrom { get; set; } = TradingJournalManager.MinTime;

        /// <summary>
        /// Ticks round-trip the value exactly: 9:30 is stored as 342000000000.
        /// </summary>
        [XmlAttribute]
        public long EntryTimeFromTicks { get => EntryTimeFrom.Ticks; set => EntryTimeFrom = new TimeSpan(value); }

        [XmlIgnore]
        public TimeSpan EntryTimeTo { get; set; } = TradingJournalManager.MaxTime;

        [XmlAttribute]
        public long EntryTimeToTicks { get => EntryTimeTo.Ticks; set => EntryTimeTo = new TimeSpan(value); }

        [XmlElement]
        public List<int> StrategyTags { get; set; } = new List<int>();
        #endregion

        #region Methods
        /// <summary>
        /// Base fields are copied as they are. AccessGroups goes through Array.Clone, which gives a
        /// new array holding the same group objects. The lists are copied into new lists, and each
        /// time frame goes through its own Clone; a result that is not a TimeFrame becomes null.
        /// </summary>
        public override object Clone() => new TradingJournalTemplateItem {
            TemplateProviderKey = TemplateProviderKey,
            CreatedAt = CreatedAt,
            SortOrder = SortOrder,
            Name = Name,
            Description = Description,
            Category = Category,
            Access = Access,
            AccessGroups = (AccessGroup[])AccessGroups.Clone(),
            SchemaVersion = SchemaVersion,
            Version = Version,
            File = File,
            LastModified = LastModified,
            Local = Local,
            Removable = Removable,
            Changeable = Changeable,
            Creator = Creator,
            Favorite = Favorite,
            UpdatedBy = UpdatedBy,
            AccessGroup = AccessGroup,

            Entries = new List<string>(Entries),
            Exits = new List<string>(Exits),
            Accounts = new List<int>(Accounts),
            InstrymentTypes = new List<string>(InstrymentTypes),
            Direction = Direction,
            TimeFrames = TimeFrames.Select(p => p.Clone() as TimeFrame).ToList(),
            DateRangeFilterType = DateRangeFilterType,
            EntryDateFrom = EntryDateFrom,
            EntryDateTo = EntryDateTo,
            EntryTimeFrom = new TimeSpan(EntryTimeFrom.Ticks),
            EntryTimeTo = new TimeSpan(EntryTimeTo.Ticks),
            StrategyTags = new List<int>(StrategyTags)
        };
        #endregion
    }
}
