/*
 * Holds one tutorial scenario that XML serialization can store through its name and description
 * keys, step list and type, while its display text and its enter and leave callbacks are rebuilt
 * at run time. Entering clears each step's run-time pass flag and then runs the enter action.
 * Leaving runs the leave action unless every step was passed during that run.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Stylet;

namespace Base.Ui.WPF.Model.Tutorial
{
    [Serializable]
    public class TutorialScenario : PropertyChangedBase, ITutorialScenario
    {
        private string _nameKey;
        private string _descriptionKey;
        private List<TutorialStep> _steps = new List<TutorialStep>();

        [XmlIgnore]
        public string Name => TutorialScenariosHelper.GetLocalizedFromKey(NameKey);

        [XmlIgnore]
        public string Description => TutorialScenariosHelper.GetLocalizedFromKey(DescriptionKey);

        public string NameKey
        {
            get => _nameKey;
            set => _nameKey = value;
        }

        public string DescriptionKey
        {
            get => _descriptionKey;
            set => _descriptionKey = value;
        }

        public List<TutorialStep> Steps
        {
            get => _steps;
            set => _steps = value;
        }

        /// <summary>
        /// Excluded from XML, so after loading it stays null until UpdateActions is called; until
        /// then OnEntered only resets the steps and OnLeaved does nothing.
        /// </summary>
        [XmlIgnore]
        public TutorialScenarioActions ScenarioActions { get; set; }

        /// <summary>
        /// An empty step list counts as not passed, because TrueForAll alone would return true for
        /// it.
        /// </summary>
        public bool Passed => Steps.Count > 0 && Steps.TrueForAll(step => step.IsPassed);

        private bool ActualPassed => Steps.Count > 0 && Steps.TrueForAll(step => step.ActualPassed);

        public TutorialScenarioType Type { get; set; }

        public bool IsAvailable => Type == TutorialScenarioType.Home || TutorialsController.Instance.CurrentCase != null;

        public void UpdateActions()
        {
            ScenarioActions = TutorialActionHelper.GetScenarioActions(Type);
        }

        public void OnEntered()
        {
            ResetSteps();
            ScenarioActions?.OnEnteredAction?.Invoke();
        }

        private void ResetSteps()
        {
            Steps.ForEach(step =>
            {
                step.ActualPassed = false;
            });
        }

        public void OnLeaved()
        {
            if (ActualPassed)
                return;

            ScenarioActions?.OnLeavedAction?.Invoke();
        }
    }
}
