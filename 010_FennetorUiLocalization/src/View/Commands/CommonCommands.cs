/*
 * Provides bindable commands that take a UI element as the command parameter and act on it: giving
 * it keyboard focus, or refreshing the items an ItemsControl or CollectionViewSource shows. Every
 * property getter builds a new command object on each read, so the commands hold no state between
 * uses.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Xaml.Behaviors.Core;

namespace Fennetor.Ui.Localization.View.Commands
{
    public class CommonCommands
    {
        public ActionCommand SetFocus
        {
            get
            {
                // A parameter that is not a UIElement is ignored rather than raising an error.
                return new ActionCommand(obj =>
                {
                    (obj as UIElement)?.Focus();
                });
            }
        }

        public ICommand UpdateCollectionViewSourceCommand
        {
            get { return new RelayCommand<System.Windows.Data.CollectionViewSource>(UpdateCollectionViewSource); }
        }

        private static void UpdateCollectionViewSource(System.Windows.Data.CollectionViewSource obj)
        {
            // A null source or a source without a view yet is skipped.
            obj?.View?.Refresh();
        }

        public ICommand RefreshItemsControlCommand
        {
            get { return new RelayCommand<ItemsControl>(RefreshItems); }
        }

        private static void RefreshItems(ItemsControl obj)
        {
            obj.Items.Refresh();
        }

        public RelayCommand<UIElement> FocusOnClickCommand
        {
            get { return new RelayCommand<UIElement>(FocusOnClick); }
        }

        static void FocusOnClick(UIElement control)
        {
            if (control == null)
                return;

            // Keyboard focus is cleared first, so the element that had focus loses it before the
            // control gains it.
            Keyboard.ClearFocus();
            control.Focus();
        }
    }
}
