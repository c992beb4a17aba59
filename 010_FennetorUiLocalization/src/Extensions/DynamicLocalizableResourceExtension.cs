/*
 * Lets a resource key be set as a plain value and turns it into a dynamic resource reference. The
 * property then holds the resource found under that key and follows later changes to it.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Fennetor.Ui.Localization.Extensions
{
	[Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = true)]
	public class DynamicLocalizableResourceExtension
	{
		public static readonly DependencyProperty ResourceProperty = DependencyProperty.RegisterAttached(
			"Resource", typeof(object), typeof(DynamicLocalizableResourceExtension),
			new PropertyMetadata(null, OnResourceChanged));

		public static object GetResource(DependencyObject obj)
		{
			return obj.GetValue(ResourceProperty);
		}

		public static void SetResource(DependencyObject obj, object value)
		{
			obj.SetValue(ResourceProperty, value);
		}

		private static void OnResourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			// SetResourceReference stores a ResourceReferenceExpression as the local value, which
			// can raise this callback again; this check ends that second pass.
			if (d.ReadLocalValue(ResourceProperty).GetType().Name == "ResourceReferenceExpression") return;
			if (!(d is FrameworkElement fe)) return;

			fe.SetResourceReference(ResourceProperty, e.NewValue);
		}
	}
}
