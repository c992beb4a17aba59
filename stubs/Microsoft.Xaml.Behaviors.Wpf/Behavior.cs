// Stand-in for the Microsoft.Xaml.Behaviors.Wpf package (not served here): Behavior<T>, a piece of
// reusable view logic attached to one element. Attach hands it the element (AssociatedObject) and
// runs OnAttached; Detach runs OnDetaching and lets the element go.
using System;
using System.Windows;

namespace Microsoft.Xaml.Behaviors
{
    public abstract class Behavior<T> : DependencyObject where T : DependencyObject
    {
        /// <summary>The element this behavior is attached to, or null.</summary>
        protected T AssociatedObject { get; private set; }

        public void Attach(DependencyObject dependencyObject)
        {
            if (ReferenceEquals(dependencyObject, AssociatedObject))
                return;
            if (AssociatedObject != null)
                throw new InvalidOperationException("The behavior is already attached to another element");
            if (!(dependencyObject is T element))
                throw new InvalidOperationException($"{GetType().Name} can only be attached to a {typeof(T).Name}");
            AssociatedObject = element;
            OnAttached();
        }

        public void Detach()
        {
            if (AssociatedObject == null)
                return;
            OnDetaching();
            AssociatedObject = null;
        }

        /// <summary>Runs once AssociatedObject is set.</summary>
        protected virtual void OnAttached()
        {
        }

        /// <summary>Runs while AssociatedObject is still set, before it is let go.</summary>
        protected virtual void OnDetaching()
        {
        }
    }
}
