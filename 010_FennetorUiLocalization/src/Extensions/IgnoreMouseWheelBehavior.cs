/*
 * Stops the element from acting on the mouse wheel itself but still lets its ancestors scroll: the
 * preview wheel event is marked handled, and a new bubbling MouseWheel event with the same device,
 * timestamp and delta is raised from the element.
 */
using System.Windows;
using System.Windows.Input;
using Microsoft.Xaml.Behaviors;

namespace Fennetor.Ui.Localization.Extensions
{
    /// <summary>
    /// Basic class behavior to disable mouse wheel selection function on an element.
    /// </summary>
    public sealed class IgnoreMouseWheelBehavior : Behavior<UIElement>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.PreviewMouseWheel += AssociatedObjectPreviewMouseWheel;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PreviewMouseWheel -= AssociatedObjectPreviewMouseWheel;
            base.OnDetaching();
        }

        private void AssociatedObjectPreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Handling the preview suppresses the element's own wheel response, so only the copy
            // raised below reaches ancestors.
            e.Handled = true;
            var parentEventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
            {
                RoutedEvent = UIElement.MouseWheelEvent,
                Source = sender
            };
            AssociatedObject.RaiseEvent(parentEventArg);
        }
    }
}
