/*
 * Gives the end point for the second half of the ring: angles up to 180 return (0, 0), and larger
 * helper angles give the point two units from (0.5, 0.5) along that angle.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Fennetor.Ui.Localization.Converters.RadialProgressBarConverters
{
    public class SecondHalfGradientEndConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            double rotatePoint = RadialProgressBarConverterHelper.ConvertToAngle(values);

            if (rotatePoint <= 180)
            {
                return new Point(0, 0);
            }

            if (rotatePoint <= 270)
            {
                rotatePoint = RadialProgressBarConverterHelper.ConvertToRadian(rotatePoint);

                // At 225 degrees cos and sin are both about -0.71, giving about (-0.91, -0.91).
                return new Point(0.5 + 2 * Math.Cos(rotatePoint), 0.5 + 2 * Math.Sin(rotatePoint));
            }

            // Above 270 the shift by 90 with swapped sine and cosine still equals cos and sin of
            // the full angle; at 315 degrees b is 225, giving about (1.91, -0.91).
            rotatePoint = RadialProgressBarConverterHelper.ConvertToRadian(rotatePoint - 90);

            return new Point(0.5 - 2 * Math.Sin(rotatePoint), 0.5 + 2 * Math.Cos(rotatePoint));
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
