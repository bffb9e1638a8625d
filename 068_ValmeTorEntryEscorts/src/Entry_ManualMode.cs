/*
 * Entry escort that reports itself as both an entry and add-and-reduce escort, does no per-bar
 * work, and holds only the ShowAll flag, which CloneEscort carries over to the new instance.
 */
using ValbeZa.API;
using ValbeZa.Plugins;
using ValmeTor.Base;
using System.ComponentModel;
using System.Xml.Serialization;

namespace ValmeTor.EntryEscorts
{
    /// <summary>
    /// Konkrete Wächter-Klasse.
    /// </summary>
    public class Entry_ManualMode : EntryBase
    {
        /// <summary>
        /// Backs ShowAll and stays true until the parameter is set.
        /// </summary>
        private bool showAll = true;
        #region ValbeZa-Variablen

        protected override void OnInit()
        {
        }

        #endregion ValbeZa-Variablen

        public override bool IsEntryEscort()
        {
            return true;
        }

        public override bool IsAddAndReduceEscort()
        {
            return true;
        }

        /// <summary>
        /// Minimale Barsanzahl zum Auslösen der Wächter-Berechnung.
        /// </summary>
        public override int GetMinimumBars()
        {
            return 10;
        }

        public override object CloneEscort()
        {
            // Only ShowAll is copied; everything else in the clone starts from its defaults.
            return new Entry_ManualMode { ShowAll = ShowAll };
        }

        public override bool PerformBarUpdate()
        {
            // Returns true without reading any bar data, since nothing is computed per bar.
            return true;
        }

        #region Serie

        [XmlIgnore]
        [Browsable(false)]
        public SByteSeries Occurance
        {
            // Always null because no occurrence series is kept.
            get { return null; }
        }

        #endregion Serie

        #region Parameter

        [InputParameter]
        [Description("")]
        public bool ShowAll
        {
            get { return showAll; }
            set { showAll = value; }
        }

        #endregion Parameter
    }
}
