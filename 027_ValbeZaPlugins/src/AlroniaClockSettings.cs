/*
 * Holds a clock view's settings for XmlSerializer: a list of time zones and a list of column
 * settings, each written as an XML array.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValbeZa.Plugins
{
    [Serializable]
    public class AlroniaClockSettings
    {
        /// <summary>
        /// Neither list is created here, so both stay null until assigned or deserialized.
        /// </summary>
        private List<AlroniaTimeZone> _timeZones;
        private List<AlroniaTimeZonesColumnsSettings> _columnsSettings;

        [XmlArray()]
        public List<AlroniaTimeZone> TimeZones
        {
            get { return this._timeZones; }
            set { this._timeZones = value; }
        }

        [XmlArray()]
        public List<AlroniaTimeZonesColumnsSettings> ColumnsSettings
        {
            get { return this._columnsSettings; }
            set { this._columnsSettings = value; }
        }
    }
}
