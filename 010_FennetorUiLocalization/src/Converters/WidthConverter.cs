/*
 * Adjusts a GridLength by a number passed as the converter parameter, using the arithmetic chosen
 * by the Operation property, and returns the result as a new GridLength.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Fennetor.Ui.Localization.Converters
{
    public enum WidthConverterOperation
    {
        Add = 0,
        Subtract = 1,
        Multiply = 2,
        Divide = 3,
    }

    public class WidthConverter : IValueConverter
    {
        /// <summary>
        /// Defaults to Add, the enum's zero value, when it is not set.
        /// </summary>
        public WidthConverterOperation Operation { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Both casts throw unless the parameter is a boxed double and the value is a
            // GridLength.
            var modifier = (double)parameter;
            var width = (GridLength)value;

            switch (Operation)
            {
                case WidthConverterOperation.Add:
                    // The one-argument GridLength constructor makes a pixel length, so a star or
                    // auto width comes back in pixels; a width of 100 with a modifier of 20 gives
                    // 120 here.
                    return new GridLength(width.Value + modifier);

                case WidthConverterOperation.Subtract:
                    return new GridLength(width.Value - modifier);

                case WidthConverterOperation.Multiply:
                    return new GridLength(width.Value * modifier);

                case WidthConverterOperation.Divide:
                    return new GridLength(width.Value / modifier);

                default:
                    // Operation values outside the four named ones, such as a cast integer, end up
                    // here.
                    throw new ArgumentOutOfRangeException();
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
