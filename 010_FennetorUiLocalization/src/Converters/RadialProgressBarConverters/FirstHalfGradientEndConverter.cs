/*
 * Turns a value within a range into a point for the first half of a radial progress ring. The
 * helper maps the three bound values to an angle between 0 and 360, and the point lies two units
 * from (0.5, 0.5) along that angle; angles past 180 give (0, 0).
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Fennetor.Ui.Localization.Converters.RadialProgressBarConverters
{
    public class FirstHalfGradientEndConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            double rotatePoint = RadialProgressBarConverterHelper.ConvertToAngle(values);

            if (rotatePoint <= 90)
            {
                rotatePoint = RadialProgressBarConverterHelper.ConvertToRadian(rotatePoint);

                // At 45 degrees this is about (1.91, 1.91); at 90 degrees it is (0.5, 2.5).
                return new Point(0.5 + 2 * Math.Cos(rotatePoint), 0.5 + 2 * Math.Sin(rotatePoint));
            }

            if (rotatePoint <= 180)
            {
                // Shifting by 90 and swapping sine and cosine gives the same point as cos and sin
                // of the full angle: at 135 degrees b is 45, giving about (-0.91, 1.91).
                rotatePoint = RadialProgressBarConverterHelper.ConvertToRadian(rotatePoint - 90);

                return new Point(0.5 - 2 * Math.Sin(rotatePoint), 0.5 + 2 * Math.Cos(rotatePoint));
            }

            return new Point(0, 0);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
