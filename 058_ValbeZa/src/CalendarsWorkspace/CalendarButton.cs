using System.Drawing;
using ValbeZa.FinancialCalendars;

namespace CalendarsWorkspace
{
    /// <summary>
    /// One country button of the calendars view: a country and one of its currencies, from EconSymbols.json.
    /// </summary>
    internal sealed class CalendarButton
    {
        public string Country { get; set; }

        public string Abbreviation { get; set; }

        public string CitySymbol { get; set; }

        public string CurrencySymbol { get; set; }

        public FinancialCalendarState ToCalendarState()
        {
            return new FinancialCalendarState { CalendarType = CalendarType.Economic, SourceURL = CurrencySymbol };
        }

        /// <summary>
        /// The country's abbreviation, drawn as the button's image.
        /// </summary>
        public Image GetImage()
        {
            var image = new Bitmap(24, 16);
            using (var g = Graphics.FromImage(image))
            using (var font = new Font("Tahoma", 7f, FontStyle.Bold, GraphicsUnit.Point))
            {
                g.Clear(Color.FromArgb(71, 71, 71));
                g.DrawString(Abbreviation, font, Brushes.White, 2, 2);
            }
            return image;
        }
    }
}
