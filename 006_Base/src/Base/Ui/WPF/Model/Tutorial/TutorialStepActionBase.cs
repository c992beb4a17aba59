/*
 * Shared base for tutorial step actions bound to one element of type T, found by its id. Element
 * looks the element up again on every read and gives null when nothing usable is registered.
 * Lifecycle hooks do nothing, and CanShowNext is false by default.
 */
using System.Windows;
using Base.Ui.WPF.Helpers;
using Fennetor.Ui.Localization.Helpers;

namespace Base.Ui.WPF.Model.Tutorial;

public abstract class TutorialStepActionBase<T> : TutorialStepAction where T : FrameworkElement
{
    protected T Element => GetElement(ElementId) as T;

    private static FrameworkElement GetElement(string elementId)
    {
        FrameworkElement element = null;

        var visualElement = TutorialHelper.VisualElementManager.GetVisualElement(elementId, false);
        if (visualElement == null)
            return null;

        if (!visualElement.TryGetElement(out element)) return null;
        
        // If the registered element is not itself a T, FindVisualChild is asked for a T inside it
        // instead.
        if (element is T elementT) return elementT;

        var elementT2 = VisualTreeHelper.FindVisualChild<T>(element);
        return elementT2;
    }

    public override bool CanShowNext()
    {
        return false;
    }

    public override void OnStepEntering() { }

    public override void OnStepEntered() { }


    public override void OnStepLeaved() { }

    private string _elementId;

    public sealed override string ElementId
    {
        get => this._elementId;
        set => this._elementId = value;
    }

    protected TutorialStepActionBase(string elementId)
    {
        ElementId = elementId;
    }
}
