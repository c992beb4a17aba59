using System;
using System.Windows;

namespace Base.Ui.WPF.Model
{
    /// <summary>
    /// Keeps the controls that tutorial steps point at, found by their element id.
    /// </summary>
    public interface IVisualElementManager
    {
        void AddElement(FrameworkElement element);

        /// <summary>
        /// Runs update for the registered entry of the element; an element not registered is
        /// ignored.
        /// </summary>
        void ElementPropertyChanged(UIElement element, Action<UIElement, VisualElement> update);

        /// <summary>
        /// Null when no control carries the id, or only unloaded ones and includeUnloaded is false.
        /// </summary>
        VisualElement GetVisualElement(string elementId, bool includeUnloaded);
    }
}
