using System;

using ValbeZa.Helper;
using ValbeZa.Plugins;

using System.Xml.Serialization;

namespace ValbeZa.API.ScanningEscort
{
    /// <summary>
    /// Lexem that uses the result of another scan, optionally BarsAgo bars back.
    /// </summary>
    [Serializable]
    public sealed class ScanLexemScan : ScanLexem
    {
        private ScanBase _scan;
        private int? _barsAgo;

        [XmlIgnore]
        public ScanBase Scan
        {
            get
            {
                return _scan;
            }
            set
            {
                this._scan = value;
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

        /// <summary>
        /// Writes clones of the scan's Ident and Strategy so the saved state does not alias the
        /// live scan; null when no scan is set.
        /// </summary>
        [XmlElement]
        public TAState XmlScan
        {
            get
            {
                if (_scan != null)
                {

                    TAState taState = new TAState { Ident = (Ident)_scan.Ident.Clone(), Strategy = (Strategy)_scan.Strategy.Clone() };

                    return taState;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Reading XML clears Scan, so it must be assigned again before Verify passes.
                _scan = null;
            }
        }

        public ScanLexemScan()
        { }

        public ScanLexemScan(ScanBase scan, int? barsAgo)
        {
            this._scan = scan;
            this._barsAgo = barsAgo;
        }

        #region ICloneable Members

        /// <summary>
        /// The clone shares the same scan object.
        /// </summary>
        public override object Clone()
        {
            return new ScanLexemScan(this._scan, this._barsAgo);
        }

        #endregion

        /// <summary>
        /// Throws when no scan is assigned, which is always the case right after deserialization.
        /// </summary>
        public override void Verify()
        {
            if (Scan == null)
                throw new ApplicationException("Scan is null");
        }
    }
}
