/*
 * Builds a command that, when run with context-menu event arguments, refills the source element's
 * context menu from a supplied item callback.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;

namespace Base.Ui.WPF.Extensions
{
    public static class ContextMenuCommandsHelper
    {        
        public static ICommand GetContextMenuOpeningCommand(Func<IEnumerable> getMenuItems)
        {
            return new RelayCommand<ContextMenuEventArgs>( e =>
            {
                SafeExecutor.Try(() =>
                {
                    // The cast assumes the event source is a FrameworkElement; without a callback
                    // ItemsSource becomes null, and without a menu nothing changes.
                    var contextMenu = ((FrameworkElement)e.Source).ContextMenu;
                    if (contextMenu != null)
                    {
                        contextMenu.ItemsSource = getMenuItems?.Invoke();
                    }
                });
            });
        }        
    }
}
