/*
 * Runs a command attached to a DataGridRow when the row is double-clicked, passing the row's Item
 * as the parameter.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Fennetor.Ui.Localization.Extensions
{
	public class ExecuteOnDoubleClickBehavior
	{
		public static readonly DependencyProperty Command = DependencyProperty.RegisterAttached(
			"Command", typeof(ICommand),
			typeof(ExecuteOnDoubleClickBehavior),
			new UIPropertyMetadata(null, CommandChanged));

		public static ICommand GetCommand(DataGridRow dataGridRow)
		{
			return (ICommand) dataGridRow.GetValue(Command);
		}

		public static void SetCommand(DataGridRow dataGridRow, ICommand value)
		{
			dataGridRow.SetValue(Command, value);
		}

		private static void CommandChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
		{
			if (!(depObj is DataGridRow dataGridRow))
				return;

			// The handler is added only when a command replaces no previous one. Later
			// replacements need no new handler because the current command is read at click time.
			if (e.OldValue == null)
				dataGridRow.MouseDoubleClick += OnMouseDoubleClick;
		}

		private static void OnMouseDoubleClick(object sender, MouseButtonEventArgs args)
		{

			if (sender is DataGridRow dataGridRow)
			{
				ICommand command = GetCommand(dataGridRow);
				command?.Execute(dataGridRow.Item);
			}
		}
	}
}
