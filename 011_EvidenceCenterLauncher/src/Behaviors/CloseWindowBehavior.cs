/*
 * Closes the WPF window this behavior is attached to when its bindable CloseTrigger property turns
 * true. A view model can therefore close its view by setting a bound flag instead of touching the
 * window. The dependency property's change callback hands off to the instance, which checks the
 * new value. A change back to false does nothing.
 */
using System.Reflection;
using System.Windows;
using Microsoft.Xaml.Behaviors;

namespace EvidenceCenter.Launcher.Behaviors
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class CloseWindowBehavior : Behavior<Window>
    {
        /// <summary>
        /// The default is false. WPF runs OnCloseTriggerChanged only when the value really changes,
        /// so setting true twice in a row fires once. The flag has to go back to false before a
        /// later true is seen again.
        /// </summary>
        public static readonly DependencyProperty CloseTriggerProperty =
            DependencyProperty.Register(nameof(CloseTrigger), typeof(bool), typeof(CloseWindowBehavior),
                new PropertyMetadata(false, OnCloseTriggerChanged));

        /// <summary>
        /// This is only the CLR wrapper. WPF bindings write through SetValue directly and bypass
        /// this setter, so any reaction to a change belongs in the callback, not here.
        /// </summary>
        public bool CloseTrigger
        {
            get => (bool)GetValue(CloseTriggerProperty);
            set => SetValue(CloseTriggerProperty, value);
        }

        /// <summary>
        /// PropertyMetadata needs a static callback. The pattern match turns the DependencyObject
        /// it receives into the behavior instance whose value changed.
        /// </summary>
        private static void OnCloseTriggerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is CloseWindowBehavior closeWindowBehavior)
            {
                closeWindowBehavior.OnCloseTriggerChanged();
            }
        }

        /// <summary>
        /// Inside the callback, CloseTrigger already holds the new value, so reading the property
        /// gives the same answer as e.NewValue.
        /// </summary>
        private void OnCloseTriggerChanged()
        {
            if (CloseTrigger)
            {
                // AssociatedObject is the Window that Behavior<Window> attached this behavior to.
                AssociatedObject.Close();
            }
        }
    }
}
