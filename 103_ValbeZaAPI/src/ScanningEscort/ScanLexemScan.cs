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
        /// Writes the scan's type and parameter values, so the saved state does not alias the live scan; null when
        /// no scan is set. Reading it makes a scan of that type again.
        /// </summary>
        [XmlElement]
        public TAState XmlScan
        {
            get
            {
                return _scan != null ? new TASerializator(null).Save(_scan) : null;
            }
            set
            {
                _scan = new TASerializator(null).Restore(value) as ScanBase;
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
        /// Throws when no scan is assigned, as after loading a scan whose type is no longer loaded.
        /// </summary>
        public override void Verify()
        {
            if (Scan == null)
                throw new ApplicationException("Scan is null");
        }
    }
}
