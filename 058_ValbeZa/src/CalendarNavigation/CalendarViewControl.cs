using System;
using System.Linq;
using System.Windows.Forms;
using ValbeZa.FinancialCalendars;

namespace CalendarNavigation
{
    /// <summary>
    /// The calendars' navigation: the list of calendar types; picking one shows its grid.
    /// </summary>
    internal sealed class CalendarViewControl : ListBox
    {
        public CalendarViewControl()
        {
            IntegralHeight = false;
            Items.AddRange(new object[] { CalendarType.Economic, CalendarType.Earnings });
        }

        public event EventHandler CalendarSelected;

        public CalendarType SelectedCalendar
        {
            get { return SelectedItem == null ? CalendarType.Economic : (CalendarType)SelectedItem; }
            set { SelectedItem = value; }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            CalendarSelected?.Invoke(this, e);
        }
    }
}
