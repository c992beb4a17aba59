using System.Windows;
using System.Windows.Controls.Primitives;
using Fennetor.Core.Logging;
using Base.Ui.WPF.Events;
using Base.Ui.WPF.Helpers;
using Base.Ui.WPF.ViewModel.Enums;
using Base.Ui.WPF.ViewModel.Interfaces;
using Base.Ui.WPF.ViewModel.Tool;

namespace Base.Ui.WPF.Model.Tutorial
{
    /// <summary>
    /// Provides navigation for tutorial panels within the application. Tutorial panel is actually a popup with tutorial steps information.
    /// Implements the ITutorialPanelNavigator interface.
    /// </summary>
    /// <remarks>
    /// This class is responsible for managing the placement and visibility of tutorial panels based on the 
    /// tutorial steps and their associated controls. It handles the position updates of the popups, attaches and detaches
    /// event handlers for element lifecycle events, and ensures that the tutorial panels are correctly displayed and hidden
    /// according to the tutorial flow.
    /// </remarks>
    internal class TutorialPanelNavigator : ITutorialPanelNavigator
    {
        private IPlacementAware _panelViewModel;
        private FrameworkElement _element;

        private IBasicLogger _logger => LoggingHelper.Logger;

        /// <summary>
        /// Called when there is an attempt to calculate the position of the popup.
        /// </summary>
        /// <see cref="System.Windows.Controls.Primitives.Popup.CustomPopupPlacementCallback"/> for more information.
        public CustomPopupPlacement[] CustomPopupPlacementCallback(Size popupSize, Size targetSize, Point offset)
        {
            // Until a panel is set, popups fall back to TopLeft placement.
            return PlacementHelper.CustomPopupPlacementCallback(popupSize, targetSize, _panelViewModel?.Placement ?? TutorialPopupPlacement.TopLeft);
        }

        public void UpdatePopupPosition(Popup popup)
        {
            if (popup == null)
            {
                return;
            }

            // Refreshing placement update.
            popup.HorizontalOffset++;
            // The increment followed by a decrement leaves the offset unchanged but makes WPF
            // re-run placement, so CustomPopupPlacementCallback is called again for the current
            // target and size.
            popup.HorizontalOffset--;
            var placementAware = _panelViewModel;

            if (placementAware == null)
            {
                return;
            }

            var placementTarget = popup.PlacementTarget as FrameworkElement;

            // A loaded target gets its real placement from the requested one, which may differ
            // from it, e.g. when the requested side does not fit on screen.
            if (placementTarget != null && placementTarget.IsLoaded)
            {
                placementAware.ActualPlacement = PlacementHelper.GetActualPlacement(popup, placementAware.Placement);
                return;
            }

            // With no loaded target, finish and info steps still show centred; any other step
            // hides its popup until the element's Loaded event shows it again.
            if (TutorialHelper.IsFinishStep || TutorialHelper.IsInfoStep)
            {
                placementAware.ActualPlacement = TutorialPopupPlacement.Center;
                return;
            }

            HideStepInfoPopup();
        }

        /// <summary>
        /// Called when there is an information step change. Attaches the new element and detaches the old one.
        /// </summary>
        internal void UpdateHandlers(FrameworkElement newElement)
        {
            // Detaching first keeps at most one element hooked, so an element from an earlier step
            // cannot show or hide the current popup.
            DetachEventHandlers();

            _element = newElement;

            AttachEventHandlers();
        }

        private void DetachEventHandlers()
        {
            var element = _element;

            if (element == null)
            {
                return;
            }

            element.Loaded -= ElementOnLoaded;
            element.Unloaded -= ElementOnUnloaded;

            // Clearing the field makes a second detach a no-op, so Release and UpdateHandlers can
            // be called repeatedly.
            _element = null;
        }

        private void AttachEventHandlers()
        {
            var element = _element;

            if (element == null)
            {
                return;
            }

            element.Loaded += ElementOnLoaded;
            element.Unloaded += ElementOnUnloaded;
        }

        private void ElementOnUnloaded(object sender, RoutedEventArgs routedEventArgs)
        {
            HideStepInfoPopup();
        }

        private void ElementOnLoaded(object sender, RoutedEventArgs routedEventArgs)
        {
            ShowStepInfoPopup();
        }

        internal void Release()
        {
            // Hiding comes before detaching so the popup does not stay visible after the element
            // stops driving it.
            HideStepInfoPopup();
            DetachEventHandlers();
        }

        public void MoveInfoPopupTo(VisualElement visualElement, bool centerPanel)
        {
            FrameworkElement element = null;
            FrameworkElement currentPanelView = null;

            switch (visualElement)
            {
                case null:
                    _logger.LogMessage("MoveInfoPopupTo: VisualElement is null");
                    break;
                
                default:
                    _logger.LogMessage("MoveInfoPopupTo: " + visualElement.ElementID);

                    if (!visualElement.TryGetElement(out element))
                    {
                        _logger.LogMessage("MoveInfoPopupTo: Could not find placement target with element ID: " + visualElement.ElementID);
                        return;
                    }

                    break;
            }

            // Runs for a null visualElement too, which detaches the previous element and leaves
            // none attached; an unresolved ID returns earlier and keeps the old handlers.
            UpdateHandlers(element);

            if (centerPanel)
            {
                // currentPanelView is always null here, so a centred panel is sent without a
                // target element, even when one was resolved.
                MessengerHelper.Send(new TutorialPanelChangedEvent(currentPanelView, TutorialPopupPlacement.Center));
                return;
            }

            // Reached only when centerPanel is false; a null visualElement gives a null element
            // here, and the panel is placed at the centre.
            TutorialPopupPlacement placement = visualElement?.Placement ?? TutorialPopupPlacement.Center;

            MessengerHelper.Send(new TutorialPanelChangedEvent(element, placement));
        }

        public void SetPanel(IPlacementAware viewModel)
        {
            _panelViewModel = viewModel;

            // Release hides the new panel's popup and drops the old element's handlers, so a
            // freshly set panel starts hidden and unattached.
            Release();
        }

        /// <summary>
        /// Calls when the user exits tutorial mode.
        /// </summary>
        public void Exit()
        {
            Release();
        }

        /// <summary>
        /// Displays the information popup associated with the current tutorial panel. This popup typically provides additional details about the step.
        /// </summary>
        public void ShowStepInfoPopup()
        {
            // All show and hide calls do nothing while no panel is set.
            if (_panelViewModel == null)
            {
                return;
            }

            _panelViewModel.IsInfoPopupVisible = true;
        }

        /// <summary>
        /// Hides the information popup associated with the current tutorial panel. This popup provides additional details about the step.
        /// </summary>
        public void HideStepInfoPopup()
        {
            if (_panelViewModel == null)
            {
                return;
            }

            _panelViewModel.IsInfoPopupVisible = false;
        }
    }
}
