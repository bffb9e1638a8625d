/*
 * Wraps an indicator as a scan lexem, together with an optional bars-ago offset, a series name and
 * two flags. XmlSerializer skips the live indicator, which travels through XmlIndicator as a
 * TASerializator snapshot instead. After XML loading, Verify rejects a lexem whose indicator could
 * not be rebuilt.
 */
using System;
using System.Xml.Serialization;

using ValbeZa.Helper;
using ValbeZa.Plugins;

namespace ValbeZa.API.ScanningEscort
{
    [Serializable]
    public sealed class ScanLexemIndicator : ScanLexem
    {
        private IndicatorBase _indicator;
        /// <summary>
        /// Because this is nullable, a missing BarsAgo element deserializes as null rather than 0.
        /// </summary>
        private int? _barsAgo;
        private string _serie;
        private bool _isFloatPoint;
        private bool _roundToTickSize;

        [XmlIgnore]
        public IndicatorBase Indicator
        {
            get
            {
                return _indicator;
            }
            set
            {
                this._indicator = value;
            }
        }

        [XmlElement]
        public int? BarsAgo
        {
            get
            {
                return _barsAgo;
            }
            set
            {
                this._barsAgo = value;
            }
        }

        [XmlAttribute]
        public string Serie
        {
            get
            {
                return _serie;
            }
            set
            {
                this._serie = value;
            }
        }

        [XmlAttribute]
        public bool IsFloatPoint
        {
            get
            {
                return _isFloatPoint;
            }
            set
            {
                this._isFloatPoint = value;
            }
        }

        [XmlAttribute]
        public bool RoundToTickSize
        {
            get
            {
                return _roundToTickSize;
            }
            set
            {
                this._roundToTickSize = value;
            }
        }

        /// <summary>
        /// Only a state snapshot is written: the indicator's type and parameter values. Returns null when no
        /// indicator is set, so the element is omitted; reading it makes an indicator of that type again.
        /// </summary>
        [XmlElement]
        public TAState XmlIndicator
        {
            get
            {
                // Each read builds a new snapshot, so the written XML reflects the indicator's
                // state at the moment of saving.
                return _indicator != null ? new TASerializator(null).Save(_indicator) : null;
            }
            set
            {
                // If Restore yields an object of any other type, the as cast turns it into null
                // instead of throwing, and Verify then rejects the lexem.
                _indicator = new TASerializator(null).Restore(value) as IndicatorBase;
            }
        }

        public ScanLexemIndicator()
        { }

        public ScanLexemIndicator(IndicatorBase indicator, int? barsAgo, bool roundToTickSize, string serie, bool isFloatPoint)
        {
            this._indicator = indicator;
            this._barsAgo = barsAgo;
            this._roundToTickSize = roundToTickSize;
            this._serie = serie;
            this._isFloatPoint = isFloatPoint;
        }

        #region ICloneable Members

        public override object Clone()
        {
            // The constructor stores the same IndicatorBase reference. The original and the clone
            // therefore share one indicator object, and only the lexem itself is new.
            return new ScanLexemIndicator(this._indicator, this._barsAgo, this._roundToTickSize, _serie, _isFloatPoint);
        }

        #endregion

        /// <summary>
        /// Must run before a scan: a lexem loaded from XML has no Indicator when its type is no longer loaded.
        /// </summary>
        public override void Verify()
        {
            if (Indicator == null)
                throw new ApplicationException("Indicator is null");
        }
    }
}
