/*
 * Turns a bound string, or a ready collection of text parts, into a TextBlock whose pieces can
 * follow resource entries. Each part is a (text, isLocalizable) tuple. For localizable parts the
 * text is a resource key attached by SetResourceReference, and other parts are used as literal
 * text. The alignment, margin, trimming and wrapping settings are copied onto each element
 * created. Subclasses change how parts are obtained and how each part becomes an element by
 * overriding the two virtual methods.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Fennetor.Ui.Localization.Helpers;

namespace Fennetor.Ui.Localization.Converters
{
	public class ComplexKeyStringToLocalizedDynamicBindingConverter : DependencyObject, IValueConverter
	{
		public static readonly DependencyProperty HorizontalAlignmentProperty =
			DependencyProperty.Register("HorizontalAlignment", typeof(HorizontalAlignment), typeof(ComplexKeyStringToLocalizedDynamicBindingConverter),
				new FrameworkPropertyMetadata(HorizontalAlignment.Center));
		public HorizontalAlignment HorizontalAlignment
		{
			get => (HorizontalAlignment) GetValue(HorizontalAlignmentProperty);
			set => SetValue(HorizontalAlignmentProperty, value);
		}
		
		public static readonly DependencyProperty TextAlignmentProperty =
			DependencyProperty.Register("TextAlignment", typeof(TextAlignment), typeof(ComplexKeyStringToLocalizedDynamicBindingConverter),
				new FrameworkPropertyMetadata(TextAlignment.Center));
		public TextAlignment TextAlignment
		{
			get => (TextAlignment) GetValue(TextAlignmentProperty);
			set => SetValue(TextAlignmentProperty, value);
		}
		
		public static readonly DependencyProperty TextMarginProperty =
			DependencyProperty.Register("TextMargin", typeof(Thickness), typeof(ComplexKeyStringToLocalizedDynamicBindingConverter),
				new FrameworkPropertyMetadata(ResourceDictionaryHelper.GetResource<Thickness>("CommonMargin")));
		public Thickness TextMargin
		{
			get => (Thickness) GetValue(TextMarginProperty);
			set => SetValue(TextMarginProperty, value);
		}

		public TextTrimming TextTrimming { get; set; } = TextTrimming.CharacterEllipsis;
		public TextWrapping TextWrapping { get; set; }
		/// <summary>
		/// When non-empty, this is treated as a resource key, and its text plus a space go before
		/// the content.
		/// </summary>
		public string StringPrefixKey { get; set; }
		/// <summary>
		/// When true, the content is wrapped in single quotes.
		/// </summary>
		public bool ConstructQuotes { get; set; }

		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var str = value as string;
			var strAndLocStatuses = GetStringAndLocalizableStatuses(value, str);

			// A null parts collection makes the whole conversion return null, so the target shows
			// nothing.
			if (strAndLocStatuses == null)
				return null;

			var textBlock = new TextBlock
			{
				HorizontalAlignment = HorizontalAlignment,
				TextWrapping = TextWrapping,
				Margin = TextMargin,
				VerticalAlignment = VerticalAlignment.Center,
				TextAlignment = TextAlignment
			};
			if (!string.IsNullOrEmpty(StringPrefixKey))
			{
				textBlock.Inlines.Add(GetText(new Tuple<string, bool>(StringPrefixKey, true)));
				textBlock.Inlines.Add(GetText(new Tuple<string, bool>(" ", false)));
			}

			if (ConstructQuotes)
			{
				textBlock.Inlines.Add(GetText(new Tuple<string, bool>("'", false)));
			}

			// When no part is localizable, the parts are joined into one element with blank parts
			// dropped and single spaces between. For example, "Open", " ", "file" becomes "Open
			// file". Otherwise each part, spacing parts included, becomes its own element.
			if (strAndLocStatuses.All(status => !status.Item2))
			{
				var resultString = string.Join(" ", strAndLocStatuses.Select(st => st.Item1).Where(s => !string.IsNullOrWhiteSpace(s)));
				textBlock.Inlines.Add(GetText(new Tuple<string, bool>(resultString, false)));
			}
			else
			{
				foreach (var strAndLocStatus in strAndLocStatuses)
				{
					textBlock.Inlines.Add(GetText(strAndLocStatus));
				}
			}

			if (ConstructQuotes)
			{
				textBlock.Inlines.Add(GetText(new Tuple<string, bool>("'", false)));
			}
				
			return textBlock;
		}

		protected AccessText GetAccessText(Tuple<string, bool> strAndLocalizableStatus)
		{
			var str = strAndLocalizableStatus.Item1;
			var accessText = new AccessText
			{
				TextAlignment = TextAlignment,
				TextWrapping = TextWrapping,
				TextTrimming = TextTrimming
			};
			// For localizable parts, Item1 is a resource key. The dynamic reference means that
			// replacing that resource later updates the shown text.
			if (strAndLocalizableStatus.Item2)
				accessText.SetResourceReference(AccessText.TextProperty, str);
			else
				accessText.Text = str;

			return accessText;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// A null or empty string lets value itself be used as the parts collection; anything else
		/// yields null. A non-empty string is split through PreprocessedNamesHelper.
		/// </summary>
		public virtual IReadOnlyCollection<Tuple<string, bool>> GetStringAndLocalizableStatuses(object value, string bindingPath)
		{
			if (string.IsNullOrEmpty(bindingPath))
				return (value as IReadOnlyCollection<Tuple<string, bool>>);

			return PreprocessedNamesHelper.GetOrAddPreprocessedName(bindingPath);
		}

		public virtual UIElement GetText(Tuple<string, bool> strAndLocalizableStatus)
		{
			return GetAccessText(strAndLocalizableStatus);
		}
	}
}
