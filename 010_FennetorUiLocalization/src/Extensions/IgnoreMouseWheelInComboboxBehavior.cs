/*
 * Keeps a closed ComboBox from changing its selection on the mouse wheel and passes the wheel on
 * instead, either bubbling from the ComboBox or raised on the element bound to Parent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Xaml.Behaviors;

namespace Fennetor.Ui.Localization.Extensions
{
    /// <summary>
    /// Basic class behavior to disable mouse wheel selection function on combobox.
    /// </summary>
    public sealed class IgnoreMouseWheelInComboboxBehavior : Behavior<ComboBox>
    {
        /// <summary>
        /// Optional target for the forwarded wheel event; it is null by default, and then the
        /// ComboBox itself raises the event.
        /// </summary>
        public static readonly DependencyProperty ParentProperty = DependencyProperty.Register(
            "Parent", typeof(UIElement), typeof(IgnoreMouseWheelInComboboxBehavior), new PropertyMetadata(null));

        public UIElement Parent
        {
            get => (UIElement) GetValue(ParentProperty);
            set => SetValue(ParentProperty, value);
        }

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
            e.Handled = true;

            // An open drop-down leaves the event handled and forwards nothing, so no ancestor
            // scrolls while the list is shown.
            if (AssociatedObject.IsDropDownOpen)
            {
                return;
            }

            var parentEventArg = new MouseWheelEventArgs(e.MouseDevice, e.Timestamp, e.Delta)
            {
                RoutedEvent = UIElement.MouseWheelEvent,
                Source = sender
            };

            if (Parent is null)
            {
                AssociatedObject.RaiseEvent(parentEventArg);
                return;
            }

            // Raised on Parent, the event starts its route there, so handlers between the ComboBox
            // and Parent do not receive it.
            Parent.RaiseEvent(parentEventArg);
        }
    }
}
