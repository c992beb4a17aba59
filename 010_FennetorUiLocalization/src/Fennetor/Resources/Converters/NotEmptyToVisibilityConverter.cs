using System;
using System.Collections;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Fennetor.Resources.Converters
{
	/// <summary>
	///     Meant to Convert non-empty Collections to <b>Visibility.Visible</b> value 
	/// </summary>
	public class NotEmptyToVisibilityConverter: IValueConverter
	{
		/// <summary>
		/// Non-collection values, including null, always give Visible; a parameter that does not
		/// parse as bool leaves inversion off.
		/// </summary>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
            Visibility visibility = Visibility.Visible;
            bool invertTheResult = false;

            // checking if parameter is defined and convertable to bool
            if (parameter != null && !string.IsNullOrEmpty(parameter.ToString()))
                bool.TryParse(parameter.ToString(), out invertTheResult);

            // With parameter "True" an empty collection gives Visible and a non-empty one
            // Collapsed.
            if (value is ICollection collection)
            {
                bool containsElements = collection.Count > 0;
                // invert the result if needed
                visibility = (invertTheResult ? !containsElements : containsElements) ? Visibility.Visible : Visibility.Collapsed;
            }

            return visibility;
		}


		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
	
}
