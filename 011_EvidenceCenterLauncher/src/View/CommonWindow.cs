/*
 * Gives launcher windows a remembered position, stored as the window's centre point through
 * OptionsSaver. The position is restored when the window loads or becomes visible, and stored when
 * the window is hidden or closing. A restore is skipped when the rebuilt window would not fit
 * entirely on screen.
 */
using System.Windows;
using System.ComponentModel;
using EvidenceCenter.Launcher.Options;
using Fennetor.Ui.Localization.Helpers;

namespace EvidenceCenter.Launcher.View
{
	public class CommonWindow : Window
	{
		public CommonWindow()
		{
			Loaded += OnLoaded;
			IsVisibleChanged += OnIsVisibleChanged;
		}

		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			TryApplyLocationOptions();
		}

		private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			if (this.IsVisible)
			{
				TryApplyLocationOptions();
			}
			else
			{
				StoreLocationOptions();
			}
		}

		private void TryApplyLocationOptions()
		{
			var options = OptionsSaver.LoadLauncherOptions();
			// Before the window is loaded, ActualWidth and ActualHeight can still be zero, so the
			// centred position would be off. A visibility change that comes before Loaded is
			// therefore ignored.
			if (options == null || !IsLoaded)
			{
				return;
			}

			// The saved centre is turned back into a top-left corner. For example, a centre of
			// (800, 600) for a 400x300 window gives left 600 and top 450.
			var top = options.Y - ActualHeight / 2.0;
			var left = options.X - ActualWidth / 2.0;

			// If the screen layout has changed and the window would not fit, it keeps its default
			// placement.
			if (!WindowLocationOnScreenHelper.IsRectangleCompletelyWithinScreenBounds(left, top, ActualWidth, ActualHeight))
			{
				return;
			}

			Top = top;
			Left = left;

		}

		protected override void OnClosing(CancelEventArgs e)
		{
			StoreLocationOptions();
			base.OnClosing(e);
		}

		private void StoreLocationOptions()
		{
			StoreLocationOptions(Left, Top, ActualHeight, ActualWidth);
		}

		public static void StoreLocationOptions(double left, double top, double height, double width)
		{
			// The centre is truncated to int. For example, left 600 with width 401 gives 800.5,
			// which is stored as 800.
			OptionsSaver.StoreLauncherOptions(new LauncherOptions((int)(left + width / 2.0), (int)(top + height / 2.0)));
		}
	}
}
