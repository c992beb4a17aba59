/*
 * A multi-binding variant of the base converter. values[0] is the text passed to the base
 * conversion. values[1], when it is a bool, can turn localization off so that the text is shown
 * literally as one part. With ConstructQuotes set, parts become ContentPresenters instead of
 * AccessText.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Fennetor.Ui.Localization.Converters
{
	public class SQLiteContextMenuStringToLocalizedDynamicBindingConverter : ComplexKeyStringToLocalizedDynamicBindingConverter, IMultiValueConverter
	{
		/// <summary>
		/// Carries the flag from Convert into the overridden virtual calls that the base conversion
		/// makes. It is instance state, so a non-bool values[1] keeps the previous value, and
		/// bindings that share the instance see the latest setting.
		/// </summary>
		private bool _ignoreLocalization;

		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
			if(values == null || values.Length == 0)
			{
				return null;
			}

			if(values.Length == 1)
			{
				_ignoreLocalization = false;
			}
			else if(values[1] is bool ignoreLocalization)
			{
				_ignoreLocalization = ignoreLocalization;
			}

			return base.Convert(values[0], targetType, parameter, culture);
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// While ignoring localization, even a null string becomes a single literal part, so a
		/// TextBlock is still produced.
		/// </summary>
		public override IReadOnlyCollection<Tuple<string, bool>> GetStringAndLocalizableStatuses(object value, string bindingPath)
		{
			if(_ignoreLocalization)
			{
				IReadOnlyCollection<Tuple<string, bool>> result = new List<Tuple<string, bool>>
						{
							new Tuple<string, bool>(bindingPath, false)
						};

				return result;
			}

			return base.GetStringAndLocalizableStatuses(value, bindingPath);
		}

		public override UIElement GetText(Tuple<string, bool> strAndLocalizableStatus)
		{
			if(ConstructQuotes)
			{
				return GetContentText(strAndLocalizableStatus);
			}

			return GetAccessText(strAndLocalizableStatus);
		}

		/// <summary>
		/// A localizable part takes its content from the resource key by a dynamic reference;
		/// otherwise the string is the content.
		/// </summary>
		private static ContentPresenter GetContentText(Tuple<string, bool> strAndLocalizableStatus)
		{
			var str = strAndLocalizableStatus.Item1;
			var contextPresenter = new ContentPresenter();
			if(strAndLocalizableStatus.Item2)
			{
				contextPresenter.SetResourceReference(ContentPresenter.ContentProperty, str);
			}
			else
			{
				contextPresenter.Content = str;
			}

			return contextPresenter;
		}
	}
}
