/*
 * Picks a seasonal splash image. A fixed table holds a date range and an image source for each
 * holiday. GetActualHolidaySplashImageSource returns the source of the first range that contains
 * the current time, or null when none does.
 */
using System;
using System.Linq;

namespace EvidenceCenter.Launcher.Helpers
{
    public static class HolidayHelper
    {
        enum Holiday
        {
            None,
            Christmas,
            Halloween,
        }

        /// <summary>
        /// The ranges use the year that is current when the type is initialised, and the image
        /// sources are looked up once at that time; a missing resource leaves Source null.
        /// </summary>
        static readonly HolidayData[] _allHolidays = new HolidayData[]
        {
            new HolidayData () { Holiday = Holiday.Christmas, StartDate = new DateTime(DateTime.Now.Year, 12, 18), EndDate = new DateTime(DateTime.Now.Year + 1, 01, 01), Source = Fennetor.Ui.Localization.Helpers.ResourceDictionaryHelper.GetResource<System.Windows.Media.ImageSource>("splash_christmas")?.ToString() },
            new HolidayData () { Holiday = Holiday.Halloween, StartDate = new DateTime(DateTime.Now.Year, 10, 24), EndDate = new DateTime(DateTime.Now.Year, 10, 31), Source = Fennetor.Ui.Localization.Helpers.ResourceDictionaryHelper.GetResource<System.Windows.Media.ImageSource>("splash_halloween")?.ToString() },
        };

        class HolidayData
        {
            public Holiday Holiday { get; set; }
            public DateTime StartDate { get; set; }
            public DateTime EndDate { get; set; }
            public string Source { get; set; }

            public bool IsDateMatch (DateTime date)
            {
                // Both bounds are inclusive and compare full DateTime values, whose times are
                // midnight.
                return date >= StartDate && date <= EndDate;
            }
        }

        public static string GetActualHolidaySplashImageSource ()
        {
            var holiday = GetActualHoliday(DateTime.Now);

            return holiday?.Source;
        }

        private static HolidayData GetActualHoliday(DateTime now)
        {
            return _allHolidays.FirstOrDefault(holiday => holiday.IsDateMatch(now));
        }
    }
}
