/*
 * Supplies a command that binds a RadialProgressBar's Value to the ProgressValue of its data
 * context.
 */
using System.Windows;
using System.Windows.Data;
using Fennetor.Ui.Localization.View.Commands;
using Fennetor.Ui.Localization.View.Progress;

namespace EvidenceCenter.Ui.WPF.View.Commands {
	public class BindingCommands {
		/// <summary>
		/// Each read of this property builds a new command.
		/// </summary>
		public RelayCommand<RoutedEventArgs> ProgressValueBindingUpdateCommand => new RelayCommand<RoutedEventArgs>(ProgressValueBindingUpdate);

		private void ProgressValueBindingUpdate(RoutedEventArgs args) {
			if (args == null) return;
			var fe = args.Source as RadialProgressBar;
			if (fe == null) return;
			// The explicit Source fixes the binding to the current DataContext, so later
			// DataContext changes do not move it.
			var binding = new Binding("ProgressValue") {Source = fe.DataContext};
			BindingOperations.SetBinding(fe, RadialProgressBar.ValueProperty, binding);
		}
	}
}
