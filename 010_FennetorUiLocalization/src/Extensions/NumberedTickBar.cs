/*
 * Draws a numeric label for each tick of a slider's tick bar, spread over the width left after the
 * slider cursor. OnRender reads the cursor size and font from resources, counts the ticks and
 * places each label. Each label's text comes from GetFormattedTextForNumber and depends on
 * TickBarNumberFormat. That method uses the font OnRender stores, so it must run after OnRender
 * sets it.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

namespace Fennetor.Ui.Localization.Extensions
{
    public class NumberedTickBar : TickBar
    {
        public static readonly DependencyProperty TickBarNumberFormatProperty = DependencyProperty.Register(
            "TickBarNumberFormat",
            typeof(TickBarNumberFormat),
            typeof(NumberedTickBar),
            new FrameworkPropertyMetadata(TickBarNumberFormat.NoFormat));

        /// <summary>
        /// Labels longer than this many characters are shifted inward at the two ends so they stay
        /// inside the bar.
        /// </summary>
        private const int DigitalRange = 2;

        private FontFamily _currentFontFamily;

        public TickBarNumberFormat TickBarNumberFormat
        {
            get => (TickBarNumberFormat) GetValue(TickBarNumberFormatProperty);
            set => SetValue(TickBarNumberFormatProperty, value);
        }

        protected override void OnRender(DrawingContext dc)
        {
            var sizeOfTick = (double) FindResource("SliderCursorSize");

            _currentFontFamily = (FontFamily) FindResource("DefaultFontFamily");


            var tickBarSize = new Size(ActualWidth, ActualHeight);
            // This assumes TickFrequency > 0. Example: range 0..100 with frequency 10 gives 11,
            // and the tick past Maximum lowers it to 10, so the loop draws i = 0..10, eleven labels.
            var rangeOfTicks = (int) ((Maximum - Minimum) / TickFrequency) + 1;
            var redefinedWidth = tickBarSize.Width - sizeOfTick;
            if (Minimum + TickFrequency * rangeOfTicks > Maximum)
            {
                rangeOfTicks--;
            }

            // Ticks run from the cursor's centre at the left end to its centre at the right end,
            // so the cursor width is subtracted first. Example: width 220, cursor 20, range
            // 0..100, frequency 10 gives 200 * 10 / 100 = 20 between ticks.
            var redefinedRangeBetweenTicks = redefinedWidth * TickFrequency / (Maximum - Minimum);
            for (var i = 0; i <= rangeOfTicks; i++)
            {
                var formattedText = GetFormattedTextForNumber(i);
                var widthFormattedText = formattedText.Width;
                var lengthOfResultNumberText = formattedText.Text.Length;
                var centerOfTick = sizeOfTick / 2;
                var centerOfNumber = widthFormattedText / 2;
                double leftOffset = 0;
                // At the last tick a long label gets its right edge on the tick's right edge (x =
                // 20 * i + cursor size - text width), and at the first tick its left edge sits at
                // 0. Other labels are centred on their tick.
                if (lengthOfResultNumberText > DigitalRange)
                {
                    if (rangeOfTicks.Equals(i))
                    {
                        leftOffset = centerOfNumber - centerOfTick;
                    }
                    else if (i.Equals(0))
                    {
                        leftOffset = -(centerOfNumber - centerOfTick);
                    }
                }

                dc.DrawText(formattedText,
                    new Point(centerOfTick + redefinedRangeBetweenTicks * i - centerOfNumber - leftOffset, 0));
            }
        }

        private FormattedText GetFormattedTextForNumber(int i)
        {
            var textToDisplay = Minimum + TickFrequency * i;
            // Convert.ToInt32 rounds to the nearest integer with ties to even, so a value of 2.5
            // shows as 2.
            var resultNumberText =
                Convert.ToString(Convert.ToInt32(textToDisplay), 10);
            if (TickBarNumberFormat == TickBarNumberFormat.CountWithAll && textToDisplay == Maximum)
            {
                resultNumberText = EvidenceCenter.Ui.WPF.Localization.Locale.PropertiesTerms.All;
            }

            if (TickBarNumberFormat != TickBarNumberFormat.NoFormat)
            {
                if (TickBarNumberFormat == TickBarNumberFormat.Percentage)
                {
                    resultNumberText += "%";
                }
            }


            return new FormattedText(resultNumberText, CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                new Typeface(_currentFontFamily.Source), Height, Fill, null, 1);
        }
    }
}
