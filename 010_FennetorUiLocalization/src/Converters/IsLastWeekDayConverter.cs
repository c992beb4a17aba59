/*
 * Decides whether a day-name string is the last day of the week in the application's default UI
 * culture, ignoring the culture argument. The name is looked up first among the abbreviated day
 * names, then among the shortest ones. Its index in that array equals a DayOfWeek value (Sunday =
 * 0) and is compared with the day before the culture's first day of the week.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Fennetor.Ui.Localization.Converters
{
    [ValueConversion(typeof(DateTime), typeof(bool))]
    public class IsLastWeekDayConverter : IValueConverter
    {
        private static DateTimeFormatInfo dateTimeFormat => CultureInfo.DefaultThreadCurrentUICulture.DateTimeFormat;
        private static DayOfWeek firstDayOfWeek => dateTimeFormat.FirstDayOfWeek;
        /// <summary>
        /// Example: Monday first (1) gives Sunday (0), and Sunday first wraps around to Saturday.
        /// </summary>
        private static DayOfWeek lastDayOfWeek => firstDayOfWeek > DayOfWeek.Sunday ? firstDayOfWeek - 1 : DayOfWeek.Saturday;
        
        private static IEnumerable<string[]> listOfDayNames => new[]
        {
            dateTimeFormat.AbbreviatedDayNames,
            dateTimeFormat.ShortestDayNames
        };

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is not string actualDayName || string.IsNullOrWhiteSpace(actualDayName))
                return false;
            
            // Matching is exact and case-sensitive. The abbreviated list wins when a name appears
            // in both lists.
            var dayNames = listOfDayNames.FirstOrDefault(names => names.Contains(actualDayName));
            if (dayNames is not { Length: > 0 })
                return false;

            var index = Array.IndexOf(dayNames, actualDayName);
            if (index == -1)
                return false;

            return index == (int) lastDayOfWeek;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
