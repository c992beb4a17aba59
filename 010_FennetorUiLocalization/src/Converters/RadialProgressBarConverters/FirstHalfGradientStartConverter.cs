/*
 * Computes the partner of the first-half end point from the same helper angle, two units from
 * (0.5, 0.5) in the opposite direction, so the two points lie on one line through the centre.
 * Angles above 180 give (0, 0).
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Fennetor.Ui.Localization.Converters.RadialProgressBarConverters
{
    public class FirstHalfGradientStartConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            double rotatePoint = RadialProgressBarConverterHelper.ConvertToAngle(values);

            if (rotatePoint <= 90)
            {
                rotatePoint = RadialProgressBarConverterHelper.ConvertToRadian(rotatePoint);

                // At 45 degrees this is about (-0.91, -0.91), the end point (1.91, 1.91) reflected
                // through the centre.
                return new Point(0.5 - 2 * Math.Cos(rotatePoint), 0.5 - 2 * Math.Sin(rotatePoint));
            }

            if (rotatePoint <= 180)
            {
                rotatePoint = RadialProgressBarConverterHelper.ConvertToRadian(rotatePoint - 90);

                // For 135 degrees b is 45, giving about (1.91, -0.91), the reflection of the end
                // point's (-0.91, 1.91).
                return new Point(0.5 + 2 * Math.Sin(rotatePoint), 0.5 - 2 * Math.Cos(rotatePoint));
            }

            return new Point(0, 0);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
