/*
 * Turns a nesting level into an indent. The left margin is level × OffsetThickness.Left, and the
 * top, right and bottom are copied from OffsetThickness.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Fennetor.Ui.Localization.Helpers;

namespace Fennetor.Ui.Localization.Converters
{
    [ValueConversion(typeof(uint), typeof(Thickness))]
    public class ParentLevelToMarginConverter : DependencyObject, IValueConverter
    {
	    /// <summary>
	    /// The default is read from the "ConstantLargeLeftMargin" resource once, when the property
	    /// is registered.
	    /// </summary>
	    public static readonly DependencyProperty OffsetThicknessProperty =
		    DependencyProperty.Register("OffsetThickness", typeof(Thickness), typeof(ParentLevelToMarginConverter),
			    new FrameworkPropertyMetadata(ResourceDictionaryHelper.GetResource<Thickness>("ConstantLargeLeftMargin")));
	    public Thickness OffsetThickness
	    {
		    get => (Thickness) GetValue(OffsetThicknessProperty);
		    set => SetValue(OffsetThicknessProperty, value);
	    }
        /// <summary>
        /// When non-zero, levels at or above this point are reduced by it. For example, with 2,
        /// level 3 indents like level 1, while level 1 stays 1. Zero turns the shift off.
        /// </summary>
        public uint NullifyingPoint { get; set; }
        
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null level gives no indent but keeps the other three sides.
            if (value == null)
                return new Thickness(0, OffsetThickness.Top , OffsetThickness.Right ,OffsetThickness.Bottom);

            // Unboxing needs a boxed uint, so an int source throws InvalidCastException.
            var level = (uint) value;
            if (NullifyingPoint > 0 && level >= NullifyingPoint)
                level -= NullifyingPoint;
            
            return new Thickness(level * OffsetThickness.Left, OffsetThickness.Top, OffsetThickness.Right, OffsetThickness.Bottom);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
