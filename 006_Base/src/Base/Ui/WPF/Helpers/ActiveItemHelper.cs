using System.Windows;
using Stylet;

namespace Base.Ui.WPF.Helpers
{
    /// <summary>
    /// Reaches the content of a host view model from the element that shows the host.
    /// </summary>
    public static class ActiveItemHelper
    {
        /// <summary>
        /// The active item of the element's data context when that is a THost conducting TItem;
        /// null otherwise.
        /// </summary>
        public static TItem GetViewModelFromActiveItemOfFrameworkElement<TItem, THost>(FrameworkElement element)
            where TItem : class
            where THost : class
        {
            return element?.DataContext as THost is IHaveActiveItem<TItem> host ? host.ActiveItem : null;
        }
    }
}
