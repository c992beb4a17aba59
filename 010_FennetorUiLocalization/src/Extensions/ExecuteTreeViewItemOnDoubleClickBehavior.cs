/*
 * Runs a command attached to a TreeViewItem when the item is double-clicked, passing the item's
 * DataContext as the parameter.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Fennetor.Ui.Localization.Extensions
{
	public class ExecuteTreeViewItemOnDoubleClickBehavior
	{
		public static readonly DependencyProperty Command = DependencyProperty.RegisterAttached(
			"Command", typeof(ICommand),
			typeof(ExecuteTreeViewItemOnDoubleClickBehavior),
			new UIPropertyMetadata(null, CommandChanged));

		public static ICommand GetCommand(TreeViewItem treeViewItem)
		{
			return (ICommand) treeViewItem.GetValue(Command);
		}

		public static void SetCommand(TreeViewItem treeViewItem, ICommand value)
		{
			treeViewItem.SetValue(Command, value);
		}

		private static void CommandChanged(DependencyObject depObj, DependencyPropertyChangedEventArgs e)
		{
			if (!(depObj is TreeViewItem dataGridRow))
				return;

			// Subscribes only on the first assignment from null. The command itself is fetched on
			// every double-click, so swapping it needs no new subscription.
			if (e.OldValue == null)
				dataGridRow.MouseDoubleClick += OnMouseDoubleClick;
		}

		private static void OnMouseDoubleClick(object sender, MouseButtonEventArgs args)
		{

			if (sender is TreeViewItem dataGridRow)
			{
				ICommand command = GetCommand(dataGridRow);
				// A null command makes the double-click do nothing.
				command?.Execute(dataGridRow.DataContext);
			}
		}
	}
}
