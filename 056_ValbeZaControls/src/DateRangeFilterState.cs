/*
 * Holds a date range filter's saved settings for XmlSerializer: the from and to dates, expander
 * state and filter type as attributes, and the checked account IDs as an array element.
 * XmlSerializer uses the public parameterless constructor to create instances.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ValbeZa.Plugins;
using Nevron.UI.WinForm.Controls;

namespace ValbeZa.Controls
{
    public class DateRangeFilterState
    {
        private DateTime _fromDate;
        private DateTime _toDate;
        private ExpanderState _expanderState;
        private DateRangeFilterType _filterType;
        private int[] _checkedAccountIds;

        [XmlAttribute]
        public DateTime FromDate
        {
            get { return _fromDate; }
            set { _fromDate = value; }
        }

        [XmlAttribute]
        public DateTime ToDate
        {
            get { return _toDate; }
            set { _toDate = value; }
        }

        /// <summary>
        /// Because of DefaultValue, XmlSerializer leaves this attribute out when the state equals
        /// the enum's default value.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(default(ExpanderState))]
        public ExpanderState ExpanderState
        {
            get { return _expanderState; }
            set { _expanderState = value; }
        }

        [XmlAttribute]
        public DateRangeFilterType FilterType
        {
            get { return _filterType; }
            set { _filterType = value; }
        }

        [XmlArray]
        public int[] CheckedAccountIds
        {
            get { return _checkedAccountIds; }
            set { _checkedAccountIds = value; }
        }

        public DateRangeFilterState()
        {
        }
    }
}
