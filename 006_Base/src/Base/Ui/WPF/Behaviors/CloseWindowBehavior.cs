/*
 * Closes the attached WPF window when the bindable CloseTrigger property changes to true, so a
 * binding can close the window without holding a reference to it.
 */
using System.Windows;
using Microsoft.Xaml.Behaviors;

namespace Base.Ui.WPF.Behaviors
{
    public class CloseWindowBehavior : Behavior<Window>
    {
        public static readonly DependencyProperty CloseTriggerProperty =
            DependencyProperty.Register("CloseTrigger", typeof(bool),
                typeof(CloseWindowBehavior), new PropertyMetadata(false,
                    OnCloseTriggerChanged));

        public bool CloseTrigger
        {
            get => (bool) GetValue(CloseTriggerProperty);
            set => SetValue(CloseTriggerProperty, value);
        }

        /// <summary>
        /// WPF calls this only when the value actually changes, so setting true twice closes once,
        /// and a change back to false leaves the window open.
        /// </summary>
        private static void OnCloseTriggerChanged
            (DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (d as CloseWindowBehavior)?.OnCloseTriggerChanged();
        }

        private void OnCloseTriggerChanged()
        {
            if (CloseTrigger)
            {
                AssociatedObject.Close();
            }
        }
    }
}
