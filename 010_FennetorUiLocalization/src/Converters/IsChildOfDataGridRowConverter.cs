/*
 * Reports whether the bound element lies anywhere below a DataGridRow, walking up through both
 * logical and visual parents.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace Fennetor.Ui.Localization.Converters
{
	public class IsChildOfDataGridRowConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is DependencyObject obj && FindParent(obj, typeof(System.Windows.Controls.DataGridRow)) is System.Windows.Controls.DataGridRow)
				return true;

			return false;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Checks the direct logical and visual parents for an exact type match, so subclasses of
		/// parentType do not count. Failing that, it recurses through the visual parent first and
		/// tries the logical parent only if that branch found nothing. An element with neither
		/// parent ends the branch with null.
		/// </summary>
		private object FindParent(DependencyObject child, Type parentType)
		{
			object parent = null;
			var logicalParent = LogicalTreeHelper.GetParent(child);
			// VisualTreeHelper.GetParent accepts only Visual or Visual3D, so other objects are
			// searched through logical parents alone.
			var visualParent = (child is Visual || child is System.Windows.Media.Media3D.Visual3D) ? VisualTreeHelper.GetParent(child) : null;

			if (logicalParent == null && visualParent == null)
				return null;

			if (logicalParent != null && logicalParent.GetType() == parentType)
				parent = logicalParent;
			else if (visualParent != null && visualParent.GetType() == parentType)
				parent = visualParent;
			else
			{
				if (visualParent != null) 
					parent = FindParent(visualParent, parentType);

				if (parent == null && logicalParent != null) 
					parent = FindParent(logicalParent, parentType);
			}

			return parent;
		}
	}
}
