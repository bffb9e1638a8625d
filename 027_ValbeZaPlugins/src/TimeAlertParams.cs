/*
 * Holds the settings of a time-based alert, including its reason, repetition, sound, email,
 * message box and mobile notification options. Its implicit public constructor and read-write
 * properties let XmlSerializer read and write it. Nothing here validates the values, so Iteration
 * may be zero or negative and EmailAddress may be any string.
 */
using System;
using System.Xml.Serialization;

namespace ValbeZa.Plugins
{
    public sealed class TimeAlertParams
    {
        private DateTime _firstOccuranceDate;
        private String _reason;
        private Int32 _iteration;
        private IterationType _iterationType;
        private Boolean _isSoundEnabled;
        private string _sound;
        private Boolean _is2SendEmail;
        private string _emailAddress;
        private Boolean _is2ShowMessageBox;
        private Boolean _isMobileNotification;
        private String _parameter;

        /// <summary>
        /// Not written to XML, so after deserialization it is DateTime.MinValue until set.
        /// </summary>
        [XmlIgnore]
        public DateTime FirstOccuranceDate
        {
            get { return _firstOccuranceDate; }
            set { _firstOccuranceDate = value; }
        }

        public string Reason
        {
            get { return _reason; }
            set { _reason = value; }
        }

        public Int32 Iteration
        {
            get { return _iteration; }
            set { _iteration = value; }
        }

        public IterationType IterationType
        {
            get { return _iterationType; }
            set { _iterationType = value; }
        }

        public Boolean IsSoundEnabled
        {
            get { return _isSoundEnabled; }
            set { _isSoundEnabled = value; }
        }

        public string Sound
        {
            get { return _sound; }
            set { _sound = value; }
        }

        public Boolean Is2SendEmail
        {
            get { return _is2SendEmail; }
            set { _is2SendEmail = value; }
        }

        public string EmailAddress
        {
            get { return _emailAddress; }
            set { _emailAddress = value; }
        }

        public Boolean Is2ShowMessageBox
        {
            get { return _is2ShowMessageBox; }
            set { _is2ShowMessageBox = value; }
        }

        public Boolean IsMobileNotification
        {
            get { return _isMobileNotification; }
            set { _isMobileNotification = value; }
        }

        public string Parameter
        {
            get { return _parameter; }
            set { _parameter = value; }
        }

        /// <summary>
        /// Also excluded from XML, so a deserialized alert starts with IsActive false.
        /// </summary>
        [XmlIgnore]
        public Boolean IsActive { get; set; }

        /// <summary>
        /// Serialized as a child element; when null it is left out and reads back as null.
        /// </summary>
        [XmlElement]
        public TimeAlertChartOptionsParams ChartOptions { get; set; }
    }
}
