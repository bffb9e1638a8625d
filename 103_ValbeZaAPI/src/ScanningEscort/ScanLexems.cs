/*
 * A serializable list of scan lexems, written under the XML root ScanLexems, that also carries
 * scan-level settings such as priority, type and role flags, text fields and optional display
 * values. Clone copies the lexems through each one's own Clone. Verify asks every lexem, in list
 * order, to check itself, and the first exception it meets stops the check.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;

namespace ValbeZa.API.ScanningEscort
{
    [Serializable]
    [XmlRoot("ScanLexems")]
    public sealed class ScanLexems:
        List<ScanLexem>,
        ICloneable
    {
        #region Constructors

        /// <summary>
        /// XmlSerializer requires a public parameterless constructor to create the list before it
        /// adds the items.
        /// </summary>
        public ScanLexems()
        {
        }

        #endregion

        #region Properties

        #region Priority

        private ConditionPriority _priority;
        public ConditionPriority Priority
        {
            get { return _priority; }
            set { _priority = value; }
        }
        #endregion

        #region Advanced

        /// <summary>
        /// Advanced starts as true, while IsEntry, IsStop and IsTarget start as false.
        /// </summary>
        private bool _advanced = true;
        public bool Advanced
        {
            get { return _advanced; }
            set { _advanced = value; } 
        }
        #endregion

        #region ScanType

        private ScanType _scanType;
        public ScanType ScanType
        {
            get { return _scanType; }
            set { _scanType = value; }
        }
        #endregion

        #region IsEntry

        private bool _isEntry;
        public bool IsEntry
        {
            get { return _isEntry; }
            set { _isEntry = value; }
        }

        #endregion

        #region IsStop

        private bool _isStop;
        public bool IsStop
        {
            get { return _isStop; }
            set { _isStop = value; }
        }

        #endregion

        #region IsTarget

        private bool _isTarget;
        public bool IsTarget
        {
            get { return _isTarget; }
            set { _isTarget= value; }
        }

        #endregion

        #region Category

        private string _category;
        public string Category
        {
            get { return _category; }
            set { _category = value; }
        }
        #endregion

        #region Description

        private string _description;
        public string Description
        {
            get { return _description; }
            set { _description = value; }
        }
        #endregion

        #region ArrowColor

        /// <summary>
        /// The display settings are nullable, so null can be told apart from a chosen value.
        /// </summary>
        private Color? arrowColor;
        /// <summary>
        /// Contains color of arrow in dialog's part Plot.
        /// </summary>
        public System.Drawing.Color? ArrowColor
        {
            get { return arrowColor; }
            set { arrowColor = value; }
        }
        #endregion

        #region ArrowSize

        private double? arrowSize;
        public double? ArrowSize
        {
            get { return arrowSize; }
            set { arrowSize = value; }
        }
        #endregion

        #region TextColor

        private Color? textColor;
        /// <summary>
        /// Contains color of text in charts.
        /// </summary>
        public System.Drawing.Color? TextColor
        {
            get { return textColor; }
            set { textColor = value; }
        }
        #endregion

        #region ScanColor

        private System.Drawing.Color? scanColor;
        /// <summary>
        /// Contains color of scan in Scan Dialog.
        /// </summary>
        public System.Drawing.Color? ScanColor
        {
            get { return scanColor; }
            set { scanColor = value; }
        }
        #endregion

        #region BarHighlightColor

        private Color? barHighlightColor;
        /// <summary>
        /// Contains color for highlighting bars that signal days.
        /// </summary>
        public System.Drawing.Color? BarHighlightColor
        {
            get { return barHighlightColor; }
            set { barHighlightColor = value; }
        }
        #endregion

        #region CalculateOnBarClose

        /// <summary>
        /// Nullable, so an unset value is distinct from an explicit false.
        /// </summary>
        private bool? calculateOnBarClose;
        /// <summary>
        /// Contains a value if the scan is calculated on bar close /real time (if false) or after bar has closed (if true) for intraday scans.
        /// </summary>
        public bool? CalculateOnBarClose
        {
            get { return calculateOnBarClose; }
            set { calculateOnBarClose =  value; }
        }
        #endregion
        #endregion

        #region ICloneable Members

        /// <summary>
        /// The copy receives cloned lexems only. Its settings keep their field defaults, so
        /// Advanced is true and every nullable setting is null, whatever the source holds.
        /// </summary>
        public object Clone()
        {
            ScanLexems l = new ScanLexems();
            // Each copy is only as deep as that lexem's Clone. For example, indicator and
            // instrument-list lexems share their referenced objects with the source.
            ForEach(delegate(ScanLexem item) { l.Add((ScanLexem)item.Clone()); });
            return l;
        }
        #endregion

        public void Verify()
        {
            // Lexems after one that throws are not checked. Instrument-list lexems may also attach
            // their list while being verified.
            this.ForEach(delegate(ScanLexem l) { l.Verify(); });
        }
    }
}
