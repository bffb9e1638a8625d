/*
 * A scan lexem that holds a list of other lexems plus two flags, and clones, verifies and
 * serializes them as one unit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValbeZa.API;
using System.Xml.Serialization;
using ValbeZa.Plugins;

namespace ValbeZa.API.ScanningEscort
{
    [Serializable]
    public sealed class ScanLexemCalculation : ScanLexem
    {
        private readonly List<ScanLexem> _innerLexems;

        private bool _isAdvanced;

        private bool _roundToTickSize;

        public ScanLexemCalculation()
        {
            _innerLexems = new List<ScanLexem>();
        }

        public ScanLexemCalculation(IEnumerable<ScanLexem> innerLexems)
        {
            _innerLexems = new List<ScanLexem>(innerLexems);
        }

        /// <summary>
        /// Returns the live list, not a copy, so callers append to it directly; XmlSerializer fills
        /// such a getter-only list by adding to it.
        /// </summary>
        [XmlElement]
        public List<ScanLexem> Lexems
        {
            get { return _innerLexems; }
        }

        [XmlElement]
        public bool IsAdvanced
        {
            get { return _isAdvanced; }
            set { _isAdvanced = value; }
        }

        [XmlAttribute]
        public bool RoundToTickSize
        {
            get { return _roundToTickSize; }
            set { _roundToTickSize = value; }
        }

        /// <summary>
        /// Deep copy: each inner lexem is cloned through its own Clone, so changes to the copy's
        /// list or lexems do not reach this instance.
        /// </summary>
        public override object Clone()
        {
            ScanLexemCalculation result = new ScanLexemCalculation(_innerLexems.Select(o => (ScanLexem)o.Clone()))
            {
                IsAdvanced = IsAdvanced,
                RoundToTickSize = RoundToTickSize,
            };

            return result;
        }

        /// <summary>
        /// Verifies all inner lexems.
        /// </summary>
        public override void Verify()
        {
            // Verifies the lexems in list order; an exception from one stops the rest.
            _innerLexems.ForEach(l => l.Verify());
        }
    }
}
