/*
 * Keeps the chart's statistic levels as a list that XmlSerializer persists, with each entry
 * holding a level, location, checked flag, name and color. Lookups by level or location scan the
 * list, and both types decide equality by comparing their ToString text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace ValbeZa.OrderStream.Control
{
    [Serializable]
    public partial class StatisticLevels
    {
        /// <summary>
        /// Counts every name declared in StatLevel, including names that share a value.
        /// </summary>
        private static readonly Int32 MaxLevelCount = Enum.GetNames(typeof(StatLevel)).Length;

        public List<StatisticLevelParams> Params = new List<StatisticLevelParams>();

        #region Get

        /// <summary>
        /// Returns the first entry with this level, or null if there is none; later duplicates are
        /// never reached.
        /// </summary>
        [XmlIgnore]
        internal StatisticLevelParams this[StatLevel l]
        {
            get
            {
                return Params.FirstOrDefault(x => x.Level == l);
            }
        }
        /// <summary>
        /// Gives the highest numeric level value, not the entry count: levels 2 and 5 give 5, and
        /// an empty list gives 0.
        /// </summary>
        [XmlIgnore]
        internal Int32 Total
        {
            get { return Params.Where(x => true).Select(x => (Int32)x.Level).DefaultIfEmpty(0).Max(); }
        }
        #endregion

        [XmlIgnore]
        internal StatisticLevels Levels => this;

        /// <summary>
        /// The levels shown at a location.
        /// </summary>
        internal IEnumerable<StatisticLevelParams> Get(LocationType location) => Params.Where(x => x.Location == location);

        /// <summary>
        /// Does not check whether the level is already present.
        /// </summary>
        internal void AddTopLevel(StatLevel level) => Params.Add(new StatisticLevelParams(level, true, Color.Gray, level.ToString()) { Location = LocationType.Top });

        public bool IsValid()
        {
            return true;
        }

        public override String ToString()
        {
            var sb = new StringBuilder();

            foreach (var p in Params)
                sb.Append(p);

            return sb.ToString();
        }

        /// <summary>
        /// Order matters: the same entries in another order give a different concatenated string,
        /// so the lists are unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            var statisticLevels = obj as StatisticLevels;
            if (statisticLevels == null)
                return false;
            return ToString().Equals(statisticLevels.ToString());
        }

    }

    [Serializable]
    public partial class StatisticLevelParams
    {
        private StatLevel level;
        private Boolean isChecked;
        private String name;
        private Color color;

        [XmlAttribute]
        public StatLevel Level
        {
            get { return level; }
            set
            {
                level = value;
            }
        }
        [XmlAttribute]
        public LocationType Location { get; set; }

        [XmlAttribute]
        public Boolean Checked
        {
            get { return isChecked; }
            set
            {
                isChecked =
                    value;
            }
        }
        [XmlAttribute]
        public String Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// The color is stored in XML through ColorSerialize instead.
        /// </summary>
        [XmlIgnore]
        public Color Color
        {
            get { return color; }
            private set { color = value; }
        }
        /// <summary>
        /// Writes the signed ARGB integer, so opaque Color.Gray becomes -8355712; reading accepts
        /// that integer, or otherwise a name passed to Color.FromName.
        /// </summary>
        public String ColorSerialize
        {
            get { return String.Format("{0}", Color.ToArgb()); }
            set
            {
                Int32 argb;
                color = Int32.TryParse(value, out argb)
                    ? Color.FromArgb(argb)
                    : Color.FromName(value);
            }
        }

        /// <summary>
        /// Needed by XmlSerializer to create instances.
        /// </summary>
        public StatisticLevelParams()
        {
        }

        public StatisticLevelParams(StatLevel level, Boolean isChecked, Color color, String name)
        {
            this.level = level;
            this.isChecked = isChecked;
            this.color = color;
            this.name = name;
        }

        /// <summary>
        /// Location is omitted, so entries that differ only in location compare equal.
        /// </summary>
        public override String ToString()
        {
            return String.Format("{0};{1};{2};{3}", Level, Checked, Name, ColorSerialize);
        }

        public override bool Equals(object obj)
        {
            var levelParams = obj as StatisticLevelParams;
            if (levelParams == null)
                return false;
            return ToString().Equals(levelParams.ToString());
        }
    }
}
