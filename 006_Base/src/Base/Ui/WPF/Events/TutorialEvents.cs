/*
 * Define message payloads for the tutorial flow: each class carries the data of one tutorial
 * change, and the empty ones signal an occurrence by their type alone. Values are set only in the
 * constructors, so a payload does not change once built.
 */
using Base.Ui.WPF.Model.Tutorial;
using Base.Ui.WPF.ViewModel.Enums;
using System.Windows;

namespace Base.Ui.WPF.Events
{
    /// <summary>
    /// Tutorial started event
    /// </summary>
    public class TutorialStartedEvent
    {
        /// <summary>
        /// The private setter keeps code outside the class from replacing the runner after
        /// construction.
        /// </summary>
        public ITutorialRunner Runner
        {
            get;
            private set;
        }

        public TutorialStartedEvent(ITutorialRunner runner)
        {
            Runner = runner;
        }
    }

    /// <summary>
    /// Tutorial panel changed event
    /// </summary>
    public class TutorialPanelChangedEvent
    {
        public FrameworkElement ControlToAttention { get; private set; }

        public TutorialPopupPlacement Placement { get; private set; }

        /// <summary>
        /// Neither argument is checked, so a null control is stored as given.
        /// </summary>
        public TutorialPanelChangedEvent(FrameworkElement controlToAttention, TutorialPopupPlacement placement)
        {
            ControlToAttention = controlToAttention;
            Placement = placement;
        }
    }

    /// <summary>
    /// Carries no data; receivers tell it apart from the other empty events by type only.
    /// </summary>
    public class TutorialFinishedEvent {}

    public class TutorialCanceledEvent { }

    public class DialogContentChangedEvent { }

    public class TutorialStepInfoChangedEvent
    {
        public string ErrorMessage { get; private set; }

        /// <summary>
        /// The message is stored as passed, including null or empty.
        /// </summary>
        public TutorialStepInfoChangedEvent(string errorMessage)
        {
            ErrorMessage = errorMessage;
        }
    }
}
