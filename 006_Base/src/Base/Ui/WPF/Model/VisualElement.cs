using System;
using System.Windows;
using Base.Ui.WPF.Helpers;
using Base.Ui.WPF.ViewModel.Enums;

namespace Base.Ui.WPF.Model
{
    /// <summary>
    /// A control marked with TutorialHelper.ElementID. The control is held weakly, so a closed
    /// window's controls can be collected; its id, placement and transition behaviour are read
    /// from the attached properties when it is registered.
    /// </summary>
    public class VisualElement
    {
        private readonly WeakReference<FrameworkElement> _element;

        public VisualElement(FrameworkElement element)
        {
            _element = new WeakReference<FrameworkElement>(element);
            ElementID = TutorialHelper.GetElementID(element);
            Placement = TutorialHelper.GetPlacement(element);
            WindowTransitionBehavior = TutorialHelper.GetWindowTransitionBehavior(element);
        }

        public string ElementID { get; }

        public TutorialPopupPlacement Placement { get; set; }

        public WindowTransitionBehavior WindowTransitionBehavior { get; set; }

        /// <summary>
        /// False once the control has been collected.
        /// </summary>
        public bool TryGetElement(out FrameworkElement element)
        {
            return _element.TryGetTarget(out element) && element != null;
        }

        public bool Is(UIElement element)
        {
            return TryGetElement(out var own) && ReferenceEquals(own, element);
        }

        public bool IsLoaded => TryGetElement(out var element) && element.IsLoaded;

        /// <summary>
        /// The window that shows the control, or null when it is not in a window.
        /// </summary>
        public Window Window => TryGetElement(out var element) ? Window.GetWindow(element) : null;
    }
}
