using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Base.Ui.WPF.Model
{
    /// <summary>
    /// Several controls may carry one id (each dialog has its own OK button), so a lookup prefers
    /// the control in the active window, then the one registered last.
    /// </summary>
    internal class VisualElementManager : IVisualElementManager
    {
        private readonly IWindowManager _windowManager;
        private readonly List<VisualElement> _elements = new List<VisualElement>();
        private readonly object _lock = new object();

        public VisualElementManager(IWindowManager windowManager)
        {
            _windowManager = windowManager;
        }

        public void AddElement(FrameworkElement element)
        {
            lock (_lock)
            {
                // Collected controls and an earlier entry of the same control are dropped, so a
                // control loaded again is registered once.
                _elements.RemoveAll(visualElement => !visualElement.TryGetElement(out _) || visualElement.Is(element));
                _elements.Add(new VisualElement(element));
            }

            _windowManager.RegisterWindow(Window.GetWindow(element));
        }

        public void ElementPropertyChanged(UIElement element, Action<UIElement, VisualElement> update)
        {
            VisualElement visualElement;
            lock (_lock)
            {
                visualElement = _elements.FirstOrDefault(item => item.Is(element));
            }

            if (visualElement != null)
            {
                update(element, visualElement);
            }
        }

        public VisualElement GetVisualElement(string elementId, bool includeUnloaded)
        {
            if (string.IsNullOrEmpty(elementId))
            {
                return null;
            }

            List<VisualElement> candidates;
            lock (_lock)
            {
                candidates = _elements
                    .Where(item => item.ElementID == elementId && item.TryGetElement(out _) && (includeUnloaded || item.IsLoaded))
                    .ToList();
            }

            return candidates.LastOrDefault(item => item.Window?.IsActive == true) ?? candidates.LastOrDefault();
        }
    }
}
