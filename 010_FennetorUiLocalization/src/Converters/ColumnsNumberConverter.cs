/*
 * Turns a bound list into a column count for laying out buttons, picking one of five bands by the
 * number of items. Each band has two dependency properties: a threshold that selects it and the
 * column count it returns. Both can be set or bound in XAML, and the constants below are their
 * defaults. With the defaults, one item gives 1 column, two give 2, up to 9 give 3, up to 12 give
 * 4, and more give 5. ConvertBack throws, so only one-way bindings work.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Fennetor.Ui.Localization.Converters
{
	/// <summary>
	/// Derives from DependencyObject so that the thresholds and column counts can be bound on the
	/// converter instance declared in resources.
	/// </summary>
	public class ColumnsNumberConverter : DependencyObject, IValueConverter
	{
		/// <summary>
		/// "ComfortableColumnsNumber" constants are the column counts returned, and "Value"
		/// constants are the item counts that select them. The large band has no Value constant
		/// because it is the fallback.
		/// </summary>
		private const int DefaultComfortableColumnsNumberForOneButton = 1;
		private const int DefaultValueForOneButton = 1;
		private const int DefaultComfortableColumnsNumberForTwoButtons = 2;
		private const int DefaultValueForTwoButtons = 2;
		private const int DefaultComfortableColumnsNumberForSmallButtonsNumber = 3;
		/// <summary>
		/// Inclusive upper bound of the small band: with the defaults, 3 to 9 items give 3 columns.
		/// </summary>
		private const int DefaultValueForSmallButtonsNumber = 9;
		private const int DefaultComfortableColumnsNumberForMediumButtonsNumber = 4;
		/// <summary>
		/// Inclusive upper bound of the medium band: with the defaults, 10 to 12 items give 4
		/// columns.
		/// </summary>
		private const int DefaultValueForMediumButtonsNumber = 12;
		/// <summary>
		/// Returned for any count above ValueForMediumButtonsNumber, for example 13 items.
		/// </summary>
		private const int DefaultComfortableColumnsNumberForLargeButtonsNumber = 5;
		
		public static readonly DependencyProperty ValueForOneButtonProperty =
			DependencyProperty.Register("ValueForOneButton", typeof(int), typeof(ColumnsNumberConverter),
				new FrameworkPropertyMetadata(DefaultValueForOneButton));
		public int ValueForOneButton
		{
			get => (int) GetValue(ValueForOneButtonProperty);
			set => SetValue(ValueForOneButtonProperty, value);
		}
		
		public static readonly DependencyProperty ComfortableColumnsNumberForOneButtonProperty =
			DependencyProperty.Register("ComfortableColumnsNumberForOneButton", typeof(int), typeof(ColumnsNumberConverter),
				new FrameworkPropertyMetadata(DefaultComfortableColumnsNumberForOneButton));
		public int ComfortableColumnsNumberForOneButton
		{
			get => (int) GetValue(ComfortableColumnsNumberForOneButtonProperty);
			set => SetValue(ComfortableColumnsNumberForOneButtonProperty, value);
		}
		
		public static readonly DependencyProperty ValueForTwoButtonsProperty =
			DependencyProperty.Register("ValueForTwoButtons", typeof(int), typeof(ColumnsNumberConverter),
				new FrameworkPropertyMetadata(DefaultValueForTwoButtons));
		public int ValueForTwoButtons
		{
			get => (int) GetValue(ValueForTwoButtonsProperty);
			set => SetValue(ValueForTwoButtonsProperty, value);
		}
		
		public static readonly DependencyProperty ComfortableColumnsNumberForTwoButtonsProperty =
			DependencyProperty.Register("ComfortableColumnsNumberForTwoButtons", typeof(int), typeof(ColumnsNumberConverter),
				new FrameworkPropertyMetadata(DefaultComfortableColumnsNumberForTwoButtons));
		public int ComfortableColumnsNumberForTwoButtons
		{
			get => (int) GetValue(ComfortableColumnsNumberForTwoButtonsProperty);
			set => SetValue(ComfortableColumnsNumberForTwoButtonsProperty, value);
		}
		
		public static readonly DependencyProperty ValueForSmallButtonsNumberProperty =
			DependencyProperty.Register("ValueForSmallButtonsNumber", typeof(int), typeof(ColumnsNumberConverter),
				new FrameworkPropertyMetadata(DefaultValueForSmallButtonsNumber));
		public int ValueForSmallButtonsNumber
		{
			get => (int) GetValue(ValueForSmallButtonsNumberProperty);
			set => SetValue(ValueForSmallButtonsNumberProperty, value);
		}
		
		public static readonly DependencyProperty ComfortableColumnsNumberForSmallButtonsNumberProperty =
			DependencyProperty.Register("ComfortableColumnsNumberForSmallButtonsNumber", typeof(int), typeof(ColumnsNumberConverter),
				new FrameworkPropertyMetadata(DefaultComfortableColumnsNumberForSmallButtonsNumber));
		public int ComfortableColumnsNumberForSmallButtonsNumber
		{
			get => (int) GetValue(ComfortableColumnsNumberForSmallButtonsNumberProperty);
			set => SetValue(ComfortableColumnsNumberForSmallButtonsNumberProperty, value);
		}
		
		public static readonly DependencyProperty ValueForMediumButtonsNumberProperty =
			DependencyProperty.Register("ValueForMediumButtonsNumber", typeof(int), typeof(ColumnsNumberConverter),
				new FrameworkPropertyMetadata(DefaultValueForMediumButtonsNumber));
		public int ValueForMediumButtonsNumber
		{
			get => (int) GetValue(ValueForMediumButtonsNumberProperty);
			set => SetValue(ValueForMediumButtonsNumberProperty, value);
		}
		
		public static readonly DependencyProperty ComfortableColumnsNumberForMediumButtonsNumberProperty =
			DependencyProperty.Register("ComfortableColumnsNumberForMediumButtonsNumber", typeof(int), typeof(ColumnsNumberConverter),
				new FrameworkPropertyMetadata(DefaultComfortableColumnsNumberForMediumButtonsNumber));
		public int ComfortableColumnsNumberForMediumButtonsNumber
		{
			get => (int) GetValue(ComfortableColumnsNumberForMediumButtonsNumberProperty);
			set => SetValue(ComfortableColumnsNumberForMediumButtonsNumberProperty, value);
		}
	    
	    public static readonly DependencyProperty ComfortableColumnsNumberForLargeButtonsNumberProperty =
		    DependencyProperty.Register("ComfortableColumnsNumberForLargeButtonsNumber", typeof(int), typeof(ColumnsNumberConverter),
			    new FrameworkPropertyMetadata(DefaultComfortableColumnsNumberForLargeButtonsNumber));
	    public int ComfortableColumnsNumberForLargeButtonsNumber
	    {
		    get => (int) GetValue(ComfortableColumnsNumberForLargeButtonsNumberProperty);
		    set => SetValue(ComfortableColumnsNumberForLargeButtonsNumberProperty, value);
	    }
		
		/// <summary>
		/// Returns a boxed int. Example with the defaults: 7 items is neither 1 nor 2, and 7 ≤ 9,
		/// so the result is 3 columns.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// A null source gets the small-band column count, the same as a short list.
			if(value == null)
				return ComfortableColumnsNumberForSmallButtonsNumber;

			// Any non-null value that is not an IList makes this cast throw InvalidCastException.
			var count = ((IList) value).Count;
			if(count == ValueForOneButton)
				return ComfortableColumnsNumberForOneButton;
			if (count == ValueForTwoButtons)	    
				return ComfortableColumnsNumberForTwoButtons;
			// The checks run in order, so the thresholds must rise from band to band. If
			// ValueForMediumButtonsNumber were set below ValueForSmallButtonsNumber, the medium
			// band could never be reached. An empty list (count 0) also lands in this band.
			if(count <= ValueForSmallButtonsNumber)	    
				return ComfortableColumnsNumberForSmallButtonsNumber;
			if(count <= ValueForMediumButtonsNumber)
				return ComfortableColumnsNumberForMediumButtonsNumber;
	
			return ComfortableColumnsNumberForLargeButtonsNumber;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
