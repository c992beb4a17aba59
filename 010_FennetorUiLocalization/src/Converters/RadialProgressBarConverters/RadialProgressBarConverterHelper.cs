/*
 * Holds the angle math shared by the four radial gradient converters, which each call
 * ConvertToAngle on their bound values and then ConvertToRadian before taking sine and cosine.
 */
using System;
using System.Windows;

namespace Fennetor.Ui.Localization.Converters.RadialProgressBarConverters
{
    internal static class RadialProgressBarConverterHelper
    {
        public static double ConvertToRadian(double angle)
        {
            return (angle * Math.PI) / 180;
        }

        /// <summary>
        /// Reads the values as start, end and current progress and returns progress as a share of a
        /// full turn; for start 0, end 200 and progress 50 it gives (50 / 200) * 360 = 90.
        /// </summary>
        public static double ConvertToAngle(object[] values)
        {
            double rotatePoint = 0;
            double difference = 0;
            double progress = 0;

            try
            {
                rotatePoint = System.Convert.ToDouble(values[0]);
                difference = System.Convert.ToDouble(values[1]);
                progress = System.Convert.ToDouble(values[2]);
            }
            catch (Exception)
            {
                // Too few values, or ones that cannot become a double, give a near-zero angle
                // instead of an exception.
                return 0.00001;
            }

            double max = Math.Abs(difference - rotatePoint);

            // Progress outside the range is clamped just inside 0 and 360 rather than to the exact
            // bounds.
            if (progress <= rotatePoint)
            {
                return 0.00001;
            }

            if (progress >= difference)
            {
                return 359.99999;
            }

            if (max == 0)
            {
                return 0.00001;
            }
            return ((progress - rotatePoint) / max) * 360;
        }
    }
}
