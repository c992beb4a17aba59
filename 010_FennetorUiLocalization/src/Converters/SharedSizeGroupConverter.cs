/*
 * Returns "Group" plus GroupSuffix as a shared-size group name when the bound control is visible,
 * and null otherwise, so a hidden control leaves the group. For example, suffix "A" gives
 * "GroupA".
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Fennetor.Ui.Localization.Converters
{
	public class SharedSizeGroupConverter : IValueConverter
	{
		public string GroupSuffix { get; set; }

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value != null && (value as Control).Visibility == Visibility.Visible ? $"Group{GroupSuffix}" : null;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
