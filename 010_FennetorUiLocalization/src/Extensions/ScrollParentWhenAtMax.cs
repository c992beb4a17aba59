/*
 * Passes the mouse wheel from a scrollable element to its ancestors when its inner ScrollViewer is
 * already at the end the wheel points to. Otherwise the inner viewer scrolls as usual.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Fennetor.Ui.Localization.Helpers;
using Microsoft.Xaml.Behaviors;

namespace Fennetor.Ui.Localization.Extensions
{
    /// <summary>
    /// Behavior disables wheele scroll on scrollabel content when content is at min or max.
    /// </summary>
    public class ScrollParentWhenAtMax : Behavior<FrameworkElement>
    {
        protected override void OnAttached()
        {
            base.OnAttached();
            AssociatedObject.PreviewMouseWheel += PreviewMouseWheel;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.PreviewMouseWheel -= PreviewMouseWheel;
            base.OnDetaching();
        }

        private void PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            var scroll = AssociatedObject.FindVisualChild<ScrollViewer>();

            var verticalPosition = scroll.ContentVerticalOffset;

            // A negative delta scrolls down. For example, offset 300 with ScrollableHeight 300 and
            // delta -120 is at the bottom, so the event is handled and a bubbling MouseWheel copy
            // is raised from the element.
            if (verticalPosition == scroll.ScrollableHeight && e.Delta < 0 ||
                verticalPosition == 0 && e.Delta > 0)
            {
                e.Handled = true;

                var eventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta);

                eventArg.RoutedEvent = UIElement.MouseWheelEvent;
                AssociatedObject.RaiseEvent(eventArg);
            }
        }
    }
}
