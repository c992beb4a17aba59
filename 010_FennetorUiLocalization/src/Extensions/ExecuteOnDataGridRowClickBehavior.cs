/*
 * Runs a command attached to a DataGrid when the left mouse button goes down on a row, passing the
 * row's data. Setting the command subscribes a weak handler to PreviewMouseLeftButtonDown. The
 * handler walks up from the pressed element to its row and reads the command from the grid on
 * every press, so a replaced command takes effect without resubscribing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using VisualTreeHelper = System.Windows.Media.VisualTreeHelper;

namespace Fennetor.Ui.Localization.Extensions
{
	public class ExecuteOnDataGridRowClickBehavior
	{
		public static readonly DependencyProperty Command = DependencyProperty.RegisterAttached("Command",
			typeof(ICommand), typeof(ExecuteOnDataGridRowClickBehavior),
			new UIPropertyMetadata(null, CommandChanged));

		public static ICommand GetCommand(DataGrid dataGrid)
		{
			return (ICommand) dataGrid.GetValue(Command);
		}

		public static void SetCommand(DataGrid dataGrid, ICommand value)
		{
			dataGrid.SetValue(Command, value);
		}

		private static void CommandChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
		{
			var dataGrid = depObj as DataGrid;
			if (dataGrid == null)
				return;

			if (e.NewValue != null)
			{
				// Removing before adding keeps a single subscription when the command is set
				// again.
				WeakEventManager<DataGrid, MouseButtonEventArgs>.RemoveHandler(dataGrid, "PreviewMouseLeftButtonDown", OnMouseLeftButtonUp);
				WeakEventManager<DataGrid, MouseButtonEventArgs>.AddHandler(dataGrid, "PreviewMouseLeftButtonDown", OnMouseLeftButtonUp);
			}
		}

		private static void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			var dependencyObject = (DependencyObject) e.OriginalSource;
			// Presses on buttons inside cells are left to the button and run no command.
			if (dependencyObject is ButtonBase)
				return;

			// iteratively traverse the visual tree
			while (!(dependencyObject is DataGridRow) && !(dependencyObject is Run))
			{
				// Text elements such as Run are not visuals, so their parent has to come from the
				// logical tree.
				dependencyObject = dependencyObject is System.Windows.Media.Visual || dependencyObject is System.Windows.Media.Media3D.Visual3D
					? VisualTreeHelper.GetParent(dependencyObject)
					: LogicalTreeHelper.GetParent(dependencyObject);
				if (dependencyObject == null)
					return;

				// Reaching the grid itself means the press was outside any row, such as on a
				// header.
				if (dependencyObject is DataGrid)
					return; // we've reached the header, so do not process
			}

			// A Run is a FrameworkContentElement, so its own DataContext is used; a DataGridRow's
			// DataContext is its item.
			object dataContext = dependencyObject is FrameworkContentElement contentElement
				? contentElement.DataContext
				: ((FrameworkElement) dependencyObject).DataContext;

			ICommand command = GetCommand((DataGrid) sender);
			command?.Execute(dataContext);
		}
	}
}
