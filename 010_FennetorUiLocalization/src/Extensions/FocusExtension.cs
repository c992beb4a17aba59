/*
 * Moves keyboard focus to an element when the attached IsFocused property is set to true, acting
 * as a one-shot trigger.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;

namespace Fennetor.Ui.Localization.Extensions
{
	[Obfuscation(Feature = "renaming", Exclude = true, ApplyToMembers = true)]
	public static class FocusExtension
	{
		public static readonly DependencyProperty IsFocusedProperty =
			DependencyProperty.RegisterAttached("IsFocused", typeof(bool), typeof(FocusExtension),
				new UIPropertyMetadata(false, OnIsFocusedPropertyChanged));

		public static bool GetIsFocused(DependencyObject obj)
		{
			return (bool) obj.GetValue(IsFocusedProperty);
		}

		public static void SetIsFocused(DependencyObject obj, bool value)
		{
			obj.SetValue(IsFocusedProperty, value);
		}

		private static void OnIsFocusedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var uie = (UIElement)d;
			if ((bool)e.NewValue && uie.Dispatcher != null)
			{
				// ContextIdle defers the focus change until pending higher-priority work such as
				// layout and rendering is done, so the element can accept focus.
				uie.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ContextIdle,
					(System.Action)(() =>
					                {
						                Keyboard.ClearFocus();
						                uie.Focus();
						                // Resetting to false lets a later set to true change the
						                // value again and run this callback once more.
						                uie.SetValue(IsFocusedProperty, false);
					                }));
			}
		}
	}
}
