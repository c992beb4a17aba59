/*
 * Describes one tutorial step. It holds the settings stored in XML (keys for the localized title
 * and message, target element, reward points, step type) and runtime state that is not serialized.
 * UpdateAction chooses the step's action, binds it back to this step, and the Entering, Entered
 * and Leaved hooks pass through to that action. OnStepLeaved clears the action, so UpdateAction
 * has to run again before the hooks reach an action on the next visit.
 */
using System;
using System.Xml.Serialization;
using Base.Ui.WPF.Events;
using Base.Ui.WPF.Helpers;

namespace Base.Ui.WPF.Model.Tutorial
{
    [Serializable]
    public class TutorialStep
    {
        #region private fields
        
        private string titleKey;

        private string messageKey;

        private string _errorMessage;

        private string elementId;

        /// <summary>
        /// A step reads 10 points and shows the Next button unless told otherwise, both through the
        /// constructors and when XML leaves these elements out.
        /// </summary>
        private int rewardPoints = 10;

        private bool showNextButton = true;

        private bool isInfoStep = false;

        private StepType type;

        private ITutorialStepAction stepAction;

        private string id;

        private bool isPassed;

        private bool actualPassed;

        private bool stepEntered;

        #endregion
        
        #region properties
        
        public string TitleKey
        {
            get => titleKey;
            set => titleKey = value;
        }
        
        public string MessageKey
        {
            get => messageKey;
            set => messageKey = value;
        }
        
        [XmlIgnore]
        public string ErrorMessage
        {
            get => _errorMessage;
            set
            {
                // The event is sent only when the text actually changes. Clearing a non-null
                // message in OnStepLeaved therefore sends one event carrying null.
                if (_errorMessage != value)
                {
                    _errorMessage = value;
                    MessengerHelper.Send(new TutorialStepInfoChangedEvent(_errorMessage));
                }
            }
        }

        [XmlIgnore]
        public string Message => TutorialScenariosHelper.GetLocalizedFromKey(MessageKey);

        [XmlIgnore]
        public string Title => TutorialScenariosHelper.GetLocalizedFromKey(TitleKey);

        public string ElementId
        {
            get => elementId;
            set => elementId = value;
        }

        public int RewardPoints
        {
            get => rewardPoints;
            set => rewardPoints = value;
        }

        public bool ShowNextButton
        {
            get => showNextButton;
            set => showNextButton = value;
        }

        public bool IsInfoStep
        {
            get => isInfoStep;
            set => isInfoStep = value;
        }

        public StepType Type
        {
            get => type;
            set => type = value;
        }

        [XmlIgnore]
        public ITutorialStepAction StepAction
        {
            get => stepAction;
            set => stepAction = value;
        }

        public string Id
        {
            get => id;
            set => id = value;
        }

        public bool IsPassed
        {
            get => isPassed;
            set => isPassed = value;
        }

        [XmlIgnore]
        public bool ActualPassed
        {
            get => actualPassed;
            set => actualPassed = value;
        }

        [XmlIgnore]
        public bool StepEntered
        {
            get => stepEntered;
            set => stepEntered = value;
        }
        
        /// <summary>
        /// Шаг инструкции, который добавляется для возможности прервать выполнения текущей инструкции. Используется только для визарда добавления источника данных
        /// </summary>
        [XmlIgnore]
        public bool IsEmptyStep => Type == StepType.StartAdsWizard;

        #endregion

        #region consctructors

        /// <summary>
        /// The element id doubles as the step id. For example, ("btnAdd", "t", "m") gives Id
        /// "btnAdd".
        /// </summary>
        public TutorialStep(string elementId, string titleKey, string messageKey)
            : this(elementId, titleKey, messageKey, elementId)
        {
        }

        public TutorialStep(string elementId, string titleKey, string messageKey, string id)
        {
            TitleKey = titleKey;
            MessageKey = messageKey;
            ElementId = elementId;
            Id = id;
        }

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create the step before it fills in
        /// the properties.
        /// </summary>
        public TutorialStep()
        {
            
        }
        
        #endregion

        public void UpdateAction()
        {
            // An action registered for the element always wins. Type is consulted only when none
            // is registered.
            StepAction = TutorialActionHelper.GetStepAction(ElementId);

            if (StepAction == null)
            {
                switch (Type)
                {
                    case StepType.ElementClick:
                        // An ElementClick step gets an action only in the AddDataSource scenario.
                        // Otherwise StepAction stays null and every hook call is skipped.
                        if (TutorialHelper.ActualScenarioType == TutorialScenarioType.AddDataSource)
                        {
                            StepAction = new ButtonClickAction(ElementId, true);
                        }
                        break;

                    case StepType.TutorialPanelNextClick:
                        StepAction = new DisableClickAreaAction(ElementId);
                        break;

                    case StepType.NavigationNextClick:
                        StepAction = new ButtonClickAction(ElementId, false);
                        break;
                    
                    case StepType.StartAdsWizard:
                        // The action is looked up under the wizard's own id instead of ElementId.
                        StepAction = TutorialActionHelper.GetStepAction(TutorialElementIDs.StartAdsWizard);
                        break;
                    
                    default:
                        // This is reached only for a type with no registered action and no case
                        // above.
                        throw new ArgumentOutOfRangeException();
                }
            }

            // StepAction can still be null here, for example for an ElementClick step outside
            // AddDataSource.
            StepAction?.SetStep(this);
        }

        public void OnStepLeaved()
        {
            // IsPassed is serialized, while ActualPassed only reflects the current session.
            ActualPassed = IsPassed = true;

            // The action's leave hook runs before the reference is dropped.
            StepAction?.OnStepLeaved();
            
            StepAction = null;
            ErrorMessage = null;
            StepEntered = false;
        }

        public void OnStepEntering()
        {
            StepAction?.OnStepEntering();
        }
        
        public void OnStepEntered()
        {
            StepAction?.OnStepEntered();
            StepEntered = true;
            // The flag is reset on each entry, so it stays false until this visit is left.
            ActualPassed = false;
        }
    }
}
